using System;
using System.Collections.Generic;
using SuperScrollView;
using UnityEngine;

/// <summary>
/// The chat's list over LoopListView2: each data entry is shown by a row made from the template named by
/// its GetItemType (a child template, else Prefabs/ChatRoom/), filled by the row's component of that name; rows are
/// named after the type and their place in the list.
/// </summary>
public class LoopListView : MonoBehaviour
{
    public LoopListView2 looplistView;
    [SerializeField]
    private GameObject[] itemPrefabs;

    public List<ILoopListItemData> items = new List<ILoopListItemData>();
    private readonly List<GameObject> m_rows = new List<GameObject>();

    public void Clear()
    {
        items.Clear();
        Refresh();
    }

    public void Load(List<ILoopListItemData> list)
    {
        items = list;
        Refresh();
    }

    public void Refresh()
    {
        foreach (GameObject row in m_rows)
        {
            Destroy(row);
        }
        m_rows.Clear();
        Transform parent = looplistView != null ? looplistView.transform : transform;
        foreach (ILoopListItemData data in items)
        {
            string type = data.GetItemType();
            GameObject prefab = itemPrefabs == null ? null : Array.Find(itemPrefabs, p => p != null && p.name == type);
            if (prefab == null)
            {
                prefab = ResourceCenter.instance.getResource(type, ".prefab", "Prefabs/ChatRoom/") as GameObject;
            }
            GameObject item = Instantiate(prefab, parent, false);
            item.name = type + m_rows.Count;
            item.SetActive(true);
            m_rows.Add(item);
            ((ILoopListItem)item.GetComponent(Type.GetType(type))).Set(data);
        }
    }
}
