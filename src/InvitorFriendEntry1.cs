/*
 * Fills one row of an infinite scroll of downline commission records. It uses the same
 * `CreateData`/`UpdateData` index calls and reads the `DownlineCommInfo` at that index from the
 * list given to `Init`. Each row shows the formatted name, the level and the total commission.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class InvitorFriendEntry1 : MonoBehaviour, IInfiniteItem
{
    #region Field
    public Text Name;
    public Text Lv;
    public Text Rate;
    public List<DownlineCommInfo> m_Data;
    #endregion

    #region Depend on  SubDistributorInfo
    private int invteCodeCount;
    private int usedCount;
    private int levelUpMoneyComm;
    private int designatedLeveMoneyComm;
    private string m_name;
    #endregion
    public int itemIndex
    {
        get;
        set;
    }

    public void Awake()
    {
        Name.text = string.Empty;
        Rate.text = string.Empty;
    }
    public void Init(List<DownlineCommInfo> InfoData)
    {
        m_Data = InfoData;
        // A row past the end of the list is hidden, and `Init` does not re-show it.
        if (itemIndex >= m_Data.Count)
        {
            gameObject.SetActive(false);
        }
    }
    public void CreateData(int index)
    {
        this.itemIndex = index;
    }

    public void UpdateData(int pageIndex)
    {
        this.itemIndex = pageIndex;
        setRankData(itemIndex);
    }
    private void setRankData(int index)
    {
        // An index past the end returns early and keeps the old text.
        if (index >= m_Data.Count)
        {
            return;
        }

        DownlineCommInfo data = null;
        if (index < m_Data.Count)
        {
            data = this.m_Data[index];
        }

        if (data == null)
        {
            return;
        }
        Name.text = User.NickNameFormat(data.getName(), "#c00000", (int)Math.Round(Name.fontSize * 0.75f, 0));
        Lv.text = data.getLevel().ToString();
        Rate.text = data.getTotalComm().ToString();

    }
}
