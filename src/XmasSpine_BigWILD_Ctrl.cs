/*
 * Plays the one-shot Start animation each time the object is enabled. When the animation state
 * reports a completion, track 0 switches to a looping Loop.
 */
using UnityEngine;
using Spine.Unity;
using Spine;

public class XmasSpine_BigWILD_Ctrl : MonoBehaviour {

    // 指定SkeletonGraphic的Component
    public SkeletonGraphic spine;

    void Start() {

    }

    // Update is called once per frame
    void Update() {

    }

    public void OnEnable() {
        gameObject.SetActive(true);
        TrackEntry te = spine.AnimationState.SetAnimation(0, "Start", false);
        te.MixDuration = 0;
        spine.AnimationState.Complete += OnStartOver;
    }

    public void OnStartOver(TrackEntry p_entry) {
        TrackEntry loop = spine.AnimationState.SetAnimation(0, "Loop", true);
        loop.MixDuration = 0;
    }
}
