/*
 * Shows the results of a batch draw as a list typed out line by line. setContent merges the
 * controller's draw results into grouped totals keyed by item class and turns each group into one
 * colored line. printInfo then appends one line every printSpeed seconds by rescheduling itself.
 * When printing ends, or when the window closes while lines remain, the controller's record update
 * and marquee post are called. OnDisable also clears the buffers and the text, so the next draw
 * starts empty.
 */
using System.Collections.Generic;
using System.Text.RegularExpressions;
using UnityEngine;

public class Quanotra_Speed : MonoBehaviour
{
    public UnityEngine.UI.Text m_Content;

    public QuanotraController main_Controller;

    public UnityEngine.UI.Scrollbar m_Scrollbar;

    /// <summary>
    /// Index of the next line in InfoList to print; it is reset to zero before each print run.
    /// </summary>
    private int printNum;

    /// <summary>
    /// Grouped draw results; the key format depends on the item class, as built in setContent.
    /// </summary>
    private Dictionary<string, SSimpleItem> ItemsDic = new Dictionary<string, SSimpleItem>();

    /// <summary>
    /// Display lines waiting to be printed; printInfo clears it after the last line, and setContent
    /// and OnDisable clear it too.
    /// </summary>
    private List<string> InfoList = new List<string>();

    public float printSpeed = 0.5f;

    void OnEnable()
    {
        HotKeyManager.Escmanger.Add(CloseWindow);
    }

    void OnDisable()
    {
        HotKeyManager.Escmanger.Remove(CloseWindow);
        // Closing mid-print still runs the update and marquee that printInfo would have called
        // after its last line.
        if (InfoList.Count > 0)
        {
            main_Controller.SpeedExchangeUpdateRecord();
            main_Controller.MARQUEEPOST();
        }

        InfoList.Clear();
        ItemsDic.Clear();
        m_Content.text = string.Empty;
    }

    public void CloseWindow(){
        this.gameObject.SetActive(false);
    }

    public void setContent()
    {
        InfoList.Clear();
        ItemsDic.Clear();
        var items = (List<QuanotraDrawResult>)main_Controller.getdrawItems;
        // The header counts raw draw results before grouping, so ten draws that merge into three
        // lines still report 10.
        m_Content.text = string.Format(StringTable_AMFConfig.instance.GetString(6010020), items.Count) + "\n";
        SSimpleItem s_item;
        for (int i = 0; i < items.Count; i++)
        {
            // A draw with no item becomes a placeholder with id "Thank" and count 1, and its line
            // is printed with its own string.
            if (items[i].getItem() == null)
            {
                s_item = new SSimpleItem();
                s_item.setCount(1);
                s_item.setItemId("Thank");
                s_item.setSn("Thank");
            }
            else
            {
                s_item = items[i].getItem();
            }

            ItemData itemdata = ItemBoxController.Instance.GetItem(s_item.getItemId());
            if (itemdata != null && itemdata.classId == 5)
            {
                // Class 5 items are grouped by the integer of their first dynamic value, so two
                // class 5 items each worth 1000 merge into one entry whose count is their summed
                // counts.
                var gradeCoin = System.Convert.ToInt32(s_item.getDynamicValues()[0]).ToString();

                if (ItemsDic.ContainsKey(gradeCoin))
                {
                    int tag = ItemsDic[gradeCoin].getCount() + s_item.getCount();
                    ItemsDic[gradeCoin].setCount(tag);
                    continue;
                }
                SSimpleItem value_item = getNewSSimpleitem(s_item);
                ItemsDic.Add(gradeCoin,value_item);
                continue;
            }

            if (itemdata != null && itemdata.classId == 6)
            {
                // Class 6 items are grouped by id plus refine level; for example, id "A" at level
                // 3 gives the key "A3", so different levels stay on separate lines.
                string id = s_item.getItemId() + s_item.getRefineLevel().ToString();
                if (ItemsDic.ContainsKey(id))
                {
                    int item_tag = ItemsDic[id].getCount() + s_item.getCount();
                    ItemsDic[id].setCount(item_tag);
                    continue;
                }

                SSimpleItem refinelevel = getNewSSimpleitem(s_item);
                ItemsDic.Add(id,refinelevel);
                continue;
            }

            if (itemdata != null && itemdata.classId == 7)
            {
                // Class 7 items are grouped by id plus the item's own count, and each draw adds 1,
                // so the entry counts how many draws gave that same quantity.
                string id = s_item.getItemId() + s_item.getCount();
                if (ItemsDic.ContainsKey(id))
                {
                    int item_tag = ItemsDic[id].getCount() + 1;
                    ItemsDic[id].setCount(item_tag);
                    continue;
                }

                SSimpleItem refinelevel = getNewSSimpleitem(s_item);
                // The copy's count is forced to 1 because the quantity is already part of the key.
                refinelevel.setCount(1);
                ItemsDic.Add(id,refinelevel);
                continue;
            }

            // Any other item, including one with no item data, is grouped by item id with its
            // counts summed.
            if (ItemsDic.ContainsKey(s_item.getItemId()))
            {
                int item_tag = ItemsDic[s_item.getItemId()].getCount() + s_item.getCount();
                ItemsDic[s_item.getItemId()].setCount(item_tag);
            }
            else
            {
                ItemsDic.Add(s_item.getItemId(), getNewSSimpleitem(s_item));
            }
        }

        foreach (var value in ItemsDic)
        {
            string item_id = value.Value.getItemId();
            string item_Name = string.Empty;
            ItemData itemdata = null;
            if (item_id != "Thank")
            {

                itemdata = ItemBoxController.Instance.GetItem(item_id);
                if (itemdata != null && itemdata.classId == 6)
                {
                    item_Name = string.Format(StringTable_AMFConfig.instance.GetString(6010012), value.Value.getRefineLevel(), item_Name);
                }

                if (itemdata != null && itemdata.classId == 5)
                {
                    item_Name = string.Format(itemdata.getItemName(), System.Convert.ToInt32(value.Value.getDynamicValues()[0]).ToString("N0"));
                    item_Name = "<color=#FFEE59FF>" + item_Name + "</color>";
                }
                else if (itemdata != null && itemdata.classId == 6)
                {
                    item_Name = string.Format(StringTable_AMFConfig.instance.GetString(6010012), value.Value.getRefineLevel(), itemdata.getItemName());
                    item_Name = "<color=#BD66C6>" + item_Name + "</color>";
                }
                else if (itemdata != null && itemdata.classId == 7)
                {
                    // Strips every non-digit character from the group key, so the key "box50"
                    // gives "50".
                    string country = Regex.Replace(value.Key, "[^0-9]", string.Empty);
                    item_Name = itemdata.getItemName() + string.Format("({0})", country);
                    item_Name = "<color=#277Fe7>" + item_Name + "</color>";
                }
                else if (itemdata != null && item_id != "Thank")
                {
                    item_Name = "<color=#277Fe7>" + itemdata.getItemName() + "</color>";
                }
            }
            else
            {
                item_Name = StringTable_AMFConfig.instance.GetString(6010017);
            }

            // Each line reads as the name, then " X ", then the group's count.
            string s = string.Format("{0} X {1}", item_Name, value.Value.getCount());
            InfoList.Add(s);
        }
        // Starts the timed print from the first line, below the header that setContent just wrote.
        printNum = 0;
        printInfo();
    }

    private void printInfo()
    {
        // After the last line, the buffers are cleared and the controller calls run 0.5 seconds
        // later.
        if (printNum >= InfoList.Count)
        {
            InfoList.Clear();
            ItemsDic.Clear();
            InvokeAction.InvokeCoroutine((MonoBehaviour)this, () =>
            {
                main_Controller.SpeedExchangeUpdateRecord();
                main_Controller.MARQUEEPOST();
            }, 0.5F);
            System.GC.Collect();
            return;
        }

        // Each call appends one line, sets the scrollbar value to 0 and schedules the next call
        // after printSpeed seconds, so n lines take about n times printSpeed to appear.
        m_Content.text = m_Content.text + InfoList[printNum] + "\n";
        m_Scrollbar.value = 0.0F;
        printNum++;
        InvokeAction.InvokeCoroutine((MonoBehaviour)this, () =>
        {
            printInfo();
        }, printSpeed);
    }

    /// <summary>
    /// Copies each field into a new SSimpleItem, so the setCount calls that add up totals change
    /// the dictionary entry rather than the draw result it came from.
    /// </summary>
    private SSimpleItem getNewSSimpleitem(SSimpleItem item)
    {
        SSimpleItem value_item = new SSimpleItem();
        value_item.setCount(item.getCount());
        value_item.setDynamicValues(item.getDynamicValues());
        value_item.setExpireTime(item.getExpireTime());
        value_item.setItemId(item.getItemId());
        value_item.setRefineEndTime(item.getRefineEndTime());
        value_item.setRefineLevel(item.getRefineLevel());
        value_item.setSn(item.getSn());
        return value_item;
    }

}
