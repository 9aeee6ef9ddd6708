/*
 * Follows the same paging pattern as the sub-distributor list, but for downline commission records
 * of the current user, with rows bound only to the data list. RequestMoreContent asks for the next
 * page, the response appends it to m_DataList, and UpdateInvitorFriendEntry rebinds all scroll
 * rows to the whole list. ClearData resets paging, while ClearRecordData only removes rows and
 * leaves the data and page counters as they are.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class InvitorFriendGroup1 : MonoBehaviour
{
    [SerializeField]
    private InfiniteScroll ScrollGrid;
    [SerializeField]
    private RectTransform ScrollConten;
    [SerializeField]
    private Scrollbar ScrollBar;
    private const string m_InvitorFriendEntry = "InvitorFriendEntry1";
    private const int PageCount = 10;
    private int TotalItemCount;
    private int m_NowPage;
    private int m_MaxPerPage = 10;
    private int m_MaxPage = 99999;
    private List<DownlineCommInfo> m_DataList = new List<DownlineCommInfo>();
    private bool firstget;
    private int m_PlayerType;
    private long m_finalCompleteTime;

    private void Start()
    {
        ScrollBar.onValueChanged.AddListener(delegate (float a)
        {
            DragRecordToBottom();
        });
    }

    private void DragRecordToBottom()
    {
        if (ScrollBar.value == 0f)
        {
            RequestMoreContent();
        }
    }

    public void ClearRecordData()
    {
        // The guard clears rows only after a first page has initialised the grid.
        if (ScrollGrid.isInited)
        {
            ScrollGrid.ClearItems();
        }
    }

    public void RequestMoreContent()
    {
        if (m_NowPage >= m_MaxPage)
        {
            return;
        }
        UIManager.instance.SetWaitingUIshow(true, 1404037, false, 0f);
        CGetDownlineCommInfoRequest cGetDownlineCommInfoRequest = new CGetDownlineCommInfoRequest();
        this.m_NowPage++;
        // The current user's guid is sent as the sub-distributor id, so the request is for the
        // logged-in user.
        cGetDownlineCommInfoRequest.setSubDistributorId(User.instance.str_guid);
        cGetDownlineCommInfoRequest.setPage(this.m_NowPage);
        // Page size comes from the PageCount constant here; m_MaxPerPage also holds 10.
        cGetDownlineCommInfoRequest.setMaxPerPage(InvitorFriendGroup1.PageCount);
        MessageHandler.instance.send(MessageTypeID.C_INVITE_CODE_GET_DOWNLINE_COMM_REQUEST, MessageTypeID.S_INVITE_CODE_GET_DOWNLINE_COMM_RESPONSE, cGetDownlineCommInfoRequest, new VoidDelegate(this.ReceiveuestMoreContent), null, true, ModuleIDType.DYNAMIC, string.Empty, TimeoutState.NONE, 0f);
    }

    private void ReceiveuestMoreContent(object obj)
    {
        // The waiting indicator is hidden before the error check, so a failed response does not
        // leave it on screen.
        UIManager.instance.SetWaitingUIshow(false, 0, false, 0f);
        SGetDownlineCommInfoResponse sGetDownlineCommInfoResponse = obj as SGetDownlineCommInfoResponse;
        if (!MessageErrorCodeManager.instance.CheckReturnSucess(sGetDownlineCommInfoResponse.getErrorCode().ToString(), MessageBoxPos.Msg))
        {
            return;
        }
        List<DownlineCommInfo> downlineCommInfos = sGetDownlineCommInfoResponse.getDownlineCommInfos();
        // Until ClearData sets firstget, m_MaxPage keeps the 99999 cap; after that, the first
        // response sets the real page total.
        if (firstget == true)
        {
            m_MaxPage = sGetDownlineCommInfoResponse.getTotalPage();
            firstget = false;
        }
        foreach (DownlineCommInfo item in downlineCommInfos)
        {
            m_DataList.Add(item);
        }
        UpdateInvitorFriendEntry();
    }

    private void UpdateInvitorFriendEntry()
    {
        RectTransform component = (ResourceCenter.instance.getResource(m_InvitorFriendEntry, ".prefab", "Prefabs/UI/") as GameObject).GetComponent<RectTransform>();
        if (this.m_DataList != null)
        {
            // The full accumulated count is passed, so the scroll range covers every page loaded
            // so far.
            ScrollGrid.Init(component, 10, this.m_DataList.Count);
            // Rows are created once; later pages only rebind them.
            if (ScrollConten.childCount == 0)
            {
                ScrollGrid.CreateItems();
            }
            foreach (Transform item in ScrollConten.transform)
            {
                item.GetComponent<InvitorFriendEntry1>().Init(this.m_DataList);
            }
            ScrollGrid.ResetAllItemOnOff();
        }
        UIManager.instance.SetWaitingUIshow(false, 0, false, 0f);
    }

    public void ClearData()
    {
        this.m_DataList.Clear();
        ScrollGrid.ClearItems();
        m_MaxPage = 99999;
        m_NowPage = 0;
        firstget = true;
    }
}
