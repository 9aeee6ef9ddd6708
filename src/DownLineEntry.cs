/*
 * One recycled row of the downline list. The scroll grid gives it an itemIndex, and it shows the
 * name, level and total commission of the record at that position in the shared list handed over
 * by Init.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using System;

public class DownLineEntry : MonoBehaviour, IInfiniteItem
{
    public int itemIndex { get; set; }
    public Text Name;
    public Text Lv;
    public Text Rate;

    public List<DownlineCommInfo> m_Data;

    public void Awake()
    {
        Name.text = string.Empty;
        Lv.text = string.Empty;
        Rate.text = string.Empty;
    }

    public void Init(List<DownlineCommInfo> rankDataSort)
    {
        m_Data = rankDataSort;

        // Rows whose index lies past the end of the data are hidden; with 3 records, a row holding
        // index 5 is switched off.
        if (itemIndex >= m_Data.Count)
        {
            gameObject.SetActive(false);
        }
    }

    public void CreateData(int index)
    {
        itemIndex = index;
    }

    public void UpdateData(int pageIndex)
    {
        itemIndex = pageIndex;

        setRankData(itemIndex);
    }

    private void setRankData(int index)
    {
        if (index >= m_Data.Count)
        {
            return;
        }

        DownlineCommInfo rankInfo = null;
        if (index < m_Data.Count)
        {
            rankInfo = m_Data[index];
        }
        if (rankInfo == null)
            return;

        // NickNameFormat receives the string #c00000 and three quarters of the field's font size,
        // rounded to a whole number. Math.Round rounds halves to even, so fontSize 30 gives 22.5
        // and then 22, while 28 gives 21.
        Name.text = User.NickNameFormat(rankInfo.getName(), "#c00000", (int)System.Math.Round(Name.fontSize * 0.75f, 0));
        Lv.text = rankInfo.getLevel().ToString();
        Rate.text = rankInfo.getTotalComm().ToString();
    }
}
