/*
 * Animates a grid of symbol Images, grouped into wheels, with DOTween: symbols slide down out of
 * view, get new sprites from a result queue, and slide back in. Effects are overlaid through four
 * GameObjectPools, each attaching at most one object per Image and hiding that Image while
 * attached. SpinAll and SpinWheel clear or break the symbols, poll a getter each frame until it
 * returns a result, move the symbols above the view, assign sprites with SetScreen, then drop them
 * in. SpinAllBreak follows the same steps but is handed its result directly. The mask is turned
 * off while overlays play and back on afterwards.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class DropSlotMachine : MonoBehaviour
{
	[Serializable]
	public class Wheel
	{
		public List<Image> symbols;
	}

	[Serializable]
	public class GameObjectPool
	{
		[SerializeField]
		private GameObject gameobject;

		/// <summary>
		/// Inactive instances ready for reuse, and the object currently attached to each Image.
		/// </summary>
		private Queue<GameObject> queue = new Queue<GameObject>();
		private Dictionary<Image, GameObject> parents = new Dictionary<Image, GameObject>();

		public GameObject Get(Image parent) {
			// An Image that already holds an object from this pool gets null and nothing new, so
			// each Image carries at most one per pool.
			if (parents.ContainsKey(parent))
				return null;

			var obj = (queue.Count == 0 ? Instantiate(gameobject) : queue.Dequeue());
			parents.Add(parent, obj);
			obj.transform.SetParent(parent.transform, false);
			obj.SetActive(true);

			// The Image is hidden so only the overlay shows in its slot; Return shows it again.
			parent.enabled = false;
			return obj;
		}

		public void Return(Image parent) {
			// Images with nothing attached are skipped, so StopAllWin can return every symbol to
			// every pool.
			if (!parents.ContainsKey(parent))
				return;

			queue.Enqueue(parents[parent]);
			parents[parent].SetActive(false);
			parent.enabled = true;

			parents.Remove(parent);
		}
	}

	[Header("素材設定")]
	[SerializeField]
	private List<Image> symbols;
	[SerializeField]
	private List<Wheel> wheels;
	[SerializeField]
	private Sprite[] sprites;
	[SerializeField]
	private GameObject breakEffect;
	[SerializeField]
	private HunterWay wayEffect;
	[SerializeField]
	private GameObject scaterEffect;
	[SerializeField]
	private GameObject wildEffect;
	[SerializeField]
	private Mask mask;

	[Header("掉落表現")]
	[SerializeField]
	public AnimationCurve dropOutCurve;
	[SerializeField]
	private float dropOutDuration;
	[SerializeField]
	public AnimationCurve dropInCurve;
	[SerializeField]
	private float dropInDuration;
	[SerializeField]
	private float audioDelay;

	[Header("SpinAll設定")]
	[SerializeField]
	private float symbolRate;
	[SerializeField]
	private float wheelRate;
	[SerializeField]
	private float dropAllDelay;

	[Header("進FreeGame設定")]
	[SerializeField]
	private float breakAllRate;
	[SerializeField]
	private float breakAllDelay;

	[Header("SpinWheel設定")]
	[SerializeField]
	private float breakWheelRate;
	[SerializeField]
	private float dropkWheelDelay;
	[SerializeField]
	private float dropWheelRate;

	[Header("Way設定")]
	[SerializeField]
	private float allWayDelay;

	[Header("Scater設定")]
	[SerializeField]
	private float scaterDelay;

	[Header("Wild設定")]
	[SerializeField]
	private float wildDelay;
	[SerializeField]
	private Sprite wildSprite;

	[SerializeField]
	private GameObjectPool brokenPool;
	[SerializeField]
	private GameObjectPool scaterPool;
	[SerializeField]
	private GameObjectPool wildPool;
	[SerializeField]
	private GameObjectPool wayPool;

	public List<Image> Symbols { get { return symbols; } }

	/// <summary>
	/// Starts each symbol's drop symbolRate apart and waits on the last one's tween. Example: three
	/// symbols, rate 0.1, duration 0.5 end at 0.7 seconds.
	/// </summary>
	private IEnumerator DropWheel(Wheel wheel, AnimationCurve ease, float duration, float symbolRate) {
		foreach (var symbol in wheel.symbols) {
			// Clears any break overlay from BreakWheel or BreakAll so the symbol itself is shown
			// falling.
			brokenPool.Return(symbol);

			// Completes running tweens first, so the relative move starts from the settled
			// position.
			symbol.rectTransform.DOKill(true);
			// Moves down by one height of this RectTransform, relative to where the symbol is now.
			var tweener = symbol.rectTransform.DOAnchorPosY(-(transform as RectTransform).rect.height, duration)
				.SetEase(ease)
				.SetRelative();

			if (wheel.symbols.IndexOf(symbol) < wheel.symbols.Count - 1) {
				yield return new WaitForSeconds(symbolRate);
			} else {
				yield return tweener.Coroutine();
			}
		}
	}

	private IEnumerator DropWheel(int wheel, AnimationCurve ease, float duration) {
		return DropWheel(wheels[wheel], ease, duration, dropWheelRate);
	}

	/// <summary>
	/// Every wheel but the last runs as its own coroutine, started wheelRate apart; only the last
	/// wheel's drop is awaited.
	/// </summary>
	private IEnumerator DropAll(AnimationCurve ease, float duration) {
		foreach (var wheel in wheels) {
			if (wheels.IndexOf(wheel) < wheels.Count - 1) {
				StartCoroutine(DropWheel(wheel, ease, duration, symbolRate));
				yield return new WaitForSeconds(wheelRate);
			} else {
				yield return DropWheel(wheel, ease, duration, symbolRate);
			}
		}
	}

	//Base -> Base
	public IEnumerator SpinAll(Func<Queue<int>> resultGetter) {
		yield return DropAll(dropOutCurve, dropOutDuration);
		yield return new WaitForSeconds(dropAllDelay);

		Queue<int> result;
		while ((result = resultGetter()) == null)
			yield return null;

		// After the drop-out, symbols sit one height below their slots; raising by two heights
		// puts them one above, and the drop-in lands them back. Example: height 600, y 0 becomes
		// -600, then 600, then 0.
		foreach (var symbol in symbols)
			symbol.rectTransform.anchoredPosition += new Vector2(0, (transform as RectTransform).rect.height * 2);
		SetScreen(result);
		this.InvokeCoroutine(() => AudioManager.instance.EffectSound_Play(170019), audioDelay);
		yield return DropAll(dropInCurve, dropInDuration);
	}

	//Base -> Free
	public IEnumerator SpinAllBreak(Queue<int> result, System.Action onDrop) {
		mask.enabled = false;
		yield return BreakAll();
		yield return new WaitForSeconds(breakAllDelay);
		mask.enabled = true;
		// Runs after the breaks and the delay, before any overlay is removed or sprite replaced.
		onDrop();
		foreach (var symbol in symbols)
			symbol.rectTransform.anchoredPosition += new Vector2(0, (transform as RectTransform).rect.height);
		// Removing the break overlays re-enables the Images before their new sprites are set.
		foreach (var symbol in Symbols)
			brokenPool.Return(symbol);

		SetScreen(result);
		this.InvokeCoroutine(() => AudioManager.instance.EffectSound_Play(170019), audioDelay);
		yield return DropAll(dropInCurve, dropInDuration);
	}

	public IEnumerator SpinWheel(int wheel, Func<Queue<int>> resultGetter) {
		yield return BreakWheel(wheels[wheel]);
		yield return new WaitForSeconds(dropkWheelDelay);

		Queue<int> result;
		while ((result = resultGetter()) == null)
			yield return null;

		// Only this wheel is raised and dropped, yet SetScreen still reads a sprite for every
		// symbol, so the result must cover the whole grid.
		foreach (var symbol in wheels[wheel].symbols)
			symbol.rectTransform.anchoredPosition += new Vector2(0, (transform as RectTransform).rect.height);
		SetScreen(result);
		this.InvokeCoroutine(() => AudioManager.instance.EffectSound_Play(170004), audioDelay);
		yield return DropWheel(wheel, dropInCurve, dropInDuration);
	}

	private IEnumerator BreakWheel(Wheel wheel) {
		AudioManager.instance.EffectSound_Play(170018);
		foreach (var symbol in wheel.symbols) {
			// Each overlay stays until DropWheel returns it at the start of the symbol's drop.
			brokenPool.Get(symbol);
			yield return new WaitForSeconds(breakWheelRate);
		}
	}

	private IEnumerator BreakAll() {
		foreach (var symbol in Symbols) {
			brokenPool.Get(symbol);
		}
		yield break;
	}

	/// <summary>
	/// Takes one entry per symbol, in list order, each used as an index into sprites, so the queue
	/// needs at least symbols.Count valid indexes and is consumed.
	/// </summary>
	public void SetScreen(Queue<int> result) {
		foreach (var symbol in symbols) {
			symbol.sprite = sprites[result.Dequeue()];
			symbol.SetNativeSize();
		}
	}

	/// <summary>
	/// idxs are indexes into symbols. Wild sprites get the wild overlay; others get a HunterWay
	/// overlay. After allWayDelay all of them are removed again.
	/// </summary>
	public IEnumerator PlayWay(List<int> idxs, Func<bool> isBreak) {
		mask.enabled = false;
		foreach (var i in idxs) {
			if (symbols[i].sprite == wildSprite) {
				wildPool.Get(symbols[i]);
				continue;
			}

			var hunter = wayPool.Get(symbols[i]).GetComponent<HunterWay>();
			// The sprite's position in sprites is found by reference and passed to the overlay's
			// Play.
			hunter.Play(new List<Sprite>(sprites).IndexOf(symbols[i].sprite));
		}

		yield return new WaitForSeconds(allWayDelay);

		foreach (var i in idxs) {
			if (symbols[i].sprite == wildSprite) {
				wildPool.Return(symbols[i]);
				continue;
			}
			wayPool.Return(symbols[i]);
		}
		mask.enabled = true;
	}

	/// <summary>
	/// Returns every symbol to all four pools, so any overlay that is still active is removed.
	/// </summary>
	public IEnumerator StopAllWin() {
		for (int i = 0; i < symbols.Count; i++) {
			wildPool.Return(symbols[i]);
			scaterPool.Return(symbols[i]);
			brokenPool.Return(symbols[i]);
			wayPool.Return(symbols[i]);
		}
		mask.enabled = true;
		yield break;
	}

	public IEnumerator PlayScater(List<int> idxs) {
		mask.enabled = false;
		foreach (var i in idxs)
			scaterPool.Get(symbols[i]);

		AudioManager.instance.EffectSound_Play(170007);

		yield return new WaitForSeconds(scaterDelay);

		foreach (var i in idxs)
			scaterPool.Return(symbols[i]);

		mask.enabled = true;
	}

	public void Stop() {
		// Completing each symbol's tweens leaves it at its final position.
		foreach (var symbol in symbols)
			symbol.rectTransform.DOKill(true);
	}
}
