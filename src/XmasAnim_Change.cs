/*
 * Turns grid symbols into WILDs and shows an effect prefab over each changed cell, in two flows.
 * PlayAnimation handles single cells: it grows and hides a pool, pins one copy over each cell,
 * activates the placed copies with the change status, then rewrites each cell and the wheel
 * dictionary to the matching WILD id. AllWheelWildChange(List<int>) handles whole wheels 1 to 3
 * from a second pool: it flags wheels, gathers four copies per flagged wheel into tempArr, pins
 * them over their cells and starts a coroutine that converts one row every 0.25 seconds to
 * SantaClaus WILDs. ResetDunamicObj parks both pools and clears the flags and tempArr; the
 * coroutine calls it when done.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System;
using System.Linq;

public class XmasAnim_Change : MonoBehaviour
{
    public GameObject change_DynamicObj;
    public Transform changeWildLayerTransform;
    public Transform changeWildPoolTransform;
    /// <summary>
    /// Number of sled copies the current whole-wheel change needs: four per entry of the wheel
    /// list, set by AllWheelWildChange(List&lt;int&gt;).
    /// </summary>
    private int changeCount;

    public GameObject change_DynamicObj_ForSled;
    public Transform changeWildLayerTransform_ForSled;
    private List<GameObject> changePool = new List<GameObject>();
    /// <summary>
    /// Index k flags wheel k+1 with value 1; ResetDunamicObj sets all three back to 0.
    /// </summary>
    private int[] allWildWheel = new int[3];  //判斷哪幾輪會全輪換WILD
    /*[temp 依續放入1~3輪 之後會一齊執行]*/
    private List<GameObject>[] tempArr = new List<GameObject>[3]{new List<GameObject>(),new List<GameObject>(),new List<GameObject>()};

    private List<GameObject> changePool_ForSled = new List<GameObject>();

    private int[] orderX = { 0, 0, 0, 0, 1, 1, 1, 1, 2, 2, 2, 2, 3, 3, 3, 3, 4, 4, 4, 4 };
    private int[] orderY = { 0, 1, 2, 3, 0, 1, 2, 3, 0, 1, 2, 3, 0, 1, 2, 3, 0, 1, 2, 3 };

    void Start()
    {
        
    }

    void Update()
    {

    }

    /*改一格的動畫*/
    public void PlayAnimation(List<int> p_screenIndex,Xmas_Change_Status p_changeStatus)
    {
        this.PrepareDynamicObj(p_screenIndex.Count);
        this.DynamicObjToLayer(p_screenIndex);
        this.PlayDynamicObjAnimation(p_changeStatus,p_screenIndex);
    }

    public void PrepareDynamicObj(int p_count)
    {
        if (p_count > changePool.Count)
        {
            int diffNumber = p_count - changePool.Count;
            for (int i = 0; i < diffNumber; i++)
            {
                GameObject newDynamicObj = Instantiate(change_DynamicObj, changeWildPoolTransform, true);

                newDynamicObj.transform.localPosition = Vector3.zero;
                newDynamicObj.transform.localScale = Vector3.one;

                changePool.Add(newDynamicObj);
            }
        }

        for (int i = 0; i < changePool.Count; i++)
        {
            changePool[i].SetActive(false);
        }
    }

    public void DynamicObjToLayer(List<int> p_screenIndex)
    {
        for (int i = 0; i < p_screenIndex.Count; i++)
        {
            changePool[i].transform.SetParent(XmasGameMain.instance.xmasSlotMachine.Symbol[orderX[p_screenIndex[i]]][orderY[p_screenIndex[i]]], true);
            changePool[i].transform.localPosition = Vector3.zero;
            changePool[i].transform.SetParent(changeWildLayerTransform, true);
        }
    }

    public void PlayDynamicObjAnimation(Xmas_Change_Status p_changeStatus, List<int> p_screenIndex)
    {
        // The appear sound plays once per call, however many cells change.
        AudioManager.instance.EffectSound_Play(AudioManager.SoundEffectID.Wild_Appear, 0.8f);
        for (int i = 0; i < changePool.Count; i++)
        {
            if (changePool[i].transform.parent != changeWildPoolTransform)
            {
                changePool[i].GetComponent<XmasSpine_Change>().nowStatus = p_changeStatus;
                changePool[i].SetActive(true);
            }
            else
            {
                changePool[i].SetActive(false);
            }
        }

        // Each case rewrites the listed cells one by one, then calls
        // ChangeNormalSymbolToWILD_ForWheelDic once with the same WILD id; any other status still
        // shows the effect but changes no symbol.
        switch (p_changeStatus)
        {
            case Xmas_Change_Status.Elf:
                for (int i = 0; i < p_screenIndex.Count; i++)
                {
                    XmasGameMain.instance.xmasSlotMachine.ChangeNormalSymbolToWILD(orderX[p_screenIndex[i]], orderY[p_screenIndex[i]], XmasWILDSymbolID.Elf);
                }
                XmasGameMain.instance.xmasSlotMachine.ChangeNormalSymbolToWILD_ForWheelDic(XmasWILDSymbolID.Elf);
                break;
            case Xmas_Change_Status.Elk:

                for (int i = 0; i < p_screenIndex.Count; i++)
                {
                    XmasGameMain.instance.xmasSlotMachine.ChangeNormalSymbolToWILD(orderX[p_screenIndex[i]], orderY[p_screenIndex[i]], XmasWILDSymbolID.Elk);
                }
                XmasGameMain.instance.xmasSlotMachine.ChangeNormalSymbolToWILD_ForWheelDic(XmasWILDSymbolID.Elk);
                break;
            case Xmas_Change_Status.SnowMan:

                for (int i = 0; i < p_screenIndex.Count; i++)
                {
                    XmasGameMain.instance.xmasSlotMachine.ChangeNormalSymbolToWILD(orderX[p_screenIndex[i]], orderY[p_screenIndex[i]], XmasWILDSymbolID.SnowMan);
                }
                XmasGameMain.instance.xmasSlotMachine.ChangeNormalSymbolToWILD_ForWheelDic(XmasWILDSymbolID.SnowMan);
                break;
        }
    
    }

    public void ResetDunamicObj()
    {
        for (int i = 0; i < changePool.Count; i++)
        {
            changePool[i].transform.SetParent(changeWildPoolTransform, true);
            changePool[i].transform.localPosition = Vector3.zero;
            changePool[i].transform.localScale = Vector3.one;
            changePool[i].SetActive(false);
        }
        #region 雪橇版本動畫用ResetDynamicObj
        // Sled copies are parked under changeWildPoolTransform as well, the same parent the
        // single-cell pool uses.
        for (int i = 0; i < changePool_ForSled.Count; i++)
        {
            changePool_ForSled[i].transform.SetParent(changeWildPoolTransform, true);
            changePool_ForSled[i].transform.localPosition = Vector3.zero;
            changePool_ForSled[i].transform.localScale = Vector3.one;
            changePool_ForSled[i].SetActive(false);
        }
        // AllWheelWildChange only appends to tempArr and only sets flags, so without this clear
        // the next run would keep the previous wheels' copies and flags.
        for (int i = 0; i < tempArr.Length; i++)
        {
            tempArr[i].Clear();
        }
        for (int i = 0; i < allWildWheel.Length; i++)
        {
            allWildWheel[i] = 0;
        }
        #endregion
    }

    #region 雪橇模式整輪換WILD
    /*雪橇版本改整輪WILD動畫*/ 
    public void AllWheelWildChange(List<int> p_wheel)
    {
        // Example: wheels {1, 3} give changeCount 8 and flags {1, 0, 1}; a repeated wheel such as
        // {2, 2} gives changeCount 8 but sets one flag, so only four copies are used.
        this.changeCount = p_wheel.Count * 4;

        foreach (var item in p_wheel)
        {
            // Wheel numbers must be 1 to 3, since they index the three-slot flag array after
            // subtracting one.
            allWildWheel[item-1] = 1;
        }

        AllWheelWildChange();
    }

    private void AllWheelWildChange()
    {
        /* 1.改的格數大於準備的動態物件數量 */
        if(changeCount > changePool_ForSled.Count)
        {
            // When the pool is already large enough this step is skipped, so the copies rely on
            // ResetDunamicObj having hidden them.
            PrepareDynamicObj_ForSled(changeCount);
        }
        /*2.把準備好的物件，依次返回TempArr*/
        int temp = 0;
        // Copies are handed out in pool order: with wheels {1, 3}, copies 0 to 3 go to tempArr[0]
        // and 4 to 7 to tempArr[2].
        for (int i = 0; i < allWildWheel.Length; i++)
        {
            if(allWildWheel[i] > 0)
            {
                for (int j = 0; j < 4; j++)
                {
                    tempArr[i].Add(changePool_ForSled[temp]);
                    temp++;
                }
            }
        }

        
        /*3.把依次返回TempArr的物件放進該slot*/
        int i0 = 4;
        // Start indexes 4, 8 and 12 are the top cells of columns 1, 2 and 3 through orderX/orderY,
        // so each wheel's four copies walk rows 0 to 3 of its column.
        int i1 = 8;
        int i2 = 12;
        foreach (var item0 in tempArr[0])
        {
            item0.transform.SetParent(XmasGameMain.instance.xmasSlotMachine.Symbol[orderX[i0]][orderY[i0]], true);
            item0.transform.localPosition = Vector3.zero;
            item0.transform.SetParent(changeWildLayerTransform_ForSled, true);
            i0++;
        }
        foreach (var item1 in tempArr[1])
        {
            item1.transform.SetParent(XmasGameMain.instance.xmasSlotMachine.Symbol[orderX[i1]][orderY[i1]], true);
            item1.transform.localPosition = Vector3.zero;
            item1.transform.SetParent(changeWildLayerTransform_ForSled, true);
            i1++;
        }
        foreach (var item2 in tempArr[2])
        {
            item2.transform.SetParent(XmasGameMain.instance.xmasSlotMachine.Symbol[orderX[i2]][orderY[i2]], true);
            item2.transform.localPosition = Vector3.zero;
            item2.transform.SetParent(changeWildLayerTransform_ForSled, true);
            i2++;
        }

        /*4.然後播動畫*/
        StartCoroutine(IeAllWheelWildChange());
    }

    /*這是雪橇版本動畫用Prepare Dynamic Obj*/
    public void PrepareDynamicObj_ForSled(int p_count)
    {
        if (p_count > changePool_ForSled.Count)
        {
            int diffNumber = p_count - changePool_ForSled.Count;
            for (int i = 0; i < diffNumber; i++)
            {
                // Sled copies come from their own prefab but share the single-cell pool's parent
                // transform.
                GameObject newDynamicObj = Instantiate(change_DynamicObj_ForSled, changeWildPoolTransform, true);

                newDynamicObj.transform.localPosition = Vector3.zero;
                newDynamicObj.transform.localScale = Vector3.one;

                changePool_ForSled.Add(newDynamicObj);
            }
        }

        for (int i = 0; i < changePool_ForSled.Count; i++)
        {
            changePool_ForSled[i].SetActive(false);
        }
    }

    IEnumerator IeAllWheelWildChange()
    {
        // Each pass shows row i on every flagged wheel and converts that cell in column 1, 2 or 3,
        // matching tempArr[0] to tempArr[2]; four passes with 0.25-second waits take about one
        // second.
        for (int i = 0; i < 4; i++)
        {
            if (tempArr[0].Count != 0)
            {
                tempArr[0][i].SetActive(true);
                XmasGameMain.instance.xmasSlotMachine.ChangeNormalSymbolToWILD(1, i, XmasWILDSymbolID.SantaClaus);
            }

            if (tempArr[1].Count != 0)
            {
                tempArr[1][i].SetActive(true);
                XmasGameMain.instance.xmasSlotMachine.ChangeNormalSymbolToWILD(2, i, XmasWILDSymbolID.SantaClaus);
            }

            if (tempArr[2].Count != 0)
            {
                tempArr[2][i].SetActive(true);
                XmasGameMain.instance.xmasSlotMachine.ChangeNormalSymbolToWILD(3, i, XmasWILDSymbolID.SantaClaus);
            }
            yield return new WaitForSeconds(0.25f);
        }
        yield return null;
        // This reset also parks the single-cell pool, so any PlayAnimation effect still shown at
        // this point is hidden too.
        ResetDunamicObj();
    }
    #endregion
}
