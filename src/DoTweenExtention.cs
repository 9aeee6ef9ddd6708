/*
 * Extension helpers that drive uGUI elements and transforms through DOTween: waiting on a tweener,
 * a delayed show, alpha fades, fill, a down-and-back bounce, moves, endless rotation and killing.
 * Most build a DOTween.To tween over a Vector3 with getter and setter lambdas and tag it with
 * SetTarget(target), so DOKillExtend on that transform reaches it. Their callbacks run from inside
 * the setter when the tweened value equals the end value exactly, not through OnComplete.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

/// <summary>
/// DoTween外掛的UGUI拓展類
/// </summary>
public static class DoTweenExtention
{

	/// <summary>
	/// 等待Tween播放完畢
	/// </summary>
	public static System.Collections.IEnumerator Coroutine(this DG.Tweening.Tweener tweener)
	{
		// The loop ends only through this OnComplete callback and yields one frame at a time until
		// then.
		bool isEnd = false;
		tweener.OnComplete (() => 
		{
			isEnd = true;
		});

		while (!isEnd)
		{
			yield return null;
		}
	}


	/// <summary>
	/// 變大彈出效果
	/// </summary>
	/// <returns>The show.</returns>
	/// <param name="target">Target.</param>
	/// <param name="duration">Duration.</param>

	private static DG.Tweening.Core.DOGetter<Vector3> cxx;
	/// <summary>
	/// Hides the object, then tweens a value from zero to Vector3.one without applying it as scale.
	/// The setter reactivates the object only when the value reaches Vector3.one at the end, so the
	/// effect is a show delayed by duration. The getter is cached in cxx.
	/// </summary>
	public static DG.Tweening.Tweener DOShow(this Transform target, float duration)
    {
        target.gameObject.SetActive(false);
        return DOTween.To
        (
        /*參照物*/cxx ?? (cxx = () => { return Vector3.zero; }),
        /*目標​*/x =>
        {
            if (x == Vector3.one) 
                target.gameObject.SetActive(true);
        },
        /*結果​*/Vector3.one,
        /*時間*/duration
        )
        .SetTarget(target);
	}

	/// <summary>
	/// 根據目標物件所含的所有Image，淡化參數值value
	/// </summary>
	/// <returns>The fade init.</returns>
	/// <param name="target">Target.</param>
	/// <param name="duration">Duration.</param>
	public static void DOSetFadeInit(this Transform target,byte value)
	{
		// GetComponentsInChildren includes target itself. Alpha is a byte here, so 255 is opaque,
		// 0 is transparent and 128 is about half.
		Image[] images = target.GetComponentsInChildren<Image> ();
		for (int i =0 ; i < images.Length ; ++i ) {
			Color32 temColor = images[i].color;
			temColor.a = value;
			images [i].color = temColor;
		}

		///文字淡入淡出
		Text[] Texts = target.GetComponentsInChildren<Text> ();
		for(int j =0 ; j < Texts.Length ; ++j)
		{
			Color32 temColor = Texts[j].color;
			temColor.a = value;
			Texts[j].color = temColor;
		}
	}


	/// <summary>
	/// 淡入
	/// </summary>
	/// <returns>The fade in.</returns>
	/// <param name="target">Target.</param>
	/// <param name="duration">Duration.</param>
    public static void DOFadeIn(this Transform target, float duration)
    {
        //圖片淡入淡出
        Image[] images = target.gameObject.GetComponentsInChildren<Image>();
        // Each tween is left running and nothing is returned. Each tween is targeted at its Image
        // or Text rather than at target, so DOKillExtend on target does not reach it.
        for (int i = 0; i < images.Length; ++i)
        {
            images[i].DOFade(1, duration);
        }

        ///文字淡入淡出
        Text[] Texts = target.gameObject.GetComponentsInChildren<Text>();
        for (int j = 0; j < Texts.Length; ++j)
        {
            Texts[j].DOFade(1, duration);
        }
    }

	/// <summary>
	/// 淡出
	/// </summary>
	/// <returns>The fade out.</returns>
	/// <param name="target">Target.</param>
	/// <param name="duration">Duration.</param>
    public static void DOFadeOut(this Transform target, float duration)
    {
        //圖片淡入淡出
        Image[] images = target.gameObject.GetComponentsInChildren<Image>();
        for (int i = 0; i < images.Length; ++i)
        {
            images[i].DOFade(0, duration);
        }

        ///文字淡入淡出
        Text[] Texts = target.gameObject.GetComponentsInChildren<Text>();
        for (int j = 0; j < Texts.Length; ++j)
        {
            Texts[j].DOFade(0, duration);
        }
    }
    /// <summary>
    /// 填充量由0漸層到1
    /// </summary>
    /// <param name="target"></param>
    /// <param name="duration"></param>
	private static DG.Tweening.Core.DOGetter<Vector3> cxy;
	public static void DoFilleMountOut(this Transform target , float duration)
	{
		Image tmpimage = target.gameObject.GetComponent<Image> ();
		// Only the Image on target itself is used. Fill starts at 0, and the tweened x component,
		// going from 0 to 1, is copied into fillAmount.
		tmpimage.fillAmount = 0f;
		DOTween.To
		(
			cxy ?? (cxy = () => { return Vector3.zero;}),
			x => tmpimage.fillAmount =x.x,
			Vector3.one,
			duration
		).SetTarget(target);
	}



	/// <summary>
	/// 機台回饋
	/// </summary>
	/// <param name="target">位移</param>
	/// <param name="duration">秒數</param>
	/// <param name="finsish">結束後要動作​的事件</param>
    public static void DoMachineFeeback(this Transform target, float duration, int pixel, GUIRoll_Common.RollDelegate finsish = null)
    {
		// Moves down by pixel over half the duration, then back up over the other half. For
		// example, y 100, pixel 10 and duration 0.4 give 90 after 0.2 s, then the callback, then
		// 100 again after 0.4 s.
		Vector3 target_pos = target.localPosition;
		target_pos.y -= pixel;
        DOTween.To(
            /*參照物*/() => { return target.localPosition; },
            /*目標​*/x =>
            {
				target.localPosition = x;
				if (x == target_pos)
                {
					if (finsish != null)
					{
					finsish(target.gameObject);
					}
					// target_pos is the same variable the setter compares against, so raising it
					// to the rest height stops the bottom check from matching again, while the
					// running tween keeps the end value it was given.
					target_pos.y += pixel;
					DoMove(target,target_pos,duration/2f,null);
                }
            },
            /*終點​*/target_pos,
            /*時間*/duration / 2f
            )
            .SetTarget(target);
	}
		

	/// <summary>
	/// 機台回饋結束
	/// </summary>
	/// <param name="target"></param>
	/// <param name="duration"></param>
	/// <param name="pixel"></param>
	/// <param name="finsish"></param>
	public static void DoMachineFeeback_end(this Transform target, float duration, int pixel, GUIRoll_Common.RollDelegate finsish = null)
	{
		// This is the same bounce, but the callback goes to the return move, so it runs when the
		// object is back at its starting height.
		Vector3 target_pos = target.localPosition;
		target_pos.y -= pixel;
		DOTween.To(
			/*參照物*/() => { return target.localPosition; },
			/*目標​*/x =>
			{
				target.localPosition = x;
				if (x == target_pos)
				{
					target_pos.y += pixel;
					DoMove(target,target_pos,duration/2f,finsish);
				}
			},
			/*終點​*/target_pos,
			/*時間*/duration / 2f
		)
			.SetTarget(target);
	}
		
	/// <summary>
	/// 移動
	/// </summary>
	/// <param name="target"></param>
	/// <param name="duration"></param>
	/// <param name="pixel"></param>
	/// <param name="finsish"></param>
	public static void DoMove(this Transform target ,Vector3 target_pos , float duration , GUIRoll_Common.RollDelegate finsish)
	{
		var dotween = DOTween.To (
			() => { return target.localPosition; },
			x =>
			{
				target.localPosition = x;
				if(x == target_pos)
				{
					if(finsish != null )
					{
						finsish(target.gameObject);
					}
				}
			},
			target_pos
			,duration)
			.SetTarget (target);
		dotween.SetEase( Ease.Linear);
		dotween.SetAutoKill (true);
	}

	/// <summary>
	/// 移動到目標Y，並執行CallBack
	/// </summary>
	/// <param name="target"></param>
	/// <param name="target_x"></param>
	/// <param name="duration"></param>
	/// <param name="finsish"></param>
	public static void DoMoveY(this Transform target ,float target_y ,float duration ,UIManager.VoidDelegate finsish ,Ease ease = Ease.Linear)
	{

		// The end value is (0, target_y, 0), so local x and z are also tweened toward 0, while
		// only y is compared for the callback.
		var dotween = DOTween.To (
			() => { return target.localPosition; },
			x =>
			{
				target.localPosition = x;
				if(x.y == target_y)
				{
					if(finsish != null )
					{
						finsish();
					}
				}

			},
			new Vector3 (0f,target_y,0f)
			,duration)
			.SetTarget (target);
		dotween.SetEase(ease);
	}

	/// <summary>
	/// 移動到目標X，並執行CallBack
	/// </summary>
	/// <param name="target"></param>
	/// <param name="target_X"></param>
	/// <param name="duration"></param>
	/// <param name="finsish"></param>
	/// <param name="ease"></param>
	public static void DoMoveX(this Transform target ,float target_x ,float duration ,UIManager.VoidDelegate finsish ,Ease ease = Ease.Linear)
	{

		// The setter takes only x and keeps the current y and z, so the world-space y in the end
		// value has no effect.
		var dotween = DOTween.To (
			() => { return target.localPosition; },
			x =>
			{
				target.localPosition = new Vector3(x.x,target.localPosition.y,target.localPosition.z);
				if(x.x == target_x)
				{
					if(finsish != null )
					{
						finsish();
					}
				}

			},
			new Vector3 (target_x,target.position.y,0f)
			,duration)
			.SetTarget (target);
		dotween.SetEase(ease);
		dotween.SetAutoKill (true);
	}



	/// <summary>
	/// 循環旋轉
	/// </summary>
	/// <param name="target"></param>
	/// <param name="duration"></param>
	/// <param name="finsish"></param>
	public static void DoRotateLoop(this Transform target ,float duration,GUIRoll_Common.RollDelegate finsish = null)
	{
		// Resets the z rotation to 0, tweens it linearly to 360, and on reaching 360 calls itself
		// again. One turn per duration therefore repeats until the tweens on target are killed;
		// for example, a duration of 2 gives 30 turns a minute.
		target.localRotation = Quaternion.Euler (new Vector3 (0f, 0f, 0f));
		Vector3 target_degree = new Vector3 (0f, 0f, 360f);
		Vector3 vec1 = new Vector3 (0f, 0f, 0f);
		var dotween = DOTween.To (
			() => { return vec1; },
			x =>
			{
				target.localRotation = Quaternion.Euler(new Vector3 (0f, 0f, x.z));
				if(x == target_degree)
				{
					target.DoRotateLoop(duration,null);
				}
			},
			target_degree
			,duration)
			.SetTarget (target);
		dotween.SetEase(Ease.Linear);
		dotween.SetAutoKill (true);
	}

	/// <summary>
	/// Kills the Transform
	/// </summary>
	/// <returns>The kill extend.</returns>
	/// <param name="target">Target.</param>
	public static void DOKillExtend(this Transform target, bool iscomplete)
	{
		// With iscomplete true, each tween on target is sent to its end value before being killed,
		// so the setter checks above see that value and run their callbacks.
		target.DOKill (iscomplete);
	}

	private static void KillTween(ref Tween tween)
	{
		tween.Kill (true);
		tween = null;
	}

}
