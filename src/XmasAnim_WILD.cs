/*
 * Shows the Santa wild symbol as pooled Spine objects laid over the reel grid. Objects are created
 * on demand under the pool transform and reused. PlayAnimation places one object per screen index
 * and plays a looping animation, while PlayAnimationForBigWild fills whole columns for the given
 * wheels and plays a one-shot animation. Both play methods pick which objects to animate by
 * whether they have left the pool transform. ResetDynamicObj returns everything to the pool,
 * clears the wheel and column state, and stops the coroutines the play methods started.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Spine.Unity;

public class XmasAnim_WILD : MonoBehaviour {
    [SerializeField]
    public GameObject wild_SantaClaus_DynamicObj;

    [SerializeField]
    public Transform wild_SantaClausLayerTransform;

    [SerializeField]
    public Transform wild_SantaClausPoolTransform;

    /// <summary>
    /// Map a flat screen index 0–19 to a column (index / 4) and a row (index % 4) in the Symbol
    /// grid; for example, index 9 gives orderX 2 and orderY 1.
    /// </summary>
    int[] orderX = new int[] { 0, 0, 0, 0, 1, 1, 1, 1, 2, 2, 2, 2, 3, 3, 3, 3, 4, 4, 4, 4 };
    int[] orderY = new int[] { 0, 1, 2, 3, 0, 1, 2, 3, 0, 1, 2, 3, 0, 1, 2, 3, 0, 1, 2, 3 };

    List<GameObject> wild_SantaClausPool = new List<GameObject>();

    int _wildCount = 0;

    private int[] _allWildWheel = new int[3]
    {
            0,
            0,
            0
    };

    /// <summary>
    /// Holds the pool objects assigned to wheels 1–3 during a big wild. The lists are appended to,
    /// so ResetDynamicObj must clear them before the next big wild.
    /// </summary>
    List<GameObject>[] tempArr = new List<GameObject>[]
    {
            new List<GameObject>(),
            new List<GameObject>(),
            new List<GameObject>()
    };

    /// <summary>
    /// Handles of started animation coroutines, kept so ResetDynamicObj can stop any that have not
    /// yet activated their object.
    /// </summary>
    List<Coroutine> forBigWildCoroutineList = new List<Coroutine>();
    List<Coroutine> forLoopCoroutineList = new List<Coroutine>();

    void Start() {

    }

    // Update is called once per frame
    void Update() {

    }

    /// <summary>
    /// An empty list does nothing. Otherwise the order matters: placement indexes the pool by
    /// position, so the pool must be large enough first, and animation picks objects by their
    /// parent, so they must be placed first.
    /// </summary>
    public void PlayAnimation (List<int> p_screenIndex) {
        if (p_screenIndex.Count > 0) {
            PrepareDynamicObj(p_screenIndex.Count);
            DynamicObjToLayer(p_screenIndex);
            PlayDynamicObjAnimation();
        }
    }

    public void PrepareDynamicObj(int p_count) {
        // The pool only grows: asking for 7 with 5 pooled creates 2, and asking for 3 creates
        // none.
        if (p_count > wild_SantaClausPool.Count) {
            int needToGenerate = p_count - wild_SantaClausPool.Count;
            for (int i = 0; i < needToGenerate; i++) {
                GameObject generatedObj = Instantiate(wild_SantaClaus_DynamicObj, wild_SantaClausPoolTransform, true);
                generatedObj.transform.localPosition = Vector3.zero;
                generatedObj.transform.localScale = new Vector3(0.252f, 0.252f, 0.252f);
                wild_SantaClausPool.Add(generatedObj);
            }
        }

        for (int i = 0; i < wild_SantaClausPool.Count; i++) {
            wild_SantaClausPool[i].SetActive(false);
        }
    }

    /// <summary>
    /// Stores the caller's list itself, not a copy, so the Clear in ResetDynamicObj empties that
    /// same list.
    /// </summary>
    public void AllListToArray(int index, List<GameObject> p_list) {
        tempArr[index] = p_list;
    }

    public void DynamicObjToLayer(List<int> p_screenIndex) {
        for (int i = 0; i < p_screenIndex.Count; i++) {
            // Pool object i goes to screen index p_screenIndex[i]. Parenting it to the grid cell
            // and zeroing localPosition centres it on the cell. Reparenting with
            // worldPositionStays true then keeps that position under the animation layer.
            wild_SantaClausPool[i].transform.SetParent(XmasGameMain.instance.xmasSlotMachine.Symbol[orderX[p_screenIndex[i]]][orderY[p_screenIndex[i]]], true);
            wild_SantaClausPool[i].transform.localPosition = Vector3.zero;
            wild_SantaClausPool[i].transform.localScale = new Vector3(0.252f, 0.252f, 0.252f);
            wild_SantaClausPool[i].transform.SetParent(wild_SantaClausLayerTransform, true);
        }
    }

    public void PlayDynamicObjAnimation() {
        for (int i = 0; i < wild_SantaClausPool.Count; i++) {
            // Any object off the pool transform is animated, including objects placed by an
            // earlier call that ResetDynamicObj has not yet undone.
            if (wild_SantaClausPool[i].transform.parent != wild_SantaClausPoolTransform) {
                Coroutine routine = StartCoroutine(IePlayDynamicObjAnimationForNormalWild(i));
                forLoopCoroutineList.Add(routine);
            }
            else {
                wild_SantaClausPool[i].SetActive(false);
            }
        }
    }

    public void ResetDynamicObj() {
        for (int i = 0; i < wild_SantaClausPool.Count; i++) {
            wild_SantaClausPool[i].transform.SetParent(wild_SantaClausPoolTransform, true);
            wild_SantaClausPool[i].transform.localPosition = Vector3.zero;
            wild_SantaClausPool[i].transform.localScale = new Vector3(0.252f, 0.252f, 0.252f);
            wild_SantaClausPool[i].SetActive(false);
        }
        for (int i = 0; i < _allWildWheel.Length; i++) {
            _allWildWheel[i] = 0;
        }
        foreach (var item in tempArr) {
            item.Clear();
        }
        // Stopping pending coroutines keeps them from re-activating objects that were just hidden
        // above.
        for (int i = 0; i < forBigWildCoroutineList.Count; i++) {
            if (forBigWildCoroutineList[i] != null) {
                StopCoroutine(forBigWildCoroutineList[i]);
            }
        }
        forBigWildCoroutineList.Clear();
        for (int i = 0; i < forLoopCoroutineList.Count; i++) {
            if (forLoopCoroutineList[i] != null) {
                StopCoroutine(forLoopCoroutineList[i]);
            }
        }
        forLoopCoroutineList.Clear();
    }


    /// <summary>
    /// 處理大WILD，先從Pool取出物件放到各盤的位置，再播放動畫
    /// </summary>
    public void PlayAnimationForBigWild(List<int> p_wheel) {
        // Each wheel contributes four objects, one per row; for example, p_wheel {1, 3} gives 8. A
        // duplicate wheel raises this count but sets the same flag.
        _wildCount = p_wheel.Count * 4;
        /// 獲得2~4號盤的中獎情形
        foreach (int item in p_wheel) {
            // Wheel numbers must be 1–3; any other value falls outside _allWildWheel and throws.
            _allWildWheel[item - 1] = 1;
        }

        // PrepareDynamicObj, which also hides the whole pool, runs only when the pool is too
        // small.
        if (_wildCount > wild_SantaClausPool.Count) {
            PrepareDynamicObj(_wildCount);
        }

        int index = 0;
        // Pool objects are handed out in wheel order starting at index 0; for example, p_wheel {3}
        // gives flags [0, 0, 1] and sends pool objects 0–3 to tempArr[2].
        for (int i = 0; i < _allWildWheel.Length; i++) {
            if (_allWildWheel[i] > 0) {
                for (int j = 0; j < 4; j++) {
                    tempArr[i].Add(wild_SantaClausPool[index]);
                    index++;
                }
            }
        }
        // Each wheel walks rows 0–3 from its own starting screen index: wheel 1 covers 4–7 (column
        // 1), wheel 2 covers 8–11 (column 2), and wheel 3 covers 12–15 (column 3).
        int first = 4;
        int second = 8;
        int thrid = 12;


        List<GameObject> tempList = tempArr[0];
        // Uses the same cell-then-layer reparenting as DynamicObjToLayer, except that localScale
        // is not set here.
        foreach (var item in tempList) {
            item.transform.SetParent(XmasGameMain.instance.xmasSlotMachine.Symbol[orderX[first]][orderY[first]], true);
            item.transform.localPosition = Vector3.zero;
            item.transform.SetParent(wild_SantaClausLayerTransform, true);
            first++;
        }

        List<GameObject> tempList2 = tempArr[1];
        foreach (var item in tempList2) {
            item.transform.SetParent(XmasGameMain.instance.xmasSlotMachine.Symbol[orderX[second]][orderY[second]], true);
            item.transform.localPosition = Vector3.zero;
            item.transform.SetParent(wild_SantaClausLayerTransform, true);
            second++;
        }

        List<GameObject> tempList3 = tempArr[2];
        foreach (var item in tempList3) {
            item.transform.SetParent(XmasGameMain.instance.xmasSlotMachine.Symbol[orderX[thrid]][orderY[thrid]], true);
            item.transform.localPosition = Vector3.zero;
            item.transform.SetParent(wild_SantaClausLayerTransform, true);
            thrid++;
        }

        PlayDynamicObjAnimationForBigWild();

    }

    public void PlayDynamicObjAnimationForBigWild() {
        for (int i = 0; i < wild_SantaClausPool.Count; i++) {
            if (wild_SantaClausPool[i].transform.parent != wild_SantaClausPoolTransform) {
                Coroutine routine = StartCoroutine(IePlayDynamicObjAnimationForBigWild(i));
                forBigWildCoroutineList.Add(routine);
            }
            else {
                wild_SantaClausPool[i].SetActive(false);
            }
        }
    }

    IEnumerator IePlayDynamicObjAnimationForBigWild(int p_i) {
        SkeletonGraphic _sg = wild_SantaClausPool[p_i].GetComponent<SkeletonGraphic>();
        // BigWild plays once. MixDuration 0 switches to it without blending, and the object is
        // shown only after the end of the frame.
        Spine.TrackEntry _te = _sg.AnimationState.SetAnimation(0, "BigWild", false);
        _te.MixDuration = 0;
        yield return new WaitForEndOfFrame();
        wild_SantaClausPool[p_i].SetActive(true);
    }

    IEnumerator IePlayDynamicObjAnimationForNormalWild(int p_index) {
        SkeletonGraphic _sg = wild_SantaClausPool[p_index].GetComponent<SkeletonGraphic>();
        // Loop repeats, at 1.34 times normal speed.
        Spine.TrackEntry _te = _sg.AnimationState.SetAnimation(0, "Loop", true);
        _te.TimeScale = 1.34f;
        _te.MixDuration = 0;
        yield return new WaitForEndOfFrame();
        wild_SantaClausPool[p_index].SetActive(true);
    }
}
