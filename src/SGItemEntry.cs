/*
 * One pooled cell in the looping item scroll. InputData receives the shared item list and the
 * click handler from the owner's m_args. ScrollCellIndex, given a list position, names the cell,
 * fills its ItemBoxEntry from that entry and rewires its button.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class SGItemEntry : MonoBehaviour, LoopScrollRectItem
{
    private int m_iItemIndex = 0;
    public int itemIndex
    {
        get { return m_iItemIndex; }
        set { m_iItemIndex = value; }
    }

    private void ScrollCellIndex(int index)
    {
        itemIndex = index;
        // For example, index 3 names the cell "Item 3".
        string m_sName = "Item " + index.ToString();
        gameObject.name = m_sName;
        SetItemData(index);
        SetSGItemEntry();
    }

    private const string m_sItemEntry = "ItemEntry";
    [SerializeField]
    private Button objItem;
    [SerializeField]
    private ItemBoxEntry m_ItemBoxEntry;

    List<SSimpleItem> m_lItemList;
    ScrollRect m_ScrollRect;

    EventTriggerListener.VoidDelegate ClickItemToSend;

    /// <summary>
    /// Expects the item list at slot 0 and the click handler at slot 1, in that order.
    /// </summary>
    public void InputData(object[] args)
    {
        m_lItemList = args[0] as List<SSimpleItem>;
        ClickItemToSend = args[1] as EventTriggerListener.VoidDelegate;
    }

    public void UpdateItemList(List<SSimpleItem> itemList)
    {
        m_lItemList = itemList;
    }

    public void SetSGItemEntry()
    {
        // Cleared first so a reused cell keeps exactly one click handler.
        objItem.onClick.RemoveAllListeners();
        objItem.onClick.AddListener(() => {
            ClickItemToSend(objItem.gameObject);
            AudioManager.instance.EffectSound_Play(EffectSound.UI_Choose);
        });
    }

    private void SetItemData(int index)
    {
        // The index must be within the list.
        SSimpleItem itemData = m_lItemList[index];
        ItemData iData = ItemBoxController.Instance.GetItem(itemData.getItemId());

        m_ItemBoxEntry.m_SimpleItemData = itemData;
        if (iData != null)
        {
            m_ItemBoxEntry.SetEntryInfo(false);
            // Items with no useGame are always shown disabled; the others are disabled only when
            // their refine level is not 0.
            if (string.IsNullOrEmpty(iData.useGame))//物品轉移才需檢查要強化等級，物品轉移是最後一屆
            {
                m_ItemBoxEntry.SetDisable(true);
            }
            else
            {   //需強化的物品且轉移強化等級需停用
                m_ItemBoxEntry.SetDisable(itemData.getRefineLevel() == 0 ? false : true);
            }
        }
        else
        {
            // An item missing from the table is shown as empty.
            m_ItemBoxEntry.GetComponent<ItemBoxEntry>().SetNull();
        }
    }

}
