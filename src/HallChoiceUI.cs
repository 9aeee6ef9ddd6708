using DG.Tweening;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
public class HallChoiceUI : UIBase, MainStageUI.MainStageInterface
{
    public HallChoiceUI() : base(Layer.Last)
    {
    }

    // 排版的區域
    Transform GridPlane;

    public void Clear()
    {
        // Reset so the next class selection is treated as new.
        lastClass = null;
        // Children are destroyed only when the dictionary holds entries, so objects under
        // GridPlane with an empty list stay in place.
        if (Dir_TableObjectList.Count != 0)
        {
            for (int i = 0; i < GridPlane.childCount; i++)
            {
                // Destroy is deferred to the end of the frame, so childCount stays stable while
                // the loop runs.
                UnityEngine.Object.Destroy(GridPlane.GetChild(i).gameObject);
            }
            Dir_TableObjectList.Clear();
        }
    }
    //獲取TableList
    public Dictionary<string, object> GetTableList
    {
        get { return Dir_TableObjectList; }
    }

    String lastClass;

    // 全部的table
    Dictionary<String, object> Dir_TableObjectList = new Dictionary<String, object>();

    /// <summary>
    /// 事件
    /// </summary>
    /// <param name="evt"></param>
    /// <returns></returns>
    public override bool HandleEvent(GameEventArgs evt)
    {
        return true;
    }


    /// <summary>
    /// 回上一頁標準流程
    /// </summary>
    public void LastPage()
    {
        BackMainStage();
    }

    public void BackMainStage()
    {
        UIGameObject.SetActive(false);
    }

    #region 實作的interface


    public bool isPlaying()
    {
        return false;
    }
    #endregion
}
