/*
 * Scroll-list cell that shows one hall record: a player's name, a won item and its count, built
 * from a shared list of MarqueeTextContainer. InputData supplies the list and ScrollCellIndex the
 * cell's position. Both destroy the cell on a negative index, hide it past the end of the list,
 * and otherwise call setData.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public class Quanotra_HallRecordItem : MonoBehaviour, LoopScrollRectItem
{
    public Text Detail;

    private List<MarqueeTextContainer> m_DataList;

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

        this.name = "HallRecordItem" + itemIndex;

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
        // Every cell gets the whole list and picks its own entry by itemIndex.
        m_DataList = args[0] as List<MarqueeTextContainer>;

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
        if (m_DataList.Count == 0 || index >= m_DataList.Count)
            return;

        string userName = m_DataList[index].getName();
        // Names pass through NickNameDefaultFormat with a limit of 15.
        string temp = User.NickNameDefaultFormat(userName, 15);
        SSimpleItem item = m_DataList[index].getItem();
        ItemData itemData = null;
        string specialTxt = string.Empty;
        itemData = ItemBoxController.Instance.GetItem(item.getItemId());
        // An unknown item ID leaves the cell's previous text in place.
        if (itemData == null)
            return;

        string showDetail = string.Empty;

        // For classId 5 the item name is itself a format string filled with the first dynamic
        // value, e.g. 5000 shown as "5,000". ClassId 6 adds the refine level, and each class gets
        // its own colour.
        if (itemData.classId == 5)
        {
            specialTxt = string.Format(itemData.getItemName(), System.Convert.ToInt32(item.getDynamicValues()[0]).ToString("N0"));
            showDetail = "<color=#FFEE59FF>" + specialTxt + "</color>";
        }
        else if (itemData.classId == 6)
        {
            specialTxt = string.Format(StringTable_AMFConfig.instance.GetString(6010012), item.getRefineLevel(), itemData.getItemName());
            showDetail = "<color=#BD66C6>" + specialTxt + "</color>";
        }
        else
        {
            showDetail = "<color=#277Fe7>" + itemData.getItemName() + "</color>";
        }

        Detail.text = string.Format(StringTable_AMFConfig.instance.GetString(6010011), temp, showDetail, item.getCount());
    }

    private void OnDestroy()
    {
        m_DataList = null;
    }
}
