/*
 * Keeps the list of backpack items that can be given away and shows it in a pooled looping scroll.
 * Clicking an item moves one unit of it into SGSelectItemGroup, and AddAItemToBackpack returns
 * units to this list. UpdateItem rebuilds the list from the user's items, sorts it, and sets up
 * the scroll the first time. Later changes go through ReloadAllItemData, which hands the same list
 * and click handler to the cells.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class SGItemBoxGroup : MonoBehaviour
{
    [SerializeField]
    private SGSelectItemGroup m_SelectItemGroup;

    [SerializeField]
    private LoopVerticalScrollRect m_ItemGridScroll_Loop;

    //物品框列表中顯示的物品List
    public List<SSimpleItem> DicItemInBackpack = new List<SSimpleItem>();

    private void Awake()
    {
    }

    private void Update()
    {
    }

    public void UpdateItem()
    {
        DicItemInBackpack.Clear();
        foreach (SSimpleItem item in User.instance.userData.SortItemDic.Values)
        {
            //遍歷玩家物品
            //添加可贈送物品
            //剔除水晶
            //剔除空道具
            SSimpleItem tempitem = new SSimpleItem(item);
            // Skips empty and CRYSTAL entries, then keeps items that have no useGame or have a
            // nonzero refine level, are not class 5, and have canTrade equal to 1.
            if (tempitem.getItemId() != "Nothing"
             && tempitem.getItemId() != "CRYSTAL")
            {
                // Every remaining item id must resolve to an ItemData, because its fields are read
                // without a null check.
                ItemData itemData = ItemBoxController.Instance.GetItem(item.getItemId());

                if (string.IsNullOrEmpty(itemData.useGame) || tempitem.getRefineLevel() != 0)
                {
                    if (itemData.classId != 5 && itemData.canTrade == 1)
                    {
                        DicItemInBackpack.Add(tempitem);
                    }
                }
            }
        }

        //排序好
        //按classID排列
        //再按ItemID排序
        //再按refineLV
        //再按兌換時間排序
        //再按過期日
        DicItemInBackpack.Sort(delegate (SSimpleItem x, SSimpleItem y)
        {
            if (ItemBoxController.Instance.GetItem(x.getItemId()).classId.CompareTo(ItemBoxController.Instance.GetItem(y.getItemId()).classId) != 0)
            {
                return ItemBoxController.Instance.GetItem(x.getItemId()).classId.CompareTo(ItemBoxController.Instance.GetItem(y.getItemId()).classId);
            }
            else
            {
                if (-x.getItemId().CompareTo(y.getItemId()) != 0)
                {
                    return -x.getItemId().CompareTo(y.getItemId());
                }
                else
                {
                    if (-x.getRefineLevel().CompareTo(y.getRefineLevel()) != 0)
                    {
                        return -x.getRefineLevel().CompareTo(y.getRefineLevel());
                    }
                    else
                    {
                        if (-x.getRefineEndTime().CompareTo(y.getRefineEndTime()) != 0)
                        {
                            return -x.getRefineEndTime().CompareTo(y.getRefineEndTime());
                        }
                        else
                        {
                            if (-x.getExpireTime().CompareTo(y.getExpireTime()) != 0)
                            {
                                return -x.getExpireTime().CompareTo(y.getExpireTime());
                            }
                        }
                    }
                }
            }

            return 0;
        });
        
        #region scroll rect with pool 
        // The first call builds the pool; later calls refresh the existing cells.
        if (IsinitScroll) { m_ItemGridScroll_Loop.RefreshCells(); }
        else { InitScroll(); IsinitScroll = true; }
        #endregion
    }

    /// <summary>
    /// Set once InitScroll has run through UpdateItem.
    /// </summary>
    bool IsinitScroll;

    public void InitScroll()
    {
        #region scroll rect with pool 
        GameObject resObj = (ResourceCenter.instance.getResource("SGItemEntry") as GameObject);
        // Existing cells are cleared before the prefab name and arguments change.
        m_ItemGridScroll_Loop.ClearCells();
        m_ItemGridScroll_Loop.prefabName = resObj.name;
        EventTriggerListener.VoidDelegate f = ClickItemToSend;
        // Each cell's InputData reads slot 0 as the item list and slot 1 as the click handler, so
        // the order matters.
        m_ItemGridScroll_Loop.m_args = new System.Object[] { DicItemInBackpack, f };
        m_ItemGridScroll_Loop.ClearCells();
        m_ItemGridScroll_Loop.totalCount = DicItemInBackpack.Count;
        m_ItemGridScroll_Loop.RefillCells();
        #endregion
    }

    /// <summary>
    /// Moves one unit of the clicked item into the selection, subject to the five-entry limit and
    /// the refine-transfer confirmation.
    /// </summary>
    private void ClickItemToSend(object obj)
    {
        SSimpleItem itemData = (obj as GameObject).GetComponent<ItemBoxEntry>().m_SimpleItemData;
        if (itemData == null)
        {
            Debuger.LogError("ClickItemToSend(): itemData in ItemBoxEntry is empty!!");
            return;
        }

        ItemData  iData = ItemBoxController.Instance.GetItem(itemData.getItemId());
        //物品框添加最大個數檢測
        if (m_SelectItemGroup.DicSelectItem.Count >= 5)
        {
            SSimpleItem validItem = null;
            foreach (var item in m_SelectItemGroup.DicSelectItem)
            {
                if (item.getItemId() == itemData.getItemId() 
                    && iData.stackable == 1)
                {
                    validItem = itemData;
                }
            }
            if (validItem != null)
            {
                SubAItemFromBackpack(itemData);
                m_SelectItemGroup.AddAItemToSelectList(itemData);

            }
            else
            {
                MessageBoxUI msgBox = UIManager.instance.GetUI<MessageBoxUI>(true);
                msgBox.ShowSystemWindow(StringTable_AMFConfig.instance.GetString(51041), MessageBoxType.BOX_OK, null, null, null, null, false);
            }

            return;
        }

        //物品是否有強化轉移時間
        var refineEndTime = itemData.getRefineEndTime();
        // A refine end time still in the future with a level below 5 asks first, and the item
        // moves only on confirm. Otherwise it moves at once.
        if (refineEndTime > User.instance.GameTime && itemData.getRefineLevel() < 5)
        {
            string transferRemoveText = StringTable_AMFConfig.instance.GetString(8000163);
            MessageBoxUI msgBox = UIManager.instance.GetUI<MessageBoxUI>(true);
            msgBox.ShowSystemWindow(transferRemoveText, MessageBoxType.BOX_YES_NO
                , null, (a) =>
                {
                    SubAItemFromBackpack(itemData);
                    m_SelectItemGroup.AddAItemToSelectList(itemData);
                });
        }
        else
        {
            SubAItemFromBackpack(itemData);
            m_SelectItemGroup.AddAItemToSelectList(itemData);
        }
    }


    public void AddAItemToBackpack(SSimpleItem itemData)
    {
        // Becomes true when a stackable unit merges into an existing entry.
        bool flag = false;

        ItemData iData = ItemBoxController.Instance.GetItem(itemData.getItemId());
        if (iData == null)
        {
            Debuger.LogError("道具ID:" + itemData.getItemId() + "讀取道具數據表失敗！");
            return;
        }

        // Stackable items merge by serial number; anything else, or a serial not found, is added
        // as a new entry with count 1.
        if (iData.stackable == 1)
        {
            foreach (SSimpleItem item in DicItemInBackpack)
            {
                if (item.getSn() == itemData.getSn())
                {
                    item.setCount(item.getCount() + 1);
                    flag = true;
                    break;
                }
            }
        }
        if (!flag)
        {
            SSimpleItem item = new SSimpleItem(itemData);
            item.setCount(1);

            DicItemInBackpack.Add(item);
        }
        // Rebinds the scroll so the new count and entries show.
        ReloadAllItemData();
    }

    /// <summary>
    /// Lowers the count of the entry with a matching serial by one, and removes it when the count
    /// reaches exactly zero; entries lacking table data are skipped.
    /// </summary>
    public void SubAItemFromBackpack(SSimpleItem itemData)
    {
        SSimpleItem removeItem = null;
        foreach (SSimpleItem item in DicItemInBackpack)
        {
            ItemData iData = ItemBoxController.Instance.GetItem(item.getItemId());
            if (iData == null)
            {
                Debuger.LogError("道具ID:" + item.getItemId() + "讀取道具數據表失敗！");
                continue;
            }
            if (item.getSn() == itemData.getSn())
            {
                if (iData.stackable != 1 && item.getSn() != itemData.getSn())
                {
                    continue;
                }
                item.setCount(item.getCount() - 1);
                if (item.getCount() == 0)
                {
                    removeItem = item;
                    break;
                }
            }
        }

        if (removeItem != null)
        {
            DicItemInBackpack.Remove(removeItem);
        }

        ReloadAllItemData();
    }

    /// <summary>
    /// Hands the cells the current list and handler and refills them with the new total.
    /// </summary>
    public void ReloadAllItemData()
    {
        EventTriggerListener.VoidDelegate f = ClickItemToSend;
        m_ItemGridScroll_Loop.m_args = new System.Object[] { DicItemInBackpack, f };
        m_ItemGridScroll_Loop.totalCount = DicItemInBackpack.Count;
        m_ItemGridScroll_Loop.RefillCells();
    }
}
