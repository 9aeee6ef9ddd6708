/*
 * Drives the three big wild Spine animations for wheels 1 to 3 (left, middle, right). PlayBigWild
 * starts each listed wheel 0.1 seconds apart; each wheel's transform moves to the animation layer
 * and its Spine plays Start, then Loop. When three or more wheels are involved, each started show
 * coroutine later moves all three transforms under outSideTransform and then turns on the light
 * object. OnSpin_CloseBigWild parks the transforms under poolTransform, passes a callback to each
 * active roll animation, and resets the light and the count.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Collections;
using Spine.Unity;
using Spine;

public class XmasSpine_BigWILD : MonoBehaviour {

    // 欲轉向Animation層的GameObject
    public Transform leftBigWild_Transform;
    public Transform midBigWild_Transform;
    public Transform rightBigWild_Transform;
    public Transform bigWildLight_Transform;

    public SlotRollAnim leftBigWild_RollAnim;
    public SlotRollAnim midBigWild_RollAnim;
    public SlotRollAnim rightBigWild_RollAnim;

    // 動態Lever要切換的Layer : 動畫層
    public Transform animationLayerTransform;

    // 動態Lever回收池的Transforom
    public Transform poolTransform;

    public Transform outSideTransform;

    // Big WILD動畫
    public SkeletonGraphic leftBigWild_Spine;

    public SkeletonGraphic midBigWild_Spine;

    public SkeletonGraphic rightBigWild_Spine;

    /// <summary>
    /// Number of wheels in the current big wild; show reads it to decide whether the three-wheel
    /// sequence runs.
    /// </summary>
    int bigWildCount = 0;

    int[] orderX = new int[] { 0, 0, 0, 0, 1, 1, 1, 1, 2, 2, 2, 2, 3, 3, 3, 3, 4, 4, 4, 4 };

    void Awake() {

    }

    void Start() {
        leftBigWild_Transform.gameObject.SetActive(false);
        midBigWild_Transform.gameObject.SetActive(false);
        rightBigWild_Transform.gameObject.SetActive(false);
    }

    // Update is called once per frame
    void Update() {

    }

    void OnEnable() {

    }

    void OnDisable() {

    }

    public void PlayBigWild(List<int> p_wheelList) {
        StartCoroutine(IePlayBigWild(p_wheelList));
        // The coroutine's first step runs inside StartCoroutine, before this assignment. show
        // reads bigWildCount only after waiting for the end of the frame, so it still sees the new
        // value.
        bigWildCount = p_wheelList.Count;
    }

    IEnumerator IePlayBigWild(List<int> p_wheelList) {
        foreach (int i in p_wheelList) {
            PlayAnimation(i);
            yield return new WaitForSeconds(0.1f);
        }
    }

    void PlayAnimation(int p_wheel) {
        // Values other than 1, 2 or 3 match no case and are ignored.
        switch (p_wheel) {
            case 1:
                leftBigWild_Transform.SetParent(animationLayerTransform, true);
                // SetParent keeps the world transform, which changes localScale under a
                // differently scaled parent, so the scale is set again after every reparent in
                // this class.
                leftBigWild_Transform.localScale = new Vector3(0.2230787f, 0.2230787f, 0.2230787f);
                BigWildShow(leftBigWild_Spine);
                break;
            case 2:
                midBigWild_Transform.SetParent(animationLayerTransform, true);
                midBigWild_Transform.localScale = new Vector3(0.2230787f, 0.2230787f, 0.2230787f);
                BigWildShow(midBigWild_Spine);
                break;

            case 3:
                rightBigWild_Transform.SetParent(animationLayerTransform, true);
                rightBigWild_Transform.localScale = new Vector3(0.2230787f, 0.2230787f, 0.2230787f);
                BigWildShow(rightBigWild_Spine);
                break;
        }
    }

    void BigWildShow(SkeletonGraphic spine) {
        StartCoroutine(show(spine));
    }

    IEnumerator show(SkeletonGraphic spine) {
        Spine.TrackEntry te = spine.AnimationState.SetAnimation(0, "Start", false);
        te.MixDuration = 0;

        // When the one-shot Start finishes, Loop is set once, without looping. The handler is
        // attached to this track entry only.
        te.Complete += (entry) => {
            Spine.TrackEntry te1 = spine.AnimationState.SetAnimation(0, "Loop", false);
            te1.MixDuration = 0;
        };

        yield return new WaitForEndOfFrame();
        spine.gameObject.SetActive(true);

        // Every show coroutine runs this branch, so with three wheels the move and the light
        // happen three times, 0.1 s apart.
        if (bigWildCount >= 3) {
            yield return new WaitForSeconds(1.5f);
            SetAllBigWildToOutSide();
            yield return new WaitForSeconds(0.8f);
            bigWildLight_Transform.gameObject.SetActive(true);
        }
    }

    public void OnSpin_CloseBigWild() {
        // Parents all three transforms under poolTransform before the roll animations are handled.
        SetAllBigWildToAnimationLayer();

        // Only wheels whose roll animation object is active get a callback from LoopOnStart; the
        // callback parents that transform under poolTransform again.
        if (leftBigWild_RollAnim.gameObject.activeSelf) {
            leftBigWild_RollAnim.LoopOnStart(
                () => {
                    leftBigWild_Transform.SetParent(poolTransform, true);
                    leftBigWild_Transform.localScale = new Vector3(0.2230787f, 0.2230787f, 0.2230787f);
                }
            );
        }

        if (midBigWild_RollAnim.gameObject.activeSelf) {
            midBigWild_RollAnim.LoopOnStart(
                () => {
                    midBigWild_Transform.SetParent(poolTransform, true);
                    midBigWild_Transform.localScale = new Vector3(0.2230787f, 0.2230787f, 0.2230787f);
                }
            );
        }

        if (rightBigWild_RollAnim.gameObject.activeSelf) {
            rightBigWild_RollAnim.LoopOnStart(
                () => {
                    rightBigWild_Transform.SetParent(poolTransform, true);
                    rightBigWild_Transform.localScale = new Vector3(0.2230787f, 0.2230787f, 0.2230787f);
                }
            );
        }

        bigWildLight_Transform.gameObject.SetActive(false);
        // Resetting the count keeps the next big wild from inheriting this spin's wheel count.
        bigWildCount = 0;
    }

    void SetAllBigWildToAnimationLayer() {
        leftBigWild_Transform.SetParent(poolTransform, true);
        leftBigWild_Transform.localScale = new Vector3(0.2230787f, 0.2230787f, 0.2230787f);

        midBigWild_Transform.SetParent(poolTransform, true);
        midBigWild_Transform.localScale = new Vector3(0.2230787f, 0.2230787f, 0.2230787f);

        rightBigWild_Transform.SetParent(poolTransform, true);
        rightBigWild_Transform.localScale = new Vector3(0.2230787f, 0.2230787f, 0.2230787f);
    }

    void SetAllBigWildToOutSide() {
        leftBigWild_Transform.SetParent(outSideTransform, true);
        leftBigWild_Transform.localScale = new Vector3(0.2230787f, 0.2230787f, 0.2230787f);
        midBigWild_Transform.SetParent(outSideTransform, true);
        midBigWild_Transform.localScale = new Vector3(0.2230787f, 0.2230787f, 0.2230787f);
        rightBigWild_Transform.SetParent(outSideTransform, true);
        rightBigWild_Transform.localScale = new Vector3(0.2230787f, 0.2230787f, 0.2230787f);
    }

}
