/*
 * Runs the bulletin box through server round trips. showUI asks for the title list, and the reply
 * stores the titles and the last-read time, then fills the news scroll for the current tab.
 * Clicking a title asks for its text, which the reply puts in the Frame_News panel. The suspension
 * tab pages through terminated accounts: SuspensionListDataUpdate holds back parallel or
 * past-the-end requests, and RecvSuspensionList appends each page it gets. Opening a news tab also
 * clears that type's red point on the lobby's MainStageUI.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The bulletin box: event and system news (by BulletinTitleInfo.type = MainStageUI.Notifytype), and the
/// list of suspended accounts, loaded a page at a time as it scrolls to its end. A title opens its text.
/// Opening a news tab clears its red point; titles newer than the last visit are marked new.
/// </summary>
public class AnnouncementUI : UIBase
{
    /// <summary>
    /// Rows asked for in every suspension page request.
    /// </summary>
    private const int SuspensionPageSize = 20;

    private List<BulletinTitleInfo> m_Bulletins = new List<BulletinTitleInfo>();
    private readonly List<TerminatedAccountData> m_Suspensions = new List<TerminatedAccountData>();
    /// <summary>
    /// Number of suspension pages received so far; it starts at 0, and the next request asks for
    /// this value plus one.
    /// </summary>
    private int m_SuspensionPage;
    /// <summary>
    /// Set from each reply's total. ShowSuspension sets it to 1 so the first request can go out
    /// before the real total is known.
    /// </summary>
    private int m_SuspensionTotalPage;
    /// <summary>
    /// True while a page request is out, which keeps scroll-end calls from sending a second one.
    /// </summary>
    private bool m_SuspensionLoading;
    /// <summary>
    /// Last news tab shown. It survives showUI, so a new list reply redraws whichever tab was open
    /// before.
    /// </summary>
    private MainStageUI.Notifytype m_Type = MainStageUI.Notifytype.Announcement_Event;
    /// <summary>
    /// Time saved on the previous visit, or 0 when none is stored. Each news cell gets it to mark
    /// titles newer than it.
    /// </summary>
    private long m_LastReadTime;

    public AnnouncementUI() : base(Layer.Third) { }

    public override bool HandleEvent(GameEventArgs evt)
    {
        // Every event is reported as handled without any action.
        return true;
    }

    public override void init()
    {
        AddButtonEvent(GetUIComponent<GameObject>("Tab_Event"), o => ShowTab(MainStageUI.Notifytype.Announcement_Event), EffectSound.UI_Page);
        AddButtonEvent(GetUIComponent<GameObject>("Tab_System"), o => ShowTab(MainStageUI.Notifytype.Announcement_System), EffectSound.UI_Page);
        AddButtonEvent(GetUIComponent<GameObject>("Tab_Suspension"), o => ShowSuspension(), EffectSound.UI_Page);
        AddButtonEvent(GetUIComponent<GameObject>("Frame_News/BackBtn"), o => GetUIComponent<GameObject>("Frame_News").SetActive(false), EffectSound.UI_Close);
        AddButtonEvent(GetUIComponent<GameObject>("CloseBtn"), o => hideUI(), EffectSound.UI_Close);
    }

    public override void showUI()
    {
        base.showUI();
        GetUIComponent<GameObject>("Frame_News").SetActive(false);
        MessageHandler.instance.send(MessageTypeID.C_BULLETIN_LIST, MessageTypeID.S_BULLETIN_LIST, null, RecvBulletinList);
    }

    private string LogKey
    {
        // The account id prefix gives each account its own stored log.
        get { return User.instance.GetaccountID() + "BulletinUpdateLogs"; }
    }

    private void RecvBulletinList(object obj)
    {
        BulletinListInfo info = obj as BulletinListInfo;
        if (info == null || !MessageErrorCodeManager.instance.CheckReturnSucess(info.errorCode.ToString()))
        {
            return;
        }
        m_Bulletins = info.bulletinList;
        // The old log is read before it is overwritten with the server's lastModifyTime. This
        // makes m_LastReadTime the previous visit's time, not this one's.
        string log = PlayerPrefs.GetString(LogKey, string.Empty);
        m_LastReadTime = string.IsNullOrEmpty(log) ? 0 : JsonUtility.FromJson<BulletinUpdateLogs>(log).time;
        PlayerPrefs.SetString(LogKey, JsonUtility.ToJson(new BulletinUpdateLogs { time = info.lastModifyTime }));
        ShowTab(m_Type);
    }

    private void ShowTab(MainStageUI.Notifytype type)
    {
        m_Type = type;
        GetUIComponent<GameObject>("SuspensionList").SetActive(false);
        GetUIComponent<GameObject>("NewsList").SetActive(true);
        // Titles are matched by comparing their int type to the enum value of the tab.
        List<BulletinTitleInfo> list = m_Bulletins.FindAll(b => b.type == (int)type);
        LoopVerticalScrollRect scroll = GetUIComponent<LoopVerticalScrollRect>("NewsList");
        scroll.prefabName = "NewsItemEntry";
        // Every news cell gets these three values: tab type, filtered list and last-read time.
        scroll.m_args = new object[] { (int)type, list, m_LastReadTime };
        // Cells are cleared before the count is set and the cells refilled, so no row of the
        // previous tab stays.
        scroll.ClearCells();
        scroll.totalCount = list.Count;
        scroll.RefillCells();
        MainStageUI lobby = UIManager.instance.GetUI<MainStageUI>();
        lobby.ClearRedPointQuery((int)type);
        lobby.RefreshAnnouncementPoint();
    }

    public void NewsItemButton(int bulletinId)
    {
        MessageHandler.instance.send(MessageTypeID.C_BULLETIN_CONTENT, MessageTypeID.S_BULLETIN_CONTENT, bulletinId, RecvBulletinContent);
    }

    private void RecvBulletinContent(object obj)
    {
        BulletinInfo info = obj as BulletinInfo;
        if (info == null || !MessageErrorCodeManager.instance.CheckReturnSucess(info.errorCode.ToString()))
        {
            return;
        }
        Frame_News frame = GetUIComponent<Frame_News>("Frame_News");
        frame.gameObject.SetActive(true);
        // Multiplying by 1000L makes the time a long before formatting, and each '-' in the result
        // becomes a space.
        frame.Text_Date.text = TimerManager.instance.TransStringTimeTotal(info.startTime * 1000L).Replace('-', ' ');
        frame.Text_Title.text = info.title;
        GetUIComponent<Text>("Frame_News/Text_Content").text = info.content;
    }

    private void ShowSuspension()
    {
        GetUIComponent<GameObject>("NewsList").SetActive(false);
        GetUIComponent<GameObject>("SuspensionList").SetActive(true);
        // Paging restarts from nothing each time the tab opens: empty list, page 0, total 1.
        m_Suspensions.Clear();
        m_SuspensionPage = 0;
        m_SuspensionTotalPage = 1;
        LoopVerticalScrollRect scroll = GetUIComponent<LoopVerticalScrollRect>("SuspensionList");
        scroll.prefabName = "SuspensionItem";
        scroll.ClearCells();
        SuspensionListDataUpdate();
    }

    /// <summary>
    /// Asks for the next page of suspended accounts, if there is one and none is on its way.
    /// </summary>
    public void SuspensionListDataUpdate()
    {
        // Example: with 2 of 2 pages received, or one request still out, nothing is sent.
        if (m_SuspensionLoading || m_SuspensionPage >= m_SuspensionTotalPage)
        {
            return;
        }
        m_SuspensionLoading = true;
        CGetTerminatedAccountListRequest request = new CGetTerminatedAccountListRequest();
        // Page numbers sent start at 1, so page 0 received asks for page 1.
        request.setPage(m_SuspensionPage + 1);
        request.setNumOfPage(SuspensionPageSize);
        MessageHandler.instance.send(MessageTypeID.C_LOBBY_GET_TERMINATED_ACCOUNT_LIST_REQUEST, MessageTypeID.S_LOBBY_GET_TERMINATED_ACCOUNT_LIST_RESPONSE, request, RecvSuspensionList);
    }

    private void RecvSuspensionList(object obj)
    {
        // Cleared on any reply, failed or not, so the same page can be asked for again.
        m_SuspensionLoading = false;
        SGetTerminatedAccountListResponse res = obj as SGetTerminatedAccountListResponse;
        if (res == null || !MessageErrorCodeManager.instance.CheckReturnSucess(res.getErrorCode().ToString()))
        {
            return;
        }
        // The page count only moves on after a successful reply; a null list still counts as a
        // page.
        m_SuspensionPage++;
        m_SuspensionTotalPage = res.getTotalPage();
        if (res.getTerminatedAccountDatas() != null)
        {
            m_Suspensions.AddRange(res.getTerminatedAccountDatas());
        }
        LoopVerticalScrollRect scroll = GetUIComponent<LoopVerticalScrollRect>("SuspensionList");
        // The cells get the total row count so far, and rows are read back through
        // GetSuspensionData.
        scroll.m_args = new object[] { m_Suspensions.Count };
        scroll.totalCount = m_Suspensions.Count;
        scroll.RefreshCells();
    }

    public bool GetSuspensionData(int index, out TerminatedAccountData data)
    {
        // An index outside the list, or a null entry, gives null data and false.
        data = index >= 0 && index < m_Suspensions.Count ? m_Suspensions[index] : null;
        return data != null;
    }

    public void SetNotifyByType(MainStageUI.Notifytype type, int num)
    {
        // Any type but Announcement_Event updates the System tab's badge.
        GameObject notify = GetUIComponent<GameObject>(type == MainStageUI.Notifytype.Announcement_Event ? "Tab_Event/Notify" : "Tab_System/Notify");
        notify.SetActive(num > 0);
        // Zero hides the badge, and counts above 99 show "N" in place of the number.
        notify.GetComponentInChildren<Text>().text = num > 99 ? "N" : num.ToString();
    }
}
