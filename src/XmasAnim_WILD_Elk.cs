/*
 * Shows the Elk wild symbol as pooled Spine objects placed over reel grid cells. PlayAnimation
 * first makes sure the pool is large enough and hides it, then moves one object per screen index
 * onto the animation layer. It then starts a coroutine for each object no longer under the pool
 * transform, which loops the animation and activates the object after the end of the frame.
 * ResetDynamicObj moves every object back under the pool and stops the coroutines still pending.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Spine.Unity;

public class XmasAnim_WILD_Elk : MonoBehaviour {

    [SerializeField]
    public GameObject wild_Elk_DynamicObj;

    [SerializeField]
    public Transform wild_ElkLayerTransform;

    [SerializeField]
    public Transform wild_ElkPoolTransform;

    List<GameObject> wild_ElkPool = new List<GameObject>();

    /// <summary>
    /// Column and row lookups for screen indices 0–19; for example, index 13 gives column 3, row 1.
    /// </summary>
    int[] orderX = new int[] { 0, 0, 0, 0, 1, 1, 1, 1, 2, 2, 2, 2, 3, 3, 3, 3, 4, 4, 4, 4 };
    int[] orderY = new int[] { 0, 1, 2, 3, 0, 1, 2, 3, 0, 1, 2, 3, 0, 1, 2, 3, 0, 1, 2, 3 };

    List<Coroutine> animCoroutineList = new List<Coroutine>();

    private void Start() {

    }

    // Update is called once per frame
    void Update() {

    }

    public void PlayAnimation(List<int> p_screenIndex) {
        if (p_screenIndex.Count > 0) {
            PrepareDynamicObj(p_screenIndex.Count);
            DynamicObjToLayer(p_screenIndex);
            PlayDynamicObjAnimation();
        }
    }

    public void PrepareDynamicObj(int p_count) {
        // Only the number missing is instantiated; for example, a request for 4 with 2 pooled
        // creates 2, and the pool never shrinks.
        if (p_count > wild_ElkPool.Count) {
            int needToGenerate = p_count - wild_ElkPool.Count;
            for (int i = 0; i < needToGenerate; i++) {
                GameObject generatedObj = Instantiate(wild_Elk_DynamicObj, wild_ElkPoolTransform, true);
                generatedObj.transform.localPosition = Vector3.zero;
                generatedObj.transform.localScale = new Vector3(0.252f, 0.252f, 0.252f);
                wild_ElkPool.Add(generatedObj);
            }
        }

        for (int i = 0; i < wild_ElkPool.Count; i++) {
            wild_ElkPool[i].SetActive(false);
        }
    }

    public void DynamicObjToLayer(List<int> p_screenIndex) {
        for (int i = 0; i < p_screenIndex.Count; i++) {
            // Object i is centred on the grid cell of p_screenIndex[i], then reparented to the
            // animation layer while keeping that world position.
            wild_ElkPool[i].transform.SetParent(XmasGameMain.instance.xmasSlotMachine.Symbol[orderX[p_screenIndex[i]]][orderY[p_screenIndex[i]]], true);
            wild_ElkPool[i].transform.localPosition = Vector3.zero;
            wild_ElkPool[i].transform.SetParent(wild_ElkLayerTransform, true);
        }
    }

    public void PlayDynamicObjAnimation() {
        for (int i = 0; i < wild_ElkPool.Count; i++) {
            // Objects still under the pool transform stay hidden; every other object gets a
            // coroutine, whether it was placed by this call or an earlier one.
            if (wild_ElkPool[i].transform.parent != wild_ElkPoolTransform) {
                Coroutine routine = StartCoroutine(IePlayDynamicObjAnimation(i));
                animCoroutineList.Add(routine);
            }
            else {
                wild_ElkPool[i].SetActive(false);
            }
        }
    }

    public void ResetDynamicObj() {
        for (int i = 0; i < wild_ElkPool.Count; i++) {
            wild_ElkPool[i].transform.SetParent(wild_ElkPoolTransform, true);
            wild_ElkPool[i].transform.localPosition = Vector3.zero;
            wild_ElkPool[i].transform.localScale = new Vector3(0.252f, 0.252f, 0.252f);
            wild_ElkPool[i].SetActive(false);
        }

        for (int i = 0; i < animCoroutineList.Count; i++) {
            if (animCoroutineList[i] != null) {
                StopCoroutine(animCoroutineList[i]);
            }
        }
        // Clearing the handles lets the next round track only its own coroutines.
        animCoroutineList.Clear();
    }

    IEnumerator IePlayDynamicObjAnimation(int p_index) {
        SkeletonGraphic _sg = wild_ElkPool[p_index].GetComponent<SkeletonGraphic>();
        Spine.TrackEntry _te = _sg.AnimationState.SetAnimation(0, "animation", true);
        _te.TimeScale = 1.34f;
        _te.MixDuration = 0;
        yield return new WaitForEndOfFrame();
        wild_ElkPool[p_index].SetActive(true);
    }
}
