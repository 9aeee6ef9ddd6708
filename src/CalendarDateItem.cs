/*
 * Labels one row of a calendar scroll column, showing the row index plus a start offset for rows 1
 * to the maximum and nothing for every other row. Init must run before UpdateData so the offset
 * and maximum are set.
 */
using UnityEngine;
using UnityEngine.UI;
public class CalendarDateItem : MonoBehaviour, IInfiniteItem
{
    private int m_IndexStartNum;
    private int m_MaxNum;
    private CalendarType m_type;

    private CalendarUI m_ui;

    public int itemIndex
    {
        get;
        set;
    }
    public void Init(int indexStartNum, int maxNum, CalendarType type)
    {
        this.m_IndexStartNum = indexStartNum;
        this.m_MaxNum = maxNum;
        this.m_type = type;
        this.m_ui = UIManager.instance.GetUI<PlayerInfoUI>(true).m_CalendarUI;
    }
    public void CreateData(int index)
    {
        this.itemIndex = index;
    }
    public void UpdateData(int pageIndex)
    {
        this.itemIndex = pageIndex;
        // Row 0 and rows beyond the maximum stay blank, which gives padding rows at the ends of
        // the column. For example, with start 2010 and maximum 14, rows 1 to 14 read 2011 to 2024.
        if (itemIndex > 0 && itemIndex <= m_MaxNum)
        {
            this.transform.GetComponent<Text>().text = (this.itemIndex + this.m_IndexStartNum).ToString();
        }
        else
        {
            this.transform.GetComponent<Text>().text = string.Empty;
        }
    }
}
