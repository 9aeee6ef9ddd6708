/*
 * Keeps the list of items chosen for sending, limited to five entries, and mirrors it as views in
 * the slot transforms. Adding an item either raises the count of a stackable entry with the same
 * serial number or, if there is room, appends a new entry with count 1 and puts an ItemEntry view
 * in the first empty slot. Removing lowers the count; at zero the entry and its view are dropped,
 * and later views shift one slot left. Clicking a slot's view removes one unit and passes the item
 * to the backpack group, so both lists change together.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class SGSelectItemGroup : MonoBehaviour
{
    [SerializeField]
    private SGItemBoxGroup m_ItemBoxGroup;

    [SerializeField]
    private RectTransform[] m_ItemPos;

    [SerializeField]
    private GameObject[] m_ItemDelete;

    const string m_sItemEntry = "ItemEntry";

    /// <summary>
    /// Selected entries; slot views hold these same objects and are matched to them by serial
    /// number.
    /// </summary>
    public List<SSimpleItem> DicSelectItem = new List<SSimpleItem>();

    // Use this for initialization
    void Awake()
    {
    }

    // Update is called once per frame
    void Update()
    {
    }

    public void RemoveAllItem()
    {
        foreach (RectTransform item in m_ItemPos)
        {
            // Destroys the slot views only; DicSelectItem keeps its entries.
            CommonFunc.DestoryAllChild(item.transform);
        }
    }

    public void AddAItemToSelectList(SSimpleItem itemData)
    {
        bool bHaveInSide = false;

        // An item missing from the item table is logged and ignored.
        ItemData staticItem = ItemBoxController.Instance.GetItem(itemData.getItemId());
        if (staticItem == null)
        {
            Debuger.LogError("道具ID:" + itemData.getItemId() + "讀取道具數據表失敗！");
            return;
        }
        // Only stackable items merge: choosing the same serial again adds 1 to that entry. A
        // non-stackable item always needs a new entry, even if the serial matches.
        if (staticItem.stackable == (int)ItemStackable.CAN_STACK)
        {
            foreach (SSimpleItem itemObject in DicSelectItem)
            {
                if (itemObject.getSn() == itemData.getSn())
                {
                    itemObject.setCount(itemObject.getCount() + 1);

                    UpdateSelectItem(itemObject);

                    bHaveInSide = true;
                    break;
                }
            }
        }

        // A new entry needs room under the five-entry limit; a sixth distinct pick shows a message
        // box instead.
        if ((bHaveInSide == false) && DicSelectItem.Count < 5)
        {
            SSimpleItem newItem = new SSimpleItem(itemData);
            // Starts at 1 whatever count itemData carried.
            newItem.setCount(1);
            DicSelectItem.Add(newItem);

            CreateItem(newItem);

            UpdateSelectItem(newItem);
        }
        else if ((bHaveInSide == false) && DicSelectItem.Count >= 5)
        {
            MessageBoxUI ui = UIManager.instance.GetUI<MessageBoxUI>();
            ui.ShowSystemWindow(StringTable_AMFConfig.instance.GetString(51041), MessageBoxType.BOX_OK,
                null, null, null, null, false, null, true, 7f, EnableBlackmaskAndCancelClick: true);
        }

        UpdateUI();

    }

    public void SubAItemFromSelectList(SSimpleItem itemData)
    {
        SSimpleItem removeItem = null;

        // The table lookup runs for every entry before the serial check; an entry with no table
        // row is logged and skipped.
        foreach (SSimpleItem itemObject in DicSelectItem)
        {
            ItemData staticItem = ItemBoxController.Instance.GetItem(itemObject.getItemId());
            if (staticItem == null)
            {
                Debuger.LogError("道具ID:" + itemObject.getItemId() + "讀取道具數據表失敗！");
                continue;
            }
            if (itemObject.getSn() == itemData.getSn())
            {
                // Every matching entry loses one unit. At zero it is removed after the loop
                // instead of redrawn.
                if (staticItem.stackable == (int)ItemStackable.CAN_STACK ||
                    (staticItem.stackable != (int)ItemStackable.CAN_STACK && itemObject.getSn() == itemData.getSn()))
                {
                    itemObject.setCount(itemObject.getCount() - 1);

                    if (itemObject.getCount() == 0)
                    {
                        removeItem = itemObject;
                        break;
                    }

                    UpdateSelectItem(itemObject);
                }
            }
        }

        // The slot view holds this same object, so its count already reads 0, and DeleteItem finds
        // the view by that count before the entry leaves the list.
        if (removeItem != null)
        {
            DeleteItem(removeItem);
            DicSelectItem.Remove(removeItem);
        }

        UpdateUI();

    }

    void UpdateUI()
    {

    }

    void CreateItem(SSimpleItem itemData)
    {
        // CRYSTAL stays in the list but gets no slot view, so UpdateSelectItem and DeleteItem find
        // nothing for it.
        if (itemData.getItemId() == "CRYSTAL")
            return;
        RectTransform ItemPos = null;
        // Uses the first empty slot. DeleteItem shifts views left, which keeps the occupied slots
        // at the front.
        foreach (RectTransform item in m_ItemPos)
        {
            if (item.childCount == 0)
            {
                ItemPos = item;
                break;
            }
        }
        GameObject newFriendEntry = Instantiate(ResourceCenter.instance.getResource(m_sItemEntry, ".prefab", "Prefabs/UI/")) as GameObject;
        newFriendEntry.name = m_sItemEntry;
        newFriendEntry.GetComponent<RectTransform>().SetParent(ItemPos.transform, false);
        // Scaled to 0.75 and lowered by 15 in its slot; views moved by DeleteItem are placed at
        // -10 instead.
        newFriendEntry.GetComponent<RectTransform>().localScale = new Vector3(0.75f, 0.75f);
        newFriendEntry.GetComponent<RectTransform>().localPosition = new Vector3(0, -15, 0);
        newFriendEntry.GetComponent<ItemBoxEntry>().m_SimpleItemData = itemData;
        newFriendEntry.GetComponent<ItemBoxEntry>().SetEntryInfo(false);
        newFriendEntry.GetComponent<ItemBoxEntry>().SetDisable(true);
        Destroy(newFriendEntry.GetComponent<ScrollRectDragChild>());

        // Btn CallBack
        newFriendEntry.GetComponent<Button>().onClick.RemoveAllListeners();
        // One click removes one unit from the selection and hands the same item data back to the
        // backpack group.
        newFriendEntry.GetComponent<Button>().onClick.AddListener(()=> {
            SubAItemFromSelectList(itemData);
            m_ItemBoxGroup.AddAItemToBackpack(itemData);
            /*  if SelectItemList Click Sound */
            AudioManager.instance.EffectSound_Play(EffectSound.UI_Choose);
        });
    }

    void DeleteItem(SSimpleItem itemData)
    {
        RectTransform ItemPos = null;
        foreach (RectTransform item in m_ItemPos)
        {
            if (item.childCount != 0)
            {
                ItemBoxEntry entry = item.GetComponentInChildren<ItemBoxEntry>();
                SSimpleItem target = entry.m_SimpleItemData;
                // Matches by item ID and a zero count, not by serial, so the first slot whose
                // entry has reached zero is chosen.
                if (target.getItemId() == itemData.getItemId() && target.getCount() == 0)
                {
                    ItemPos = item;
                    break;
                }
            }
        }

        if (ItemPos != null)
        {
            CommonFunc.DestoryAllChild(ItemPos.transform);

            // Sibling index minus one is used as this slot's index in m_ItemPos. This holds only
            // when each slot sits one sibling position after its array index.
            int tempindex = ItemPos.GetSiblingIndex() - 1;
            // Each later view moves one slot left: deleting slot 1 of slots 0 to 4 moves the views
            // in 2, 3 and 4 to 1, 2 and 3. The bound 4 assumes five slots.
            for (int i = tempindex; i < 4; i++)
            {
                if (m_ItemPos[i + 1].childCount != 0)
                {
                    Transform child = m_ItemPos[i + 1].GetChild(0);
                    child.SetParent(m_ItemPos[i]);
                    child.localPosition = new Vector3(0, -10, 0);
                }
            }
        }
    }

    void UpdateSelectItem(SSimpleItem itemData)
    {
        ItemData staticItem = ItemBoxController.Instance.GetItem(itemData.getItemId());
        if (staticItem == null)
        {
            Debuger.LogError("道具ID:" + itemData.getItemId() + "讀取道具數據表失敗！");
            return;
        }
        foreach (RectTransform item in m_ItemPos)
        {
            if (item.childCount != 0)
            {
                ItemBoxEntry entry = item.GetComponentInChildren<ItemBoxEntry>();
                if (entry.m_SimpleItemData.getSn() == itemData.getSn())
                {
                    if (staticItem.stackable == (int)ItemStackable.CAN_STACK ||
                        (staticItem.stackable != (int)ItemStackable.CAN_STACK && entry.m_SimpleItemData.getSn() == itemData.getSn()))
                    {
                        // Shows the entry's own current count and clears the lock background.
                        entry.SetCount(entry.m_SimpleItemData.getCount());
                        entry.SetLockBG(false);
                        break;
                    }
                }
            }
        }
    }
}
