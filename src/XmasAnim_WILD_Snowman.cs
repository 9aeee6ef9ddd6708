/*
 * Shows the Snowman wild symbol as pooled Spine objects over the reel grid. PlayAnimation sizes
 * and hides the pool, centres one object on each listed grid cell before moving it onto the
 * animation layer, then animates every object that is not under the pool transform. Each animation
 * coroutine sets a looping track and shows the object after the end of the frame. ResetDynamicObj
 * puts all objects back in the pool, hidden, and stops any coroutine still waiting.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Spine.Unity;

public class XmasAnim_WILD_Snowman : MonoBehaviour {


    [SerializeField]
    public GameObject wild_Snowman_DynamicObj;

    [SerializeField]
    public Transform wild_SnowmanLayerTransform;

    [SerializeField]
    public Transform wild_SnowmanPoolTransform;

    List<GameObject> wild_SnowmanPool = new List<GameObject>();

    /// <summary>
    /// Convert screen indices 0–19 to grid positions, four rows per column; for example, index 18
    /// gives column 4, row 2.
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
        // The pool grows only by the shortfall; for example, 6 requested with 6 pooled creates
        // nothing.
        if (p_count > wild_SnowmanPool.Count) {
            int needToGenerate = p_count - wild_SnowmanPool.Count;
            for (int i = 0; i < needToGenerate; i++) {
                GameObject generatedObj = Instantiate(wild_Snowman_DynamicObj, wild_SnowmanPoolTransform, true);
                generatedObj.transform.localPosition = Vector3.zero;
                generatedObj.transform.localScale = new Vector3(0.252f, 0.252f, 0.252f);
                wild_SnowmanPool.Add(generatedObj);
            }
        }

        for (int i = 0; i < wild_SnowmanPool.Count; i++) {
            wild_SnowmanPool[i].SetActive(false);
        }
    }

    public void DynamicObjToLayer(List<int> p_screenIndex) {
        for (int i = 0; i < p_screenIndex.Count; i++) {
            // Screen index p_screenIndex[i] is served by pool object i. Parenting to the cell and
            // zeroing localPosition centres it there, and worldPositionStays true keeps that spot
            // under the layer.
            wild_SnowmanPool[i].transform.SetParent(XmasGameMain.instance.xmasSlotMachine.Symbol[orderX[p_screenIndex[i]]][orderY[p_screenIndex[i]]], true);
            wild_SnowmanPool[i].transform.localPosition = Vector3.zero;
            wild_SnowmanPool[i].transform.SetParent(wild_SnowmanLayerTransform, true);
        }
    }

    public void PlayDynamicObjAnimation() {
        for (int i = 0; i < wild_SnowmanPool.Count; i++) {
            // The parent check decides which objects play: anything moved off the pool transform,
            // including leftovers not yet reset.
            if (wild_SnowmanPool[i].transform.parent != wild_SnowmanPoolTransform) {
                Coroutine routine = StartCoroutine(IePlayDynamicObjAnimation(i));
                animCoroutineList.Add(routine);
            }
            else {
                wild_SnowmanPool[i].SetActive(false);
            }
        }
    }

    public void ResetDynamicObj() {
        for (int i = 0; i < wild_SnowmanPool.Count; i++) {
            wild_SnowmanPool[i].transform.SetParent(wild_SnowmanPoolTransform, true);
            wild_SnowmanPool[i].transform.localPosition = Vector3.zero;
            wild_SnowmanPool[i].transform.localScale = new Vector3(0.252f, 0.252f, 0.252f);
            wild_SnowmanPool[i].SetActive(false);
        }

        for (int i = 0; i < animCoroutineList.Count; i++) {
            if (animCoroutineList[i] != null) {
                StopCoroutine(animCoroutineList[i]);
            }
        }
        animCoroutineList.Clear();
    }

    IEnumerator IePlayDynamicObjAnimation(int p_index) {
        SkeletonGraphic _sg = wild_SnowmanPool[p_index].GetComponent<SkeletonGraphic>();
        // MixDuration 0 starts the looping animation at once without blending. The object stays
        // hidden until the end of the frame.
        Spine.TrackEntry _te = _sg.AnimationState.SetAnimation(0, "animation", true);
        _te.TimeScale = 1.34f;
        _te.MixDuration = 0;
        yield return new WaitForEndOfFrame();
        wild_SnowmanPool[p_index].SetActive(true);
    }
}
