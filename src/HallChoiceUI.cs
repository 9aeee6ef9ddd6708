/*
 * Shows a grid of entries built from a prefab that is loaded under a component type's name, and
 * keeps them by entry name. Init<T> opens the panel and clears the grid when T differs from the
 * last call. It then adds a new entry only for names that are not yet present, so repeated calls
 * with the same T grow the grid without making duplicates. BackMainStage only deactivates the
 * panel's GameObject.
 */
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
        // Clearing the remembered type makes the next Init<T> treat any type as new.
        lastClass = null;
        if (Dir_TableObjectList.Count != 0)
        {
            // Children are destroyed only when the dictionary has entries, so children added to
            // GridPlane by other code stay when the dictionary is empty.
            for (int i = 0; i < GridPlane.childCount; i++)
            {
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

    public override void init()
    {
        GridPlane = UIGameObject.transform.Find("GridPlane");
    }

    /// <summary>
    /// Shows the hall with one entry of prefab T per name, kept while T stays the same, and returns
    /// the entries by name.
    /// </summary>
    public Dictionary<string, object> Init<T>(List<string> names) where T : Component
    {
        showUI();
        // Compared by simple type name, so two types with the same name in different namespaces
        // count as the same.
        if (lastClass != typeof(T).Name)
        {
            Clear();
            lastClass = typeof(T).Name;
        }
        GameObject prefab = ResourceCenter.instance.getResource(typeof(T).Name) as GameObject;
        foreach (string name in names)
        {
            // Names already present keep their existing entry, so a repeated name is skipped
            // rather than added twice.
            if (Dir_TableObjectList.ContainsKey(name))
                continue;
            GameObject item = UnityEngine.Object.Instantiate(prefab, GridPlane, false);
            item.name = name;
            // Stores T taken from the new instance, which is null if the prefab has no T.
            Dir_TableObjectList.Add(name, item.GetComponent<T>());
        }
        // Returns the live dictionary, so later Init or Clear calls change what callers are
        // holding.
        return Dir_TableObjectList;
    }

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
        // Deactivates the object directly without calling hideUI.
        UIGameObject.SetActive(false);
    }

    #region 實作的interface


    public bool isPlaying()
    {
        return false;
    }
    #endregion
}
