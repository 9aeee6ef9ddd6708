/*
 * Plays scatter-symbol effects in two flows, each with its own pool of copies of one prefab scaled
 * to 0.2502. PlayAnimation pins one copy over each given grid cell, moves it to the scatter layer
 * and starts its XmasSpine_Scatter coroutine, skipping empty input or any call while isPlaying is
 * true; ResetDynamicObj stops those coroutines and parks the copies. The stop-wheel flow places up
 * to three copies one at a time, then on each wheel stop lifts copies to the scatter layer for
 * wheels 1 to 3 whose result holds a scatter; ReSetScatterForStopWheel parks them and zeroes the
 * counters and flags.
 */
using System.Linq;
using System.Collections.Generic;
using UnityEngine;

public class XmasAnim_Scatter : MonoBehaviour {
    public GameObject scatter_DynamicObj;
    public Transform scatterLayerTransform;
    public Transform scatterPoolTransform;
    public bool isPlaying;
    /// <summary>
    /// Next free slot in scatterPoolForStopWheel; each PlayAnimationForStopWheel call uses one
    /// until ReSetScatterForStopWheel zeroes it.
    /// </summary>
    private int scatterCountForStopWheel;
    /// <summary>
    /// Next copy to lift into scatterLayerTransform; it advances once per flagged wheel stop, so
    /// copies are lifted in the order they were placed.
    /// </summary>
    private int scatterToLayerCount;

    //判斷哪幾輪有Scatter
    private int[] _temp = {0,0,0};
    
    private List<GameObject> scatterPool = new List<GameObject>();
    /// <summary>
    /// Handles of the running scatter coroutines, kept so ResetDynamicObj can stop them.
    /// </summary>
    private List<Coroutine> scatterCoroutine = new List<Coroutine>();

    #region stopShiftWheel
    //制式轉輪專用
    private List<GameObject> scatterPoolForStopWheel = new List<GameObject>();
    private List<Coroutine> scatterCoroutineForStopWheel = new List<Coroutine>();
    #endregion

    private int[] orderX = { 0, 0, 0, 0, 1, 1, 1, 1, 2, 2, 2, 2, 3, 3, 3, 3, 4, 4, 4, 4 };
    private int[] orderY = { 0, 1, 2, 3, 0, 1, 2, 3, 0, 1, 2, 3, 0, 1, 2, 3, 0, 1, 2, 3 };
    void Start () {
		
	}
	void Update () {
		
	}

    public void PlayAnimation(List<int> p_screenIndex, Xmas_Scatter_Status p_scatterStatus)
    {
        // Does nothing for an empty list or while isPlaying is true.
        if (p_screenIndex.Count > 0 && isPlaying == false)
        {
            this.PrepareDynamicObj(p_screenIndex.Count);
            this.DynamicObjToLayer(p_screenIndex);
            this.PlayDynamicObjAnimation(p_scatterStatus);
        }
    }

    public void PrepareDynamicObj(int p_count)
    {
        if (p_count > scatterPool.Count)
        {
            int diffNumber = p_count - scatterPool.Count;
            for (int i = 0; i < diffNumber; i++)
            {
                GameObject newDynamicObj = Instantiate(scatter_DynamicObj, scatterPoolTransform, true);

                newDynamicObj.transform.localPosition = Vector3.zero;
                // Every reset restores this scale because reparenting with world position kept
                // recomputes local scale.
                newDynamicObj.transform.localScale = new Vector3(0.2502f,0.2502f,0.2502f);

                scatterPool.Add(newDynamicObj);
            }
        }

        for (int i = 0; i < scatterPool.Count; i++)
        {
            scatterPool[i].SetActive(false);
        }
    }


    /*以下三行將Project移入Layer*/
    public void DynamicObjToLayer(List<int> p_screenIndex)
    {
        for (int i = 0; i < p_screenIndex.Count; i++)
        {
            // Cell index i maps to column i / 4 and row i % 4, so index 13 gives Symbol[3][1]; the
            // copy is centred on that symbol, then moved to the scatter layer keeping its world
            // position.
            scatterPool[i].transform.SetParent(XmasGameMain.instance.xmasSlotMachine.Symbol[orderX[p_screenIndex[i]]][orderY[p_screenIndex[i]]], true);
            scatterPool[i].transform.localPosition = Vector3.zero;
            scatterPool[i].transform.SetParent(scatterLayerTransform, true);
        }
    }

    /*播放Scatter動畫*/
    public void PlayDynamicObjAnimation(Xmas_Scatter_Status p_scatterStatus)
    {
        for (int i = 0; i < scatterPool.Count; i++)
        {
            // Placed copies are not activated here; each gets its status, and its
            // XmasSpine_Scatter.PlayAnimation enumerator runs as a coroutine owned by this
            // component, so StopCoroutine here can end it.
            if (scatterPool[i].transform.parent != scatterPoolTransform)
            {
                scatterPool[i].GetComponent<XmasSpine_Scatter>().nowStatus = p_scatterStatus;
                scatterCoroutine.Add(StartCoroutine(scatterPool[i].GetComponent<XmasSpine_Scatter>().PlayAnimation()));
            }
            else
            {
                scatterPool[i].SetActive(false);
            }
        }
    }

    /*動畫結束ResetDynamicObj*/
    public void ResetDynamicObj()
    {
        for (int i = 0; i < scatterPool.Count; i++)
        {
            scatterPool[i].transform.SetParent(scatterPoolTransform, true);
            scatterPool[i].transform.localPosition = Vector3.zero;
            scatterPool[i].transform.localScale = new Vector3(0.2502f,0.2502f,0.2502f);
            scatterPool[i].SetActive(false);
        }

        // Null handles are skipped; the list is cleared afterwards so stopped handles are not
        // stopped again.
        for (int i = 0; i < scatterCoroutine.Count; i++)
        {
            if (scatterCoroutine[i] != null)
            {
                StopCoroutine(scatterCoroutine[i]);
            }
        }
        scatterCoroutine.Clear();
        //Scatter播動畫時會改為true
        isPlaying = false;
    }

    #region 制式轉輪專用
    /// <summary>
    /// 如果只有一個以上Scatter會執行底下三個Function
    /// </summary>
    /*制式輪轉生成GameObject和播放動畫*/
    public void PlayAnimationForStopWheel(Transform p_transform,Xmas_Scatter_Status p_scatterStatus)
    {
        // The first call builds three copies and later calls add none, so at most three scatters
        // may be placed between resets, since scatterCountForStopWheel indexes the pool directly.
        if (scatterPoolForStopWheel.Count < 3)
        {
            for (int i = 0; i < 3; i++)
            {
                GameObject newDynamicObj = Instantiate(scatter_DynamicObj, scatterPoolTransform, true);
                newDynamicObj.transform.localPosition = Vector3.zero;
                newDynamicObj.transform.localScale = new Vector3(0.2502f,0.2502f,0.2502f);
                scatterPoolForStopWheel.Add(newDynamicObj);
            }
            for (int i = 0; i < scatterPoolForStopWheel.Count; i++)
            {
                scatterPoolForStopWheel[i].SetActive(false);
            }
        }
        // Reparenting with true, then zeroing local position, centres the copy on the given
        // transform until its wheel stops and SetDynamicObjToLayerForStopWheel lifts it.
        scatterPoolForStopWheel[scatterCountForStopWheel].transform.SetParent(p_transform, true);
        Debug.Log("<color=green>p_transform : </color>"+ p_transform.name);
        scatterPoolForStopWheel[scatterCountForStopWheel].transform.localPosition = Vector3.zero;
        scatterPoolForStopWheel[scatterCountForStopWheel].GetComponent<XmasSpine_Scatter>().nowStatus = p_scatterStatus;
        scatterCoroutineForStopWheel.Add(StartCoroutine(scatterPoolForStopWheel[scatterCountForStopWheel].GetComponent<XmasSpine_Scatter>().PlayAnimation()));
        scatterCountForStopWheel++;
    }

    //必須等該輪stop後才能刷新左權層級
    //狀況1，該輪沒有Scatter Scatter放進gb_bot_layer
    //狀況2，該輪有SCatter Scatter放進Scatter_layer
    public void SetDynamicObjToLayerForStopWheel(int p_slotIndex)
    {
        // Flags are recomputed from the current result on every stop but only ever set to 1, so
        // they stay set until ReSetScatterForStopWheel.
        CheckScatterCount();

        // Before the first PlayAnimationForStopWheel call the pool is empty, so nothing is moved.
        if (scatterPoolForStopWheel.Count == 0)
        {
            return;
        }

        // Each of wheels 1 to 3 lifts at most one copy, even when its column has several scatters;
        // example: scatters on wheels 1 and 3 lift copy 0 at stop 1 and copy 1 at stop 3, both
        // keeping their world position.
        if (p_slotIndex == 1 &&  _temp[0] == 1)
        {
            scatterPoolForStopWheel[scatterToLayerCount].transform.SetParent(scatterLayerTransform);
            scatterToLayerCount++;
        }

        if (p_slotIndex == 2 && _temp[1] == 1)
        {
            scatterPoolForStopWheel[scatterToLayerCount].transform.SetParent(scatterLayerTransform);
            scatterToLayerCount++;
        }

        if (p_slotIndex == 3 && _temp[2] == 1)
        {
            scatterPoolForStopWheel[scatterToLayerCount].transform.SetParent(scatterLayerTransform);
            scatterToLayerCount++;
        }
    }

    /*刷新Scatter未注入物件*/
    public void ReSetScatterForStopWheel()
    {
        for (int i = 0; i < scatterPoolForStopWheel.Count; i++)
        {
            // Every stop-wheel copy goes back to the pool hidden, with the 0.2502 scale restored.
            scatterPoolForStopWheel[i].transform.SetParent(scatterPoolTransform, true);
            scatterPoolForStopWheel[i].transform.localPosition = Vector3.zero;
            scatterPoolForStopWheel[i].transform.localScale = new Vector3(0.2502f,0.2502f,0.2502f);
            scatterPoolForStopWheel[i].SetActive(false);
        }

        for (int i = 0; i < scatterCoroutineForStopWheel.Count; i++)
        {
            if (scatterCoroutineForStopWheel[i] != null)
            {
                StopCoroutine(scatterCoroutineForStopWheel[i]);
            }
        }
        scatterCoroutineForStopWheel.Clear();

        //每次stop都會執行的function
        scatterCountForStopWheel = 0;
        // Zeroing both counters and the flags makes the next spin place and lift from copy 0
        // again.
        scatterToLayerCount = 0;
        for (int i = 0; i < _temp.Length; i++)
        {
            _temp[i] = 0;
        }
    }

    /*每次Stop輪轉時會呼叫此Function，檢查狀況一:該輪有Scatter，到底層;狀況二:該輪沒Scatter，到slot層*/
    private void CheckScatterCount()
    {
        List<int> screenNumber = new List<int>();
        // Free games read the free-game data's result instead of the normal spin result; either
        // list is copied before slicing.
        if (XmasGameMain.instance.isFreeGame == false)
        {
            screenNumber = new List<int>(XmasGameMain.instance.nowSpinResultList);
        }
        else
        {
            screenNumber = new List<int>(XmasGameMain.instance.nowFreeGameData.GetResult());
        }
        // Cells 4 to 7, 8 to 11 and 12 to 15 are columns 1, 2 and 3 under the same orderX/orderY
        // layout, so each slice is one wheel.
        List<int> temp1 = screenNumber.Skip(4).Take(4).ToList();
        List<int> temp2 = screenNumber.Skip(8).Take(4).ToList();
        List<int> temp3 = screenNumber.Skip(12).Take(4).ToList();

        for (var i = 0; i < temp1.Count; i++)
        {
            if (temp1[i] == (int)XmasSymbolID.Scatter)
            {
                _temp[0] = 1;
            }
        }

        for (var i = 0; i < temp2.Count; i++)
        {
            if (temp2[i] == (int)XmasSymbolID.Scatter)
            {
                _temp[1] = 1;
            }
        }

        for (var i = 0; i < temp3.Count; i++)
        {
            if (temp3[i] == (int)XmasSymbolID.Scatter)
            {
                _temp[2] = 1;
            }
        }
    }
    #endregion
}
