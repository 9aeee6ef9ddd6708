/*
 * Shows highlight frames over chosen cells of a 5-by-4 symbol grid, using copies of one prefab
 * from a pool that only grows. PlayAnimation sizes the pool and hides every copy, places one copy
 * per screen index, then shows each copy whose parent is no longer the pool transform.
 * ResetDynamicObj returns every copy to the pool hidden, and per its note should run only once the
 * animation ends.
 */
using System.Collections.Generic;
using UnityEngine;

public class XmasAnim_BingoFrame : MonoBehaviour
{
    public GameObject bingoFrame_DynamicObj;
    public Transform bingoLayerTransform;
    public Transform bingoPoolTransform;

    private List<GameObject> bingoFramePool = new List<GameObject>();

    /// <summary>
    /// Screen index i maps to column orderX[i] = i / 4 and row orderY[i] = i % 4, so index 9 gives
    /// Symbol[2][1]; valid indexes are 0 to 19.
    /// </summary>
    private int[] orderX = { 0, 0, 0, 0, 1, 1, 1, 1, 2, 2, 2, 2, 3, 3, 3, 3, 4, 4, 4, 4 };
    private int[] orderY = { 0, 1, 2, 3, 0, 1, 2, 3, 0, 1, 2, 3, 0, 1, 2, 3, 0, 1, 2, 3 };

    // Use this for initialization
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void PlayAnimation(List<int> p_screenIndex)
    {
        // The order matters: copies must be hidden first, then placed, because the show step
        // treats any copy off the pool transform as placed.
        this.PrepareDynamicObj(p_screenIndex.Count);
        this.DynamicObjToLayer(p_screenIndex);
        this.PlayDynamicObjAnuimation();
    }

    public void PrepareDynamicObj(int p_count)
    {
        // The pool never shrinks; with 3 copies and p_count 5, two new copies are made under the
        // pool transform.
        if (p_count > bingoFramePool.Count)
        {
            int diffNumber = p_count - bingoFramePool.Count;
            for (int i = 0; i < diffNumber; i++)
            {
                GameObject newDynamicObj = Instantiate(bingoFrame_DynamicObj, bingoPoolTransform, true);

                newDynamicObj.transform.localPosition = Vector3.zero;
                newDynamicObj.transform.localScale = new Vector3(1,1,1);

                bingoFramePool.Add(newDynamicObj);
            }
        }

        for (int i = 0; i < bingoFramePool.Count; i++)
        {
            bingoFramePool[i].SetActive(false);
        }
    }

    public void DynamicObjToLayer(List<int> p_screenIndex)
    {
        for (int i = 0; i < p_screenIndex.Count; i++)
        {
            // Parenting to the symbol and zeroing local position centres the frame on that cell;
            // reparenting to the layer with true keeps that world spot while moving it out of the
            // reel hierarchy.
            bingoFramePool[i].transform.SetParent(XmasGameMain.instance.xmasSlotMachine.Symbol[orderX[p_screenIndex[i]]][orderY[p_screenIndex[i]]], true);
            bingoFramePool[i].transform.localPosition = Vector3.zero;
            bingoFramePool[i].transform.SetParent(bingoLayerTransform, true);
        }
    }

    public void PlayDynamicObjAnuimation()
    {
        for (int i = 0; i < bingoFramePool.Count; i++)
        {
            // Copies still under the pool transform were not placed this call and stay hidden.
            if (bingoFramePool[i].transform.parent != bingoPoolTransform)
            {
                bingoFramePool[i].SetActive(true);
            }
            else
            {
                bingoFramePool[i].SetActive(false);
            }
        }
    }

    //要動畫結束再把資料重置
    public void ResetDynamicObj()
    {
        for (int i = 0; i < bingoFramePool.Count; i++)
        {
            bingoFramePool[i].transform.SetParent(bingoPoolTransform, true);
            bingoFramePool[i].transform.localPosition = Vector3.zero;
            bingoFramePool[i].transform.localScale = new Vector3(1, 1, 1);
            bingoFramePool[i].SetActive(false);
        }
    }
}
