/*
 * Plays a one-shot sled Spine animation: PlayAnimationForSled shows the sled and light objects,
 * and AnimationComplete hides both when the animation state reports completion.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Spine.Unity;
using Spine;

public class XmasSpine_Sled : MonoBehaviour {

	public GameObject sled_DynamicObj;
	public GameObject sledLight_DinamicObj;
	public SkeletonGraphic sled_Spine;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	public void PlayAnimationForSled()
	{
		StartCoroutine(IePlayAnimationForSled());
	}

	IEnumerator IePlayAnimationForSled()
	{

		sled_DynamicObj.SetActive(true);
		sledLight_DinamicObj.SetActive(true);
		// The animation is set on track 0 only after the activating frame ends, with zero mix so
		// it starts without blending.
		yield return new WaitForEndOfFrame();
		var _te = sled_Spine.AnimationState.SetAnimation(0, "animation", false);
		_te.MixDuration = 0f;
		sled_Spine.AnimationState.Complete += AnimationComplete;
		
	}

	public void AnimationComplete(TrackEntry p_entry)
	{
		sledLight_DinamicObj.SetActive(false);
		sled_DynamicObj.SetActive(false);
	}


}
