/*
 * Maps the content's vertical offset to a first row by dividing by the prefab height and rounding.
 * Refresh places each pooled row index times that height below the top and rebinds it when the
 * first row changes or a reload is asked for. LateUpdate runs every frame after CreateItems: when
 * not dragged, it eases the content toward the nearest whole row and then refreshes. Init must
 * come before CreateItems, since it sets the prefab, row count and height.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// A vertical list of ScrollRect content that builds only count rows from the prefab and reuses them: row i shows
/// data index firstItemIndex + i (IInfiniteItem.UpdateData), rows past totalCount are hidden. After a drag the
/// content snaps to a row; OnCalculationDone is raised the frame after the rows are built.
/// </summary>
public class InfiniteScroll : MonoBehaviour, IBeginDragHandler, IEndDragHandler
{
    public List<RectTransform> itemList = new List<RectTransform>();
    public event Action OnCalculationDone;

    public bool isInited { get; private set; }
    public bool isDraging { get; private set; }
    /// <summary>
    /// True while the content is still more than half a unit away from its snap row.
    /// </summary>
    public bool isScrollFixing { get; private set; }

    private RectTransform m_prefab;
    private int m_count;
    private int m_total;
    private int m_first;
    /// <summary>
    /// The row height, taken from the prefab. Zero disables snapping and position-based row lookup.
    /// </summary>
    private float m_size;
    /// <summary>
    /// Set by CreateItems so that the next LateUpdate raises OnCalculationDone once.
    /// </summary>
    private bool m_calculating;

    private RectTransform content
    {
        get { return GetComponent<ScrollRect>().content; }
    }

    public RectTransform firstItem
    {
        get { return itemList.Count > 0 ? itemList[0] : null; }
    }

    /// <summary>
    /// The row under the top one, the middle of a three-row picker.
    /// </summary>
    public RectTransform centerItem
    {
        // With one row this falls back to row 0. With no rows the index is -1, which throws
        // ArgumentOutOfRangeException.
        get { return itemList[Mathf.Min(1, itemList.Count - 1)]; }
    }

    public int firstItemIndex
    {
        get { return m_first; }
        set
        {
            m_first = value;
            // Scrolls straight to the row, so index 3 with 80-unit rows sets y to 240, then
            // rebinds every row.
            content.anchoredPosition = new Vector2(content.anchoredPosition.x, value * m_size);
            Refresh(true);
        }
    }

    public void Init(RectTransform prefab, int count, int total)
    {
        m_prefab = prefab;
        m_count = count;
        m_size = prefab.sizeDelta.y;
        UpdateItemTotal(total);
    }

    public void UpdateItemTotal(int total)
    {
        m_total = total;
        // The content height covers every data row so the ScrollRect can reach the end. For
        // example, 50 rows of 80 units give 4000.
        content.sizeDelta = new Vector2(content.sizeDelta.x, total * m_size);
    }

    public void CreateItems()
    {
        for (int i = 0; i < m_count; i++)
        {
            RectTransform item = Instantiate(m_prefab, content);
            item.gameObject.SetActive(true);
            itemList.Add(item);
            foreach (IInfiniteItem data in item.GetComponents<IInfiniteItem>())
                data.CreateData(i);
        }
        isInited = true;
        m_calculating = true;
        Refresh(false);
    }

    public void ClearItems()
    {
        foreach (RectTransform item in itemList)
            Destroy(item.gameObject);
        itemList.Clear();
        isInited = false;
        m_first = 0;
        // Resets the scroll to the top so the next CreateItems starts at row 0.
        content.anchoredPosition = new Vector2(content.anchoredPosition.x, 0f);
    }

    public void ReloadAllItemData()
    {
        Refresh(true);
    }

    public void ResetAllItemOnOff()
    {
        Refresh(true);
    }

    private void Refresh(bool update)
    {
        // Rounds to the nearest row. With 80-unit rows, y = 130 gives floor(1.625 + 0.5) = 2.
        int first = m_size > 0 ? Mathf.FloorToInt(content.anchoredPosition.y / m_size + 0.5f) : m_first;
        // Kept within 0..total-1, and 0 when the total is 0 or less.
        first = Mathf.Clamp(first, 0, Mathf.Max(0, m_total - 1));
        // Without update, rows are touched only when the first row actually changes.
        if (first == m_first && !update)
            return;
        m_first = first;
        for (int i = 0; i < itemList.Count; i++)
        {
            int index = m_first + i;
            itemList[i].anchoredPosition = new Vector2(itemList[i].anchoredPosition.x, -index * m_size);
            // Rows past the end of the data are hidden and not rebound. With 10 items, first row 8
            // and 5 rows, only rows 0 and 1 show.
            itemList[i].gameObject.SetActive(index < m_total);
            if (index < m_total)
            {
                foreach (IInfiniteItem data in itemList[i].GetComponents<IInfiniteItem>())
                    data.UpdateData(index);
            }
        }
    }

    private void LateUpdate()
    {
        if (!isInited)
            return;
        if (!isDraging && m_size > 0)
        {
            float y = content.anchoredPosition.y;
            // Finds the nearest whole row with RoundToInt, clamps it like Refresh does, and
            // converts it back to units.
            float target = Mathf.Clamp(Mathf.RoundToInt(y / m_size), 0, Mathf.Max(0, m_total - 1)) * m_size;
            isScrollFixing = Mathf.Abs(y - target) > 0.5f;
            // Moves 30% of the remaining distance each frame, then jumps exactly onto the row once
            // within 0.5 units.
            content.anchoredPosition = new Vector2(content.anchoredPosition.x, isScrollFixing ? Mathf.Lerp(y, target, 0.3f) : target);
        }
        Refresh(false);
        // Fires in the first LateUpdate after CreateItems, and only once per CreateItems call.
        if (m_calculating)
        {
            m_calculating = false;
            if (OnCalculationDone != null)
                OnCalculationDone();
        }
    }

    /// <summary>
    /// While dragging, LateUpdate stops snapping so the ScrollRect follows the pointer.
    /// </summary>
    public void OnBeginDrag(PointerEventData eventData)
    {
        isDraging = true;
    }

    public void OnEndDrag(PointerEventData eventData)
    {
        isDraging = false;
    }
}
