/*
 * Creates grid items on demand under this transform as the content scrolls. Callers set the
 * prefab, add data by key and call StartUpdate. Each Update with the flag set creates up to 20
 * missing items in dictionary order and passes each one its data. When the content scrolls past
 * three quarters of the created items' height and data remains, the flag is set again for the next
 * batch. Both dictionaries share keys, so deleting or clearing removes both data and objects.
 */
using System.Collections.Generic;
using UnityEngine;

public class ScrollPanelManager : MonoBehaviour
{
    public int m_GridCountPerPage;
    /// <summary>
    /// Height of one item, used to work out the scroll threshold for the next batch.
    /// </summary>
    public float m_HeightPerGrid;

    private GameObject m_GridPrefab;

    private bool m_UpdateGridList;

    private Dictionary<string, object> m_GridDataList = new Dictionary<string, object>();
    private Dictionary<string, GameObject> m_GridList = new Dictionary<string, GameObject>();

     void Update()
    {
        if (m_GridDataList.Count > 0 && m_GridPrefab != null)
        {
            if (m_UpdateGridList)
            {
                // Starting at 1 and breaking above 20 limits a batch to 20 new items.
                int count = 1;
                // Items are created in the dictionary's enumeration order; keys that already have
                // an object are skipped.
                foreach (var item in m_GridDataList)
                {
                    if (count > 20)
                    {
                        break;
                    }
                    if (!m_GridList.ContainsKey(item.Key))
                    {
                        CreateGridPrefab(item.Value, item.Key);
                        count++;
                    }
                }
                m_UpdateGridList = false;
            }
            // For example, with 20 items 100 high the threshold is 1500; once localPosition.y
            // passes it and data remains, the next Update creates another batch.
            if (transform.GetComponent<RectTransform>().localPosition.y > (m_GridList.Count * m_HeightPerGrid * 0.75f) && m_GridList.Count < m_GridDataList.Count)
            {
                m_UpdateGridList = true;
            }
        }
    }

    private void CreateGridPrefab(object gridData, string key)
    {
        GameObject item = GameObject.Instantiate<GameObject>(m_GridPrefab);
        item.transform.SetParent(transform, false);
        item.transform.localScale = Vector3.one;
        m_GridList.Add(key, item);
        // The prefab must carry a ScrollGridFrameBase component.
        item.GetComponent<ScrollGridFrameBase>().SetInfo(gridData);
    }

    public void StartUpdate()
    {
        m_UpdateGridList = true;
    }

    public void SetGridPrefab(GameObject obj)
    {
        m_GridPrefab = obj;
    }

    /// <summary>
    /// Replacing data for a key that already has an object does not refresh that object.
    /// </summary>
    public void AddGridToList(object obj, string key)
    {
        if (m_GridDataList.ContainsKey(key))
        {
            m_GridDataList[key] = obj;
        }
        else
        {
            m_GridDataList.Add(key, obj);
        }
    }

    public void DeleteGridFromList(string key)
    {
        if (m_GridList.ContainsKey(key))
        {
            GameObject.Destroy(m_GridList[key]);
            m_GridList.Remove(key);
        }

        m_GridList.Remove(key);
        m_GridDataList.Remove(key);
    }

    /// <summary>
    /// Destroys every created object and forgets all data, so the next StartUpdate starts from an
    /// empty list.
    /// </summary>
    public void ClearGridList()
    {
        foreach (KeyValuePair<string, GameObject> item in m_GridList)
        {
            GameObject.Destroy(item.Value);
        }
        m_GridList.Clear();
        m_GridDataList.Clear();
    }

    public Dictionary<string, GameObject> GetAllGridGameObject()
    {
        // Returns the live dictionary, so later creations and deletions show through it.
        return m_GridList;
    }

    public object GetGridDataByKey(string key)
    {
        if (m_GridDataList.ContainsKey(key))
        {
            return m_GridDataList[key];
        }

        return null;
    }

}
