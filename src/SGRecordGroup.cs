/*
 * Drives the gift record panel. It pages records in from the server, keeps them in one growing
 * list, feeds that list to pooled SGRecordEntry rows, and shows a detail window.
 * RequestRecordWithTime asks for PageCount records starting at a given time. The response handler
 * converts each NotifyData to TradeRecordData, appends it and rebuilds the scroll. When the
 * scrollbar value reaches 0, the next page is requested from the last received record's finish
 * time. A row's detail button sends a request by order ID; ContextSet shows the detail text and
 * registers Esc until the window closes.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class SGRecordGroup : MonoBehaviour
{
    /// <summary>
    /// Name of the row prefab loaded from Prefabs/UI/.
    /// </summary>
    const string m_sSendGiftRecord = "SGRecordEntry";
    /// <summary>
    /// Used both as the row count for the scroll and as the page length of each request.
    /// </summary>
    const int PageCount = 10;

    [SerializeField]
    private GameObject DetailWindow;
    [SerializeField]
    private Text DetailText;
    [SerializeField]
    private Text SenderText;
    [SerializeField]
    private Text TargetText;

    [SerializeField]
    private InfiniteScroll ScrollGrid;
    [SerializeField]
    private RectTransform ScrollConten;

    [SerializeField]
    Scrollbar ScrollBar;

    private int TotalItemCount;
    private List<TradeRecordData> m_RecordList = new List<TradeRecordData>();

    private GameObject m_CloseBtn;
    private GameObject m_BlackMask;

    /// <summary>
    /// Set by CheckRecordInSQLite; DragRecordToBottom uses it to choose between redrawing from the
    /// list and requesting the next page.
    /// </summary>
    bool m_RecordInSQLite;
    /// <summary>
    /// orderFinishTime of the last record in the latest page; it is the start of the next page
    /// request.
    /// </summary>
    long m_finalCompleteTime;

    void Start()
    {
        m_CloseBtn = DetailWindow.transform.Find("CloseBtn").gameObject;
        m_BlackMask = DetailWindow.transform.Find("BG/BlockPage").gameObject;
        EventTriggerListener.Get(m_CloseBtn).onClick += ClickCloseDetail;
        EventTriggerListener.Get(m_BlackMask).onClick += ClickCloseDetail;

        // The new value is ignored here because DragRecordToBottom reads the scrollbar itself.
        ScrollBar.onValueChanged.AddListener(a =>
        {
            DragRecordToBottom();
        });
    }

    void UpdateNotifyEntry()
    {
        RectTransform prefabRTF = (ResourceCenter.instance.getResource(m_sSendGiftRecord, ".prefab", "Prefabs/UI/") as GameObject).GetComponent<RectTransform>();

        TotalItemCount = m_RecordList != null ? m_RecordList.Count : 0;

        // The first call creates the pooled rows. Every call then runs Init again with the current
        // total so the scroll uses the new item count.
        if (ScrollGrid.isInited == false)
        {
            ScrollGrid.Init(prefabRTF, PageCount, TotalItemCount);
            ScrollGrid.CreateItems();
        }
        ScrollGrid.Init(prefabRTF, PageCount, TotalItemCount);
        // Each pooled row under the content gets the same list reference, the detail callback and
        // the scroll view.
        foreach (Transform item in ScrollConten)
        {
            item.GetComponent<SGRecordEntry>().SetRecordEntry(m_RecordList, ClickDetail, ScrollGrid.gameObject.GetComponent<ScrollRect>());
        }
        ScrollGrid.ResetAllItemOnOff();
    }

    private void ClickDetail(GameObject go)
    {
        SGRecordEntry notifyEntry = go.GetComponent<SGRecordEntry>();

        SendGiftRequest Req = new SendGiftRequest();
        // Only the order ID is sent, and no response handler is registered with this request.
        Req.orderID = notifyEntry.GetCurrentData().OrderID;
        MessageHandler.instance.send(MessageTypeID.C_GIFT_GET_RECORD_DETAIL_REQUEST, Req);
    }

    private void ClickCloseDetail(object obj)
    {
        DetailWindow.SetActive(false);
        HotKeyManager.Escmanger.Remove(Esc);
    }

    public void ContextSet(string sContext, string sSender, string sTarget)
    {
        DetailWindow.SetActive(true);
        // Resets the detail text's local y to 0, keeping x and z, before the new text is set.
        DetailText.gameObject.transform.localPosition
            = new Vector3(DetailText.gameObject.transform.localPosition.x, 0, DetailText.gameObject.transform.localPosition.z);
        DetailText.text = sContext + "\n\n";
        SenderText.text = sSender;
        TargetText.text = sTarget;
        // Registered on every open and removed in ClickCloseDetail, which also runs for the close
        // button, the mask and Esc.
        HotKeyManager.Escmanger.Add(Esc);
    }

    void Esc()
    {
        ClickCloseDetail(null);
    }

    public void RequestRecordWithTime(long time)
    {
        // The response path hides this again on an error, on an empty page, or after the rows are
        // rebuilt.
        UIManager.instance.SetWaitingUIshow(true, 9000168);

        SendGiftRequest giftRecordRequest = new SendGiftRequest();
        giftRecordRequest.start = time;
        giftRecordRequest.length = PageCount;

        MessageHandler.instance.send(MessageTypeID.C_GIFT_GET_RECORD_REQUEST, MessageTypeID.S_GIFT_GET_RECORD_RESPONSE, giftRecordRequest, Receive_S_GIFT_GET_RECORD_RESPONSE);
    }

    /// <summary>
    /// Returns the last stored record's CompleteTime so paging can continue from it. When the list
    /// is empty, or server time is requested, it returns the game time and empties the list, so the
    /// next response starts a new list.
    /// </summary>
    public long GetLastCompleteTime(bool bRequestByServerTime = false)
    {
        long completeTime = 0;
        if (m_RecordList != null && m_RecordList.Count > 0 && bRequestByServerTime == false)
        {
            completeTime = m_RecordList[m_RecordList.Count - 1].CompleteTime;
        }
        else
        {
            completeTime = User.instance.GameTime;
            m_RecordList.Clear();
        }

        return completeTime;
    }

    private void Receive_S_GIFT_GET_RECORD_RESPONSE(object obj)
    {
        var Response = obj as SendGiftAllNotifyResponse;
        // On failure only the waiting UI is hidden; the list is left as it was.
        if (MessageErrorCodeManager.instance.CheckReturnSucess(Response.errorCode.ToString(), MessageBoxPos.Msg) == true)
        {
            UpdateRecordSQLData(Response.recordData);
        }
        else
        {
            UIManager.instance.SetWaitingUIshow(false);
        }
    }

    private void UpdateRecordSQLData(List<NotifyData> list)
    {
        // An empty page appends nothing, and m_RecordInSQLite and m_finalCompleteTime keep their
        // earlier values.
        if (list == null || list.Count == 0)
        {
            UIManager.instance.SetWaitingUIshow(false);
            return;
        }

        // Reads the last item before appending; this sets the start time of the next page request.
        m_RecordInSQLite = CheckRecordInSQLite(list[list.Count - 1]);
        foreach (NotifyData item in list)
        {
            m_RecordList.Add(new TradeRecordData(User.instance.str_guid, item));
        }

        UpdateRecordListAndUI();
    }

    void UpdateRecordListAndUI()
    {
        UpdateNotifyEntry();
        UIManager.instance.SetWaitingUIshow(false);
    }

    bool CheckRecordInSQLite(NotifyData data)
    {
        // Stores the finish time for the next request and always returns false, so
        // DragRecordToBottom takes the server path.
        m_finalCompleteTime = data.orderFinishTime;

        return false;
    }

    void DragRecordToBottom()
    {
        // Acts only when the value is exactly 0.
        if (ScrollBar.value != 0)
            return;

        UIManager.instance.SetWaitingUIshow(true, 9000168);
        if (m_RecordInSQLite)
        {
            UpdateRecordListAndUI();
        }
        else
        {
            RequestRecordWithTime(m_finalCompleteTime);
        }
    }

    public void ClearRecordData()
    {
        // Clears the scroll's items only; m_RecordList keeps its records.
        if (ScrollGrid.isInited)
        {
            ScrollGrid.ClearItems();
        }
    }
}
