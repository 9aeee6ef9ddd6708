/*
 * Plays the Spine intro for the scatter's current status, with a sound for two of the statuses,
 * then activates the object after the end of the frame.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Spine.Unity;
using Spine;

public class XmasSpine_Scatter : MonoBehaviour {

    public Xmas_Scatter_Status nowStatus;

    public SkeletonGraphic spine;


    void Start() {

    }

    // Update is called once per frame
    void Update() {

    }

    void OnEnable() {

    }

    /// <summary>
    /// This is an iterator, so none of its body runs until a caller passes it to StartCoroutine or
    /// iterates it.
    /// </summary>
    public IEnumerator PlayAnimation() {
        switch (nowStatus) {
            case Xmas_Scatter_Status.Scatter:
                AudioManager.instance.EffectSound_Play(250023, 0.8f, false, 0);
                Spine.TrackEntry scatter = spine.AnimationState.SetAnimation(0, "Scatter_Start", false);
                scatter.MixDuration = 0;
                // Scatter_Start plays once, and its Complete handler replaces it with the looping
                // Scatter_Loop.
                scatter.Complete += (entry) => {
                    Spine.TrackEntry te1 = spine.AnimationState.SetAnimation(0, "Scatter_Loop", true);
                    te1.MixDuration = 0;
                };
                break;
            case Xmas_Scatter_Status.X2:
                AudioManager.instance.EffectSound_Play(250010, 0.8f, false, 0);
                Spine.TrackEntry x2 = spine.AnimationState.SetAnimation(0, "X2_Start", false);
                x2.MixDuration = 0;
                x2.Complete += (entry) => {
                    Spine.TrackEntry te1 = spine.AnimationState.SetAnimation(0, "X2_Loop", true);
                    te1.MixDuration = 0;
                };
                break;
            case Xmas_Scatter_Status.Shake:
                // Shake only sets None once, with no sound. Any other status sets no animation but
                // still activates the object below.
                Spine.TrackEntry shake = spine.AnimationState.SetAnimation(0, "None", false);
                shake.MixDuration = 0;
                break;
        }

        yield return new WaitForEndOfFrame();
        spine.gameObject.SetActive(true);
    }
}
