/*
 * Fades the left and right snow transforms together over one second, either in or out, through
 * DoTweenExtention.
 */
using UnityEngine;

public class XmasAnim_RL_SnowCtrl : MonoBehaviour
{

	public Transform leftSnow;
	public Transform rightSnow;

	void Start ()
	{
		
	}
		
	void Update ()
	{
		
	}

	public void FadeOut()
	{
		DoTweenExtention.DOFadeOut(leftSnow, 1f);
		DoTweenExtention.DOFadeOut(rightSnow, 1f);
	}

	public void FadeIn()
	{
		DoTweenExtention.DOFadeIn(leftSnow, 1f);
		DoTweenExtention.DOFadeIn(rightSnow, 1f);
	}
}
