/*
 * Shows a summary of items turned into coins. It writes a header with the total coin value, then
 * one line per group of class-5 items, grouped by their first dynamic value. Lines are added one
 * at a time, printSpeed seconds apart, through a chain of InvokeAction calls. Closing, disabling
 * or finishing the print clears ItemBoxUI.isChangeGoldCard and refreshes the player's items.
 * Enable and disable add and remove the Esc handler.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Itembox_GetAllCoinWindow : MonoBehaviour
{
    public Text m_Content;
    public Scrollbar m_Scrollbar;

    /// <summary>
    /// The key is the first dynamic value as an integer string. Each value is a copy whose count
    /// counts the items in its group.
    /// </summary>
    private Dictionary<string, SSimpleItem> ItemsDic = new Dictionary<string, SSimpleItem>();
    private List<string> InfoList = new List<string>();

    private int printNum;

    public float printSpeed = 0.3f;

    private void OnEnable()
    {
        HotKeyManager.Escmanger.Add(CloseWindow);
    }

    private void OnDisable()
    {
        UIManager.instance.GetUI<ItemBoxUI>(true).isChangeGoldCard = false;
        UIManager.instance.GetUI<ItemBoxUI>(true).updatePlayerItem();
        HotKeyManager.Escmanger.Remove(CloseWindow);
        InfoList.Clear();
        ItemsDic.Clear();
        m_Content.text = string.Empty;

    }

    /// <summary>
    /// 關閉視窗
    /// </summary>
    public void CloseWindow()
    {
        UIManager.instance.GetUI<ItemBoxUI>(true).isChangeGoldCard = false;
        UIManager.instance.GetUI<ItemBoxUI>(true).updatePlayerItem();
        GameObject.Destroy(this.gameObject);
    }

    /// <summary>
    /// 設置顯示物品資訊
    /// </summary>
    public void setContent(List<SSimpleItem> list, long coinValue)
    {
        InfoList.Clear();
        ItemsDic.Clear();

        SSimpleItem item;

        // N0 adds culture group separators, for example 1234567 becomes "1,234,567" under en-US.
        string real_coinValue = string.Format("<color=#00DEFFFF> {0} </color>", coinValue.ToString("N0"));

        var msg = StringTable_AMFConfig.instance.GetString(6010802);
        m_Content.text = string.Format(msg, real_coinValue) + "\n";


        for (int i = 0; i < list.Count; i++)
        {
            item = list[i];

            ItemData itemData = ItemBoxController.Instance.GetItem(item.getItemId());
            if (itemData == null || itemData.classId != 5)
                continue;
            // Two items with first dynamic value 500 share key "500" and end as one entry with
            // count 2.
            string key = Convert.ToInt32(item.getDynamicValues()[0]).ToString();
            if (ItemsDic.ContainsKey(key))
            {
                var num = ItemsDic[key].getCount() + 1;
                ItemsDic[key].setCount(num);
                continue;
            }

            // A copy is stored so that counting does not change the items in the caller's list.
            var temp = getNewSSimpleitem(item);
            ItemsDic.Add(key, temp);
        }

        foreach (var pair in ItemsDic)
        {
            var itemID = pair.Value.getItemId();
            string name = string.Empty;

            var itemData = ItemBoxController.Instance.GetItem(itemID);
            if (itemData == null || itemData.classId != 5)
                continue;

            name = itemData.getItemName();
            // The item name acts as a format string, and the grouped value, formatted with N0,
            // fills its {0}.
            name = string.Format(name, Convert.ToInt32(pair.Value.getDynamicValues()[0]).ToString("N0"));
            name = "<color=#FFEE59FF>" + name + "</color>";
            string temp = string.Format("{0} X {1}", name, pair.Value.getCount());
            InfoList.Add(temp);
        }

        printNum = 0;
        printInfo();
    }

    private void printInfo()
    {
        // With no lines, the chain stops here at once and only the header is shown.
        if (printNum >= InfoList.Count)
        {
            UIManager.instance.GetUI<ItemBoxUI>(true).isChangeGoldCard = false;
            UIManager.instance.GetUI<ItemBoxUI>(true).updatePlayerItem();

            m_Scrollbar.value = 1;
            GC.Collect();
            return;
        }

        m_Content.text += InfoList[printNum] + "\n";
        // Keeps the newest line in view while printing; the end step sets the value to 1.
        m_Scrollbar.value = 0;
        printNum++;
        InvokeAction.InvokeCoroutine(this, () => { printInfo(); }, printSpeed);
    }

    private SSimpleItem getNewSSimpleitem(SSimpleItem item)
    {
        var newitem = new SSimpleItem();

        newitem.setCount(1);
        newitem.setDynamicValues(item.getDynamicValues());
        newitem.setExpireTime(item.getExpireTime());
        newitem.setItemId(item.getItemId());
        newitem.setRefineEndTime(item.getRefineEndTime());
        newitem.setRefineLevel(item.getRefineLevel());
        newitem.setSn(item.getSn());

        return newitem;
    }
}
