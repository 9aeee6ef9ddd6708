/*
 * Renders one row of a gift trade record list inside an infinite scroll, and holds the record type
 * those rows read. The owning group calls SetRecordEntry on each pooled row to hand it the shared
 * record list, the detail-button callback and the scroll view. The scroll then calls UpdateData
 * with a list index, which fills the state, time, counterpart name and coin text from that
 * TradeRecordData. TradeRecordData copies a NotifyData, turning the sender flag into 1 or 0 and
 * the item dictionary into a signed count; GetNotifyData rebuilds a NotifyData from those fields.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class SGRecordEntry : MonoBehaviour, IInfiniteItem
{
    // ==========    Attribute for View GO    ==========

    [SerializeField]
    private Image Background;

    [SerializeField]
    private Button BtnDetial;

    [SerializeField]
    private Text State;

    [SerializeField]
    private Text Target;

    [SerializeField]
    private Text Time;

    [SerializeField]
    private Text Coin;

    // ==========    Data define    ==========

    private List<TradeRecordData> m_notifyList;
    /// <summary>
    /// Scroll view handed to this row's ScrollRectDragChild each time record data is applied.
    /// </summary>
    private ScrollRect m_ScrollRect;
    /// <summary>
    /// Position in m_notifyList that this pooled row currently shows; written by CreateData and
    /// UpdateData.
    /// </summary>
    public int itemIndex { get; set; }

    public void SetRecordEntry(List<TradeRecordData> notifyList, EventTriggerListener.VoidDelegate BtnCB, ScrollRect scrollRect)
    {
        m_notifyList = notifyList;
        m_ScrollRect = scrollRect;
        // Clearing first keeps a reused row from running the callback once for every earlier
        // SetRecordEntry call.
        BtnDetial.onClick.RemoveAllListeners();
        BtnDetial.onClick.AddListener(() =>
        {
            BtnCB(this.gameObject);
            AudioManager.instance.EffectSound_Play(EffectSound.UI_Choose);
        });

        // With 3 records and rows indexed 0 to 9, rows 3 to 9 are hidden; nothing in this class
        // shows a row again.
        if (itemIndex >= notifyList.Count)
        {
            gameObject.SetActive(false);
        }
    }

    public void setRecordData(int index)
    {
        TradeRecordData notifyData = null;

        // An index at or past the end leaves notifyData null, so the row's texts stay as they
        // were.
        if (index < m_notifyList.Count)
        {
            notifyData = m_notifyList[index];
        }

        if (notifyData == null)
            return;

        SetState((SendGiftStage)notifyData.Stage);

        // Chooses which timestamp to show for each stage; a stage not listed here leaves the time
        // text unchanged.
        switch ((SendGiftStage)notifyData.Stage)
        {
            case SendGiftStage.FINIAL_SEND:
                SetTime(notifyData.CompleteTime);
                break;
            case SendGiftStage.FIRST_CANCEL:
                SetTime(notifyData.answerTime);
                break;
            case SendGiftStage.SECOND_REJECT:
                SetTime(notifyData.answerTime);
                break;
            case SendGiftStage.TIME_OUT_ORDER_RETURN:
                SetTime(notifyData.sendBackTime);
                break;
            case SendGiftStage.DISABLE_SEND_BY_GMTOOL:
            case SendGiftStage.FORCE_SEND_GIFT_RETURN_BY_GMTOOL:
                SetTime(notifyData.sendBackTime);
                break;
        }

        // Shows the other party: if the player's nickname contains the sender name, the target is
        // shown, otherwise the sender. This is a substring test, and an empty sender name always
        // counts as contained.
        SetTargetName((User.instance.userData.NickName.Contains(notifyData.SenderName)) ? notifyData.TargetName : notifyData.SenderName);
        // IsSender is stored as 1 or 0; 1 selects the red, minus-signed form.
        SetCoin(notifyData.IsSender == 1 ? true : false, notifyData.GoldCoin, notifyData.ItemCount);

        // The drag helper is added once per GameObject and pointed at the current scroll view on
        // every refresh.
        if (this.GetComponent<ScrollRectDragChild>() == null)
        {
            this.gameObject.AddComponent<ScrollRectDragChild>().DragChildSet(m_ScrollRect);
        }
        else
        {
            this.gameObject.GetComponent<ScrollRectDragChild>().DragChildSet(m_ScrollRect);
        }
    }

    public void SetTargetName(string targetName)
    {
        // Font size for the name is three quarters of the label's, rounded: a 24-point label gives
        // 18, a 25-point one gives 19.
        Target.text = User.NickNameFormat(targetName, "#C00000", (int)System.Math.Round(Target.fontSize * 0.75f, 0));
    }

    public void SetCoin(bool isSender, long coin, int items)
    {
        // Outgoing amounts are red with a minus sign; incoming ones are cyan with no sign.
        string coinColor = isSender ? "FF2C2C" : "00DEFF";
        string sign = isSender ? "-" : string.Empty;
        string coinStr = CoinConversion.ToString(coin, "0.00");
        string value = string.Empty;
        // A positive amount puts the item line under it. With zero or less, only the item line is
        // shown, and with no items as well the label is an empty colored span. ItemCount is
        // signed, so two sent items are formatted as -2.
        if (coin > 0)
        {
            value = string.Format("{0}{1}", sign, coinStr);
            if (items != 0)
            {
                value += string.Format("\n" + StringTable_AMFConfig.instance.GetString(1905002), items);
            }
        }
        else
        {
            if (items != 0)
            {
                value = string.Format(StringTable_AMFConfig.instance.GetString(1905002), items);
            }
        }

        Coin.text = string.Format("<color=#{0}>{1}</color>", coinColor, value);
    }

    public void SetBackgroundColor(int index)
    {
        // Alternates two grays by parity; a negative index gives a negative remainder, matches
        // neither case and leaves the color unchanged.
        switch (index % 2)
        {
            case 0: Background.color = new Color(0.76f, 0.76f, 0.76f); break;
            case 1: Background.color = new Color(0.85f, 0.85f, 0.85f); break;
        }
    }

    public void SetState(SendGiftStage iStage)
    {
        // Only FINIAL_SEND gets the first string; every other stage shares the second.
        switch (iStage)
        {
            case SendGiftStage.FINIAL_SEND:
                this.State.text = StringTable_AMFConfig.instance.GetString(1312017);
                break;
            default:
                this.State.text = StringTable_AMFConfig.instance.GetString(1312018);
                break;
        }
    }

    public void SetTime(long lTime)
    {
        // A zero timestamp shows a dash instead of a formatted time.
        if (lTime == 0)
        {
            Time.text = "-";
            return;
        }

        // Every dash in the formatted time is replaced by a line break.
        Time.text = TimerManager.instance.TransStringTimeTotal(lTime, 10000).Replace("-", "\n");
    }

    // ==========    下為讀資料進View層    ==========

    public void CreateData(int index)
    {
        // Records the index only; the texts are filled later by UpdateData.
        itemIndex = index;
    }

    public void UpdateData(int pageIndex)
    {
        itemIndex = pageIndex;

        setRecordData(itemIndex);
    }

    public TradeRecordData GetCurrentData()
    {
        // Indexes without a range check; in this code only the clicked row's data is read through
        // this method.
        if (m_notifyList != null)
            return m_notifyList[itemIndex];
        return null;
    }
}

/// <summary>
/// Flat copy of one gift record, with the sender flag as 1 or 0 and the item count signed by
/// direction.
/// </summary>
public class TradeRecordData
{
    public string UserID;

    public long OrderID;
    public long CompleteTime;
    public long answerTime;
    public long sendBackTime;
    public int Stage;
    public string SenderName;
    public string TargetName;
    public int IsSender;
    public long GoldCoin;
    public int ItemCount;

    public TradeRecordData()
    {
    }

    public TradeRecordData(string userID, NotifyData data)
    {
        UserID = userID;

        OrderID = data.orderID;
        CompleteTime = data.completeTime;
        answerTime = data.answerTime;
        sendBackTime = data.sendBackTime;
        Stage = data.stage;

        SenderName = data.senderName;
        TargetName = data.targerName;
        IsSender = data.isSender ? 1 : 0;
        GoldCoin = data.goldCoin;
        // A sender with 3 items stores -3 and a receiver stores 3; null items leave the count at
        // 0.
        if (data.items != null)
            ItemCount = (IsSender == 1 ? -1 : 1) * data.items.Count;
    }

    /// <summary>
    /// The user ID and the answer and send-back times are not copied back. Items are rebuilt as
    /// default SSimpleItem entries keyed "0", "1", and so on, so only their number carries over.
    /// </summary>
    public NotifyData GetNotifyData()
    {
        NotifyData notifyData = new NotifyData();

        notifyData.orderID = OrderID;
        notifyData.completeTime = CompleteTime;
        notifyData.stage = Stage;

        notifyData.senderName = SenderName;
        notifyData.targerName = TargetName;
        notifyData.isSender = IsSender == 1 ? true : false;
        notifyData.goldCoin = GoldCoin;
        // Absolute value of the signed count: -3 becomes 3.
        int iCountAbsoluteValue = ItemCount >= 0 ? ItemCount : ItemCount * -1;

        notifyData.items = new Dictionary<string, SSimpleItem>();

        for (int index = 0; index < iCountAbsoluteValue; index++)
        {
            notifyData.items.Add(index.ToString(), new SSimpleItem());
        }

        return notifyData;
    }
}
