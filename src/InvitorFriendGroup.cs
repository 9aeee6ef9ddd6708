/*
 * Pages a list of sub-distributors from the server into an infinite scroll view, asking for the
 * next page whenever the scrollbar reaches 0. RequestMoreContent sends a page request. The
 * response handler appends that page to m_DataList and caches the parent's commission limits and
 * free invite code count, then UpdateInvitorFriendEntry rebinds every scroll row to the whole
 * list. ClearData resets the paging state, and it must run before the first request for the
 * server's total page count to be taken. The setting window reads and updates the cached limits
 * and code count through the get and set methods.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class InvitorFriendGroup : MonoBehaviour
{
    [SerializeField]
    private GameObject InvitorFriendSetting;
    [SerializeField]
    private GameObject DetailsUI;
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
    private Scrollbar ScrollBar;
    private const string m_InvitorFriendEntry = "InvitorFriendEntry";
    private const int PageCount = 10;
    private int TotalItemCount;
    private int m_NowPage;
    private int m_MaxPerPage = 10;
    private int m_MaxPage = 99999;
    private int m_levelUpMoneyComm;
    private int m_designatedLeveMoneyComm;
    private int m_InviteCodeNum;
    private List<SubDistributorInfo> m_DataList = new List<SubDistributorInfo>();
    private bool firstget;
    private long m_finalCompleteTime;

    private void Start()
    {
        // The slider value is ignored; every change just rechecks whether the bar sits at the end.
        ScrollBar.onValueChanged.AddListener(delegate (float a)
        {
            DragRecordToBottom();
        });
    }

    private void DragRecordToBottom()
    {
        // This is an exact compare: only a bar resting at 0 loads more, so partial drags near the
        // end do not.
        if (ScrollBar.value == 0f)
        {
            RequestMoreContent();
        }
    }

    public int getlevelUpMoneyComm()
    {
        return m_levelUpMoneyComm;
    }

    public int getdesignatedLeveMoneyComm()
    {
        return m_designatedLeveMoneyComm;
    }

    public int getm_InviteCodeNum()
    {
        return m_InviteCodeNum;
    }

    /// <summary>
    /// The setting window writes the server's remaining code count here after a change, so its next
    /// quota cap uses it.
    /// </summary>
    public void setm_InviteCodeNum(int num)
    {
        m_InviteCodeNum = num;
    }

    public void RequestMoreContent()
    {
        // m_NowPage counts pages already asked for; with 3 total pages, calls ask for pages 1, 2
        // and 3, and the fourth call returns here.
        if (m_NowPage >= m_MaxPage)
        {
            return;
        }
        UIManager.instance.SetWaitingUIshow(true, 1404036, false, 0f);
        CGetSubDistributorsInfoRequest cGetSubDistributorsInfoRequest = new CGetSubDistributorsInfoRequest();
        this.m_NowPage++;
        cGetSubDistributorsInfoRequest.setPage(this.m_NowPage);
        cGetSubDistributorsInfoRequest.setMaxPerPage(this.m_MaxPerPage);
        MessageHandler.instance.send(MessageTypeID.C_INVITE_CODE_GET_SUB_DISTRIBUTOR_INFO_REQUEST, MessageTypeID.S_INVITE_CODE_GET_SUB_DISTRIBUTOR_INFO_RESPONSE, cGetSubDistributorsInfoRequest, new VoidDelegate(Receive_S_INVITE_CODE_GET_SUB_DISTRIBUTOR_INFO_RESPONSE), null, true, ModuleIDType.DYNAMIC, string.Empty, TimeoutState.NONE, 0f);
    }

    private void Receive_S_INVITE_CODE_GET_SUB_DISTRIBUTOR_INFO_RESPONSE(object obj)
    {
        SGetSubDistributorsInfoResponse sGetSubDistributorsInfoResponse = obj as SGetSubDistributorsInfoResponse;
        if (!MessageErrorCodeManager.instance.CheckReturnSucess(sGetSubDistributorsInfoResponse.getErrorCode().ToString(), MessageBoxPos.Msg))
        {
            UIManager.instance.SetWaitingUIshow(false, 0, false, 0f);
            return;
        }
        List<SubDistributorInfo> subDistributors = sGetSubDistributorsInfoResponse.getSubDistributors();
        m_levelUpMoneyComm = sGetSubDistributorsInfoResponse.getLevelUpMoneyComm();
        m_designatedLeveMoneyComm = sGetSubDistributorsInfoResponse.getDesignatedLeveMoneyComm();
        m_InviteCodeNum = sGetSubDistributorsInfoResponse.getInviteCodeNum();
        // firstget stays false until ClearData sets it, so before that m_MaxPage keeps 99999;
        // after it, only the first response sets the page limit.
        if (firstget == true)
        {
            m_MaxPage = sGetSubDistributorsInfoResponse.getTotalPage();
            firstget = false;
        }
        foreach (SubDistributorInfo item in subDistributors)
        {
            this.m_DataList.Add(item);
        }
        UpdateInvitorFriendEntry();
    }

    private void UpdateInvitorFriendEntry()
    {
        RectTransform component = (ResourceCenter.instance.getResource(m_InvitorFriendEntry, ".prefab", "Prefabs/UI/") as GameObject).GetComponent<RectTransform>();
        if (this.m_DataList != null)
        {
            // Init takes the full accumulated count, not just the new page, so the scroll range
            // grows with every page.
            ScrollGrid.Init(component, 10, this.m_DataList.Count);
            // Row objects are created only once; later pages reuse them and only rebind data.
            if (ScrollConten.childCount == 0)
            {
                ScrollGrid.CreateItems();
            }
            foreach (Transform item in ScrollConten.transform)
            {
                item.GetComponent<InvitorFriendEntry>().Init(this.m_DataList, DetailsUI, this.InvitorFriendSetting);
            }
            ScrollGrid.ResetAllItemOnOff();
        }
        UIManager.instance.SetWaitingUIshow(false, 0, false, 0f);
    }

    /// <summary>
    /// Besides emptying the list and rows, this restores the 99999 cap and page 0 so the next
    /// RequestMoreContent asks for page 1.
    /// </summary>
    public void ClearData()
    {
        this.m_DataList.Clear();
        ScrollGrid.ClearItems();
        m_MaxPage = 99999;
        m_NowPage = 0;
        firstget = true;
    }
}
