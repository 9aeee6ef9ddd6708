/*
 * Paged downline commission list. InputList receives the first page and opens the panel, and each
 * time the scrollbar reaches 0 another page is requested from the server and appended. Pages are
 * counted in m_NowPage against m_MaxPage, and every data change rebuilds the InfiniteScroll from
 * the full accumulated m_DataList. An Esc handler is registered while the panel is open and
 * removed when it is closed through the mask, the close button or Esc.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using System.Linq;
public class DownLineGroup : MonoBehaviour
{
    [SerializeField]
    private Text TitleText;
    [SerializeField]
    private InfiniteScroll ScrollGrid;
    [SerializeField]
    private RectTransform ScrollConten;
    [SerializeField]
    private Scrollbar ScrollBar;
    [SerializeField]
    private GameObject m_CloseBtn;
    [SerializeField]
    private GameObject m_BlackMask;

    private List<DownlineCommInfo> m_DataList = new List<DownlineCommInfo>();
    private const string m_DownLineEntry = "DownLineEntry";
    /// <summary>
    /// Upper bound on pages until InputList supplies the real total; ClearData restores this value.
    /// </summary>
    private int m_MaxPage = 99999;
    /// <summary>
    /// Page size sent with each follow-up request.
    /// </summary>
    private int m_MaxPerPage = 8;
    /// <summary>
    /// Number of row objects the scroll grid is initialised with, whatever the number of records.
    /// </summary>
    const int PageCount = 10;
    int TotalItemCount;
    long m_finalCompleteTime;
    private int m_NowPage = 0;
    private bool firstget = false;
    string m_PlayerID = null;

    void Start()
    {
        
        EventTriggerListener.Get(m_BlackMask).onClick += ClickCloseDetail;
        EventTriggerListener.Get(m_CloseBtn).onClick += ClickCloseDetail;

        ScrollBar.onValueChanged.AddListener((float a) => {
            DragRecordToBottom();
        });

        TitleText.text = string.Empty;

        m_DataList.Clear();
        // The panel starts hidden, and the listeners above stay attached, so OpenUI only needs to
        // activate it.
        gameObject.SetActive(false);
    }
    public void OpenUI()
    {
        gameObject.SetActive(true);
        HotKeyManager.Escmanger.Add(esc);
    }
    void esc()
    {
        ClickCloseDetail(null);
    }
    /// <summary>
    /// Closing empties the list and the rows but keeps m_NowPage and m_MaxPage; ClearData is the
    /// method that resets paging.
    /// </summary>
    void ClickCloseDetail(object o)
    {
        m_DataList.Clear();
        ScrollGrid.ClearItems();
        TitleText.text = string.Empty;
        gameObject.SetActive(false);
        HotKeyManager.Escmanger.Remove(esc);
    }

    /// <summary>
    /// 拉到最後，執行
    /// </summary>
    void DragRecordToBottom()
    {
        // Every scrollbar movement lands here, but only a value of exactly 0 triggers a request.
        if (ScrollBar.value != 0)
            return;

        RequestMoreContent();
    }

    /// <summary>
    /// 清除纪录档案
    /// </summary>
    public void ClearRecordData()
    {
        if (ScrollGrid.isInited)
        {
            ScrollGrid.ClearItems();
        }
    }
    public void InputList(List<DownlineCommInfo> Data, string title, int totalPage, string PlayerID)
    {
        m_PlayerID = PlayerID;
        TitleText.text = User.NickNameDefaultFormat(title,(int)System.Math.Round(TitleText.fontSize*0.75f,0));
        m_MaxPage = totalPage;
        // Counts the page just delivered, so after ClearData this becomes 1 and the next request
        // asks for page 2.
        m_NowPage++;
        foreach (var c in Data)
        {
            m_DataList.Add(c);
        }
        UpdateInvitorFriendEntry();
        OpenUI();
    }
    /// <summary>
    /// 依照ScrollGird最大显示改变
    /// </summary>
    public void RequestMoreContent()
    {
        // Example: with totalPage 3, InputList leaves m_NowPage at 1. Two scrolls to the end then
        // request pages 2 and 3, after which 3 < 3 fails and nothing more is sent.
        if (m_NowPage < m_MaxPage)
        {
            UIManager.instance.SetWaitingUIshow(true, 1404037, false);
            PacketBase package = new CGetDownlineCommInfoRequest();
            // The page counter advances before the reply arrives, so it counts requests sent
            // rather than pages received.
            m_NowPage++;
            ((CGetDownlineCommInfoRequest)package).setSubDistributorId(m_PlayerID);
            ((CGetDownlineCommInfoRequest)package).setPage(m_NowPage);
            ((CGetDownlineCommInfoRequest)package).setMaxPerPage(m_MaxPerPage);
            MessageHandler.instance.send(MessageTypeID.C_INVITE_CODE_GET_DOWNLINE_COMM_REQUEST, MessageTypeID.S_INVITE_CODE_GET_DOWNLINE_COMM_RESPONSE, package, ReceiveuestMoreContent);
        }
    }
    void ReceiveuestMoreContent(object obj)
    {
        UIManager.instance.SetWaitingUIshow(false);
        SGetDownlineCommInfoResponse result = obj as SGetDownlineCommInfoResponse;
        // On an error code the handler stops here with the waiting indicator already hidden, and
        // the list stays as it was.
        if (!MessageErrorCodeManager.instance.CheckReturnSucess(result.getErrorCode().ToString(), MessageBoxPos.Msg))
            return;

        List<DownlineCommInfo> infolist = result.getDownlineCommInfos();

        if (firstget)
        {
            m_MaxPage = result.getTotalPage();
            firstget = false;
        }

        foreach (var c in infolist)
        {
            m_DataList.Add(c);
        }
        UpdateInvitorFriendEntry();
    }

    void UpdateInvitorFriendEntry()
    {
        // Loads the row prefab that serves as the template for the grid's items.
        RectTransform instantiateobj = (ResourceCenter.instance.getResource(m_DownLineEntry, ".prefab", "Prefabs/UI/") as GameObject).GetComponent<RectTransform>();
        if (m_DataList != null)
        {
            ScrollGrid.Init(instantiateobj, PageCount, m_DataList.Count);
            // Rows are created only the first time; later rebuilds reuse the existing children and
            // just run Init on each of them again.
            if (ScrollConten.childCount == 0)
            {
                ScrollGrid.CreateItems();
            }
            foreach (RectTransform item in ScrollConten.transform)
            {
                // Each row gets the whole list and hides itself if its index is past the end.
                item.GetComponent<DownLineEntry>().Init(m_DataList);
            }
            // The content position is reset after every rebuild, including when a new page is
            // appended.
            ScrollConten.GetComponent<RectTransform>().anchoredPosition = Vector2.zero;
            ScrollGrid.ResetAllItemOnOff();
        }
    }
    public void ClearData()
    {
        m_DataList.Clear();
        ScrollGrid.ClearItems();
        m_MaxPage = 99999;
        m_NowPage = 0;
    }
}
