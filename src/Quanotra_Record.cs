/*
 * Drives a two-tab record window: a hall tab listing named players' draw results, which arrive by
 * broadcast or through setHallContent, and a personal tab listing the local draws passed to
 * setPlayerContent. Each list is turned into colored rich-text lines that are joined into one Text
 * inside a ScrollRect. Only the visible tab's Text is rebuilt, so SetFocus, which switches tabs,
 * is also how a hidden tab's text gets refreshed. Enabling subscribes to the broadcast and opens
 * the hall tab; disabling unsubscribes and discards every collected record.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
/// <summary>
/// 
/// 幸福摩天轮 紀錄視窗
/// 
/// </summary>
public class Quanotra_Record : MonoBehaviour
{
    public QuanotraController main_Controller;
    public Text HallRecordText;
    public Text PersionRecordText;
    public ScrollRect HallRecord_ScrollRect;
    public ScrollRect PersionRecord_ScrollRect;
    [SerializeField]
    private QuanotraTab HallTag;
    [SerializeField]
    private QuanotraTab PresonalTag;
    /// <summary>
    /// Raw hall records, capped at the newest 100; when it is empty, the first non-empty list given
    /// to setHallContent is kept by reference, so later appends and trims act on that same list
    /// object.
    /// </summary>
    private List<MarqueeTextContainer> HallRecordList = new List<MarqueeTextContainer>();
    /// <summary>
    /// Formatted personal lines, newest last, capped at 200.
    /// </summary>
    private List<string> PersionRecordList = new List<string>();
    /// <summary>
    /// Formatted hall lines, rebuilt from HallRecordList on each setHallContent call.
    /// </summary>
    private List<string> HallRecordList_string = new List<string>();

    private void OnEnable()
    {
        MessageHandler.instance.AddBoradcastListener(MessageTypeID.S_QUANOTRA_BROADCAST_HALL_RECORD, Receive_S_QUANOTRA_BROADCAST_HALL_RECORD);
        SetFocus(true);
        // Repositions both contents a second time 0.01 s after enabling, on top of the setDown
        // done inside SetFocus.
        InvokeAction.InvokeCoroutine(this, () =>
        {
            setDown();
        }, 0.01f);
    }

    private void OnDisable()
    {
        // Unsubscribing here pairs with the subscription in OnEnable, so broadcasts are only
        // handled while the window is enabled.
        MessageHandler.instance.RemoveBoradcastListener(MessageTypeID.S_QUANOTRA_BROADCAST_HALL_RECORD);
        PersionRecordList.Clear();
        HallRecordList.Clear();
        HallRecordList_string.Clear();
        this.HallRecord_ScrollRect.gameObject.SetActive(false);
        this.PersionRecord_ScrollRect.gameObject.SetActive(false);
        HallRecordText.text = string.Empty;
        PersionRecordText.text = string.Empty;
        // Both ScrollRects are hidden, so the next OnEnable's SetFocus(true) decides which tab
        // shows again.
        setDown();
    }

    public void setPlayerContent(List<QuanotraDrawResult> m_drawItems)
    {
        // Lines are appended to the personal list, so earlier draws stay until the 200 cap or
        // OnDisable removes them.
        if (m_drawItems.Count == 0) return;
        SSimpleItem m_item = null;
        for (int i = 0; i < m_drawItems.Count; i++)
        {
            //ThanksForPlaying
            if (m_drawItems[i].getItem() == null)
            {
                // A draw with no item gets a placeholder with id "Thank" and count 1, so it still
                // produces a line, named by string 6010017.
                SSimpleItem m_empty = new SSimpleItem();
                m_empty.setCount(1);
                m_empty.setItemId("Thank");
                m_empty.setSn("Thank");
                m_item = m_empty;
            }
            else
            {
                m_item = m_drawItems[i].getItem();
            }
            string itemid = m_item.getItemId();
            string str = string.Empty;
            ItemData itemData = null;
            if (itemid != "Thank")
            {
                itemData = ItemBoxController.Instance.GetItem(itemid);
                if (itemData != null && itemData.classId == 6)
                {
                    str = string.Format(StringTable_AMFConfig.instance.GetString(6010012), m_item.getRefineLevel(), str);//+{0} {1}
                }
                if (itemData != null && itemData.classId == 5)
                {
                    // For classId 5 the item name is itself a format string; the first dynamic
                    // value is filled in as a whole number with thousands separators, e.g. 1234567
                    // becomes "1,234,567".
                    str = string.Format(itemData.getItemName(), Convert.ToInt32(m_item.getDynamicValues()[0]).ToString("N0"));
                    str = "<color=#FFEE59FF>" + str + "</color>";
                }
                else if (itemData != null && itemData.classId == 6)
                {
                    // For classId 6 the text is string 6010012 filled with the refine level and
                    // item name, shown in purple.
                    str = string.Format(StringTable_AMFConfig.instance.GetString(6010012), m_item.getRefineLevel(), itemData.getItemName());
                    str = "<color=#BD66C6>" + str + "</color>";                    
                }
                else if (itemData != null && itemid != "Thank")
                {                    
                    str = "<color=#277Fe7>" + itemData.getItemName() + "</color>";
                }
             }
            else
            {
                str = StringTable_AMFConfig.instance.GetString(6010017);
            }
            // If no ItemData is found for a real item id, str is still empty here and the line is
            // built with an empty name.
            string string_Format = string.Format(StringTable_AMFConfig.instance.GetString(6010007), str, m_item.getCount());//"恭喜你抽到{0} x {1}個";
            PersionRecordList.Add(string_Format);
        }
        UpDatePersonalScore();
    }

    private void UpDatePersonalScore(bool isSetDown = false)
    {
        if (PersionRecordList.Count == 0)
        {
            return;
        }
        // Trims the oldest lines from the front, e.g. 230 lines lose the first 30.
        if (PersionRecordList.Count > 200)
        {
            int deleteNum = PersionRecordList.Count - 200;
            PersionRecordList.RemoveRange(0, deleteNum);
        }
        // While the personal tab is hidden the list is still kept and trimmed; its Text is only
        // rebuilt when SetFocus(false) shows the tab.
        if (!PersionRecord_ScrollRect.gameObject.activeSelf)
        {
            return;
        }
        PersionRecordText.text = string.Empty;
        PersionRecordText.text = string.Join("\n", PersionRecordList.ToArray());
        if (isSetDown)
        {
            PersionRecord_ScrollRect.content.SetPositionY(PersionRecord_ScrollRect.content.sizeDelta.y * 0.02f);
        }
        else
        {
            // Auto-repositions only when the scrollbar value is at most 10 / line count or there
            // are 20 lines or fewer; with 100 lines the threshold is 0.1.
            float _MagicNumber = 10f;
            float _List_count = (float)(PersionRecordList.Count);
            float _Magic = _MagicNumber / _List_count;
            if (PersionRecord_ScrollRect.verticalScrollbar.value <= _Magic || PersionRecordList.Count <= 20)
            {
                PersionRecord_ScrollRect.content.SetPositionY(PersionRecord_ScrollRect.content.sizeDelta.y * 0.02f);
            }
        }
    }

    public void setHallContent(List<MarqueeTextContainer> list, bool isSetDown = false)
    {
        if (list == null || list.Count == 0)
        {
            return;
        }
        // An empty current list is replaced outright rather than appended to.
        if (HallRecordList == null || HallRecordList.Count == 0)
        {
            HallRecordList = list;
        }
        else
        {
            HallRecordList.AddRange(list);
        }
        // Keeps the newest 100 records; e.g. 130 records drop the first 30.
        if (HallRecordList.Count > 100)
        {
            int deleteNum = HallRecordList.Count - 100;
            HallRecordList.RemoveRange(0, deleteNum);
        }
        // All lines are regenerated from the records each time, so the string list always matches
        // the trimmed record list minus records whose item has no ItemData.
        HallRecordList_string.Clear();
        for (int i = 0; i < HallRecordList.Count; i++)
        {
            string _name = HallRecordList[i].getName();
            string _displayName = User.NickNameDefaultFormat(_name, 15);
            SSimpleItem _item = HallRecordList[i].getItem();
            //跑馬顯示
            ItemData itemData = null;
            string _tempString = string.Empty;
            itemData = ItemBoxController.Instance.GetItem(_item.getItemId());
            if (itemData == null) continue;
            string printResult = string.Empty;
            // A record without ItemData is skipped, and each record is
            // expected to carry an item.
            if (itemData.classId == 5)
            {
                _tempString = string.Format(itemData.getItemName(), Convert.ToInt32(_item.getDynamicValues()[0]).ToString("N0"));
                printResult = "<color=#FFEE59FF>" + _tempString + "</color>";
            }
            else if (itemData.classId == 6)
            {
                _tempString = string.Format(StringTable_AMFConfig.instance.GetString(6010012), _item.getRefineLevel(), itemData.getItemName());
                printResult = "<color=#BD66C6>" + _tempString + "</color>";
            }
            else
            {
                printResult = "<color=#277Fe7>" + itemData.getItemName() + "</color>";
            }
            // Each line is string 6010011 filled with the shortened name, the colored item text
            // and the count.
            string string_Format = string.Format(StringTable_AMFConfig.instance.GetString(6010011), _displayName, printResult, _item.getCount());//"恭喜 {0} 從幸福摩天輪抽中{1} * {2}";
            HallRecordList_string.Add(string_Format);
        }
        UpDateHallScore(isSetDown);
    }

    private void UpDateHallScore(bool isSetDown = false)
    {
        if (HallRecordList_string == null || HallRecordList_string.Count == 0)
        {
            return;
        }
        // Like the personal tab, a hidden hall tab keeps its lines and is redrawn by
        // SetFocus(true).
        if (!HallRecord_ScrollRect.gameObject.activeSelf)
        {
            return;
        }
        HallRecordText.text = string.Empty;
        HallRecordText.text = string.Join("\n", HallRecordList_string.ToArray());
        if (isSetDown)
        {
            HallRecord_ScrollRect.content.SetPositionY(HallRecord_ScrollRect.content.sizeDelta.y * 0.02f);
        }
        else
        {
            // Same rule as the personal tab with different limits: threshold 5 / line count or at
            // most 15 lines; with 50 lines the threshold is 0.1.
            float _MagicNumber = 5f;
            float _List_count = (float)(HallRecordList_string.Count);
            float _Magic = _MagicNumber / _List_count;
            if (HallRecord_ScrollRect.verticalScrollbar.value <= _Magic || HallRecordList_string.Count <= 15)
            {
                HallRecord_ScrollRect.content.SetPositionY(HallRecord_ScrollRect.content.sizeDelta.y * 0.02f);
            }
        }      
    }

    #region ScrollBar
    public void HallRecordClick()
    {
        SetFocus(true);
    }

    public void PersonalRecordClick()
    {
        SetFocus(false);
    }

    /// <summary>
    /// Shared by the tab buttons and OnEnable; the focused tab's button is made non-interactable
    /// and its focus image shown, and the newly visible list is rebuilt with isSetDown true so it
    /// always repositions.
    /// </summary>
    private void SetFocus(bool isHall)
    {
        setDown();
        if (isHall)
        {
            HallTag.Btn.interactable = false;
            HallTag.image_Focuse.gameObject.SetActive(true);
            HallTag.image_UnFocuse.gameObject.SetActive(false);
            PresonalTag.Btn.interactable = true;
            PresonalTag.image_Focuse.gameObject.SetActive(false);
            PresonalTag.image_UnFocuse.gameObject.SetActive(true);

            HallRecord_ScrollRect.gameObject.SetActive(true);
            PersionRecord_ScrollRect.gameObject.SetActive(false);
            UpDateHallScore(true);
        }
        else
        {
            HallTag.Btn.interactable = true;
            HallTag.image_Focuse.gameObject.SetActive(false);
            HallTag.image_UnFocuse.gameObject.SetActive(true);
            PresonalTag.Btn.interactable = false;
            PresonalTag.image_Focuse.gameObject.SetActive(true);
            PresonalTag.image_UnFocuse.gameObject.SetActive(false);
            HallRecord_ScrollRect.gameObject.SetActive(false);
            PersionRecord_ScrollRect.gameObject.SetActive(true);
            UpDatePersonalScore(true);
        }

    }

    /// <summary>
    /// Serializable so each tab's images and button can be assigned in the inspector.
    /// </summary>
    [System.Serializable]
    public struct QuanotraTab
    {
        public Image image_Focuse;
        public Image image_UnFocuse;
        public Button Btn;
    }
    #endregion
    #region Messages
    /// <summary>
    /// Broadcast payloads of any other type are ignored.
    /// </summary>
    private void Receive_S_QUANOTRA_BROADCAST_HALL_RECORD(object obj)
    {
        SQuanotraBroadCastHallRecord response = obj as SQuanotraBroadCastHallRecord;
        if (response == null) return;
        if (!MessageErrorCodeManager.instance.CheckReturnSucess(response.getErrorCode().ToString(), MessageBoxPos.Msg)) return;
        // Passing false means the view repositions only when the scroll rule in UpDateHallScore
        // allows it.
        setHallContent(response.getRecords(),false);
    }
    #endregion


    /// <summary>
    /// Moves both contents to 2% of their own height, the same position the update methods use.
    /// </summary>
    private void setDown()
    {
        HallRecord_ScrollRect.content.SetPositionY(HallRecord_ScrollRect.content.sizeDelta.y * 0.02f);
        PersionRecord_ScrollRect.content.SetPositionY(PersionRecord_ScrollRect.content.sizeDelta.y * 0.02f);
    }

}
