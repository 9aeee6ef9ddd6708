/*
 * Scroll-list cell that shows one prepared line from a shared list of strings. InputData supplies
 * the list and ScrollCellIndex the position. Either one destroys the cell on a negative index,
 * hides it past the end of the list, and otherwise copies the string at that index into Detail.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public class Quanotra_PersonalRecordItem : MonoBehaviour, LoopScrollRectItem
{
    public Text Detail;

    private List<string> m_DataList;

    public int itemIndex
    {
        get;
        set;
    }

    public void Awake()
    {
        Detail.text = string.Empty;
    }

    private void ScrollCellIndex(int index)
    {
        if (index < 0)
        {
            Destroy(gameObject);
            return;
        }

        itemIndex = index;

        this.name = "PersonalRecordItem" + itemIndex;

        if (m_DataList == null || index >= m_DataList.Count)
        {
            gameObject.SetActive(false);
            return;
        }

        gameObject.SetActive(true);
        setData(index);
    }

    public void InputData(params object[] args)
    {
        m_DataList = args[0] as List<string>;

        if (itemIndex < 0)
        {
            Destroy(gameObject);
            return;
        }

        if (itemIndex >= m_DataList.Count)
        {
            gameObject.SetActive(false);
            return;
        }

        gameObject.SetActive(true);
        setData(itemIndex);
    }

    private void setData(int index)
    {
        // Out-of-range indexes, including negative ones, leave the text unchanged.
        if (m_DataList.Count == 0 || index >= m_DataList.Count || index < 0)
            return;

        Detail.text = m_DataList[index];
    }

    private void OnDestroy()
    {
        m_DataList = null;
    }
}
