/*
 * Runs a player information panel with three tabs: a date-based game record search, a daily
 * exchange history that draws into the invite page's objects, and a card-level page. It also holds
 * a password-reset form and a commission-rate popup. init looks up every child object by path,
 * wires click handlers and server listeners, then opens the card-level tab. Each showUI asks the
 * server for character info. Server replies go through HandleEvent into a static queue, and Update
 * drains one per call: it stores the result list, recomputes the page count and redraws the fixed
 * rows. The record and downline views share one page counter pair, and the exchange view keeps its
 * own.
 */
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class PlayerInfoUI : UIBase, pageUpDown, EnterInterface
{
    #region player info
    /// <summary>
    /// Rows per record page. init looks up exactly this many "PlayerInfoRecordEntry (n)" children,
    /// and the page-count and row-offset arithmetic divides by it.
    /// </summary>
    private const int m_iRecordPage_EntryCount = 4;
    /// <summary>
    /// Page size for the downline list request and for exchange paging. init also looks up this
    /// many invitor entry rows.
    /// </summary>
    private const int m_iRevExpPage_EntryCount = 4;

    /// <summary>
    /// Row widgets for the record page, filled in order from the start of the current page by
    /// UpdateList.
    /// </summary>
    private List<PlayerInfoRecordEntrySet_Android> m_RecordEntrySetList = new List<PlayerInfoRecordEntrySet_Android>();
    /// <summary>
    /// Row widgets for the downline list. Their children sit in the same Records container that
    /// m_DailyRevExp_PrintData reads.
    /// </summary>
    private List<PlayerInfoInvitorEntrySet> m_InvitorEntrySetList = new List<PlayerInfoInvitorEntrySet>();

    public PlayerInfoUI() : base(Layer.Third)//第三層
    {
    }

    /// <summary>
    /// Active tab. Search, calendar callbacks and the four paging buttons branch on it. It stays in
    /// step with the tab object last opened by OnClick_TabObj.
    /// </summary>
    private PlayerinfoTab mTabPageStatus;
    /// <summary>
    /// Dates picked in the calendar, one per tab, so picking a date on one tab does not change the
    /// other. Both start at User.instance.Game2LocalTime in init.
    /// </summary>
    private DateTime GameRecord_SelectTime;
    private DateTime DailyRevExp_SelectTime;
    /// <summary>
    /// Tab highlight objects and page objects, indexed by tab number. Entry i of each list is shown
    /// for tab i, so their order must match the enum values and the names given to the disabled tab
    /// buttons.
    /// </summary>
    private List<GameObject> m_TabOnPageSControl;
    private List<GameObject> m_PageSContentControl;
    /// <summary>
    /// One entry per child of the shared page's Records container. RevExp_DataPrint writes
    /// ContentS[0] to ContentS[3] of each entry.
    /// </summary>
    private List<DailyRevExpPrintData> m_DailyRevExp_PrintData;

    //Control
    private GameObject m_CloseBtn;
    private GameObject m_MaskBG;

    private GameObject m_RecordListBtn;  //戰績處理及頁面
    private GameObject m_RecordListBtn_Disable;

    private GameObject m_InvitorListBtn; //邀請好友處理及頁面
    private GameObject m_InvitorListBtn_Disable;

    private GameObject m_CardLevelBtn;
    private GameObject m_CardLevel_Disable;

    private GameObject m_RecordPage;
    private GameObject m_DailyRevExpPage;
    private GameObject m_InvitorPage;
    private GameObject m_CardLevelPage;

    /// <summary>
    /// The Records container of the shared invite/exchange page. Each of its children becomes one
    /// DailyRevExpPrintData row.
    /// </summary>
    private GameObject m_DailyRevExpPage_RecordsS;

    private GameObject m_Head;

    private GameObject m_RecordPage_SearchDate;
    private GameObject m_m_DailyRevExpPage_SearchDate;

    private GameObject m_GameList_SelectGame;
    private GameObject m_GameList_Games;
    /// <summary>
    /// The game dropdown's height is m_GameList_height plus m_GameList_heightInterval per game. For
    /// example, 10 game types give 55 + 29 * 10 = 345.
    /// </summary>
    private const int m_GameList_height = 55;
    private const int m_GameList_heightInterval = 29;

    // Field title
    private Text m_FieldTitle_Bet;
    private Text m_FieldTitle_Score;
    private Text m_FieldTitle_Gain;

    private GameObject m_NextPageBtn;
    private GameObject m_PrePageBtn;
    private GameObject m_HomePageBtn;
    private GameObject m_EndPageBtn;

    private SelectGameUI m_selectGameUI;
    private Button m_RecordPage_searchBtn;
    private Button m_DailyRevExp_searchBtn;

    private GameObject m_ResetPasswordBtn;
    private GameObject m_ResetPassword_Page;
    private Button m_ResetPassword_ConfirmBtn;
    private GameObject m_ResetPassword_CloseBtn;
    private GameObject m_ResetPassword_Mask;
    private GameObject m_PasswordRuleBtn;
    private GameObject m_PasswordRulePage;
    private GameObject m_PasswordRulePage_CloseBtn;
    private GameObject m_PasswordRulePage_Mask;
    private InputField m_Input_prePassword;
    private InputField m_Input_Password;
    private InputField m_Input_rePassword;
    private GameObject m_ResetHeadIconBtn;

    private GameObject m_Popup_InvitorPage;
    private GameObject m_Popup_InvitorPage_Mask;
    private GameObject m_Popup_InvitorPage_CloseBtn;
    private Text m_Popup_InvitorPage_PlayerName;
    private List<PlayerInfoComRateEntrySet> m_ComRateEntrySetList = new List<PlayerInfoComRateEntrySet>();

    //DYNAMIC DATA
    Text m_RecordPage_SearchDate_Text;
    Text m_DailyRevExp_SearchDate_Text;

    private Text m_Name;
    private Text m_VIP;
    private Text m_LV;
    private Text m_Money;

    /// <summary>
    /// Page counters shared by the record view and the downline view. m_bIsRecordList decides which
    /// list they page through.
    /// </summary>
    private int m_GameRecordMaxPage = 1;    //遊戲紀錄的最大頁數
    private int m_GameRecordNowPage = 1;    //遊戲紀錄頁
    /// <summary>
    /// Separate page counters for the daily exchange view. They are set only by RevExpGet_Server
    /// and RevExp_DataPageChange.
    /// </summary>
    private int m_RevExp_NowPage = 1;
    private int m_RevExp_MaxPage = 1;

    /// <summary>
    /// ClickInvitorList returns without switching when this is 0.
    /// </summary>
    private byte m_playerIdentityType;

    private Text m_TodayBet;
    private Text m_ToadyWin;
    private Text m_ToadyPercent;
    private Text m_resetNickNameTips;
    private Text m_PageNumber;
    private Text m_GameName;

    /// <summary>
    /// Filled by the S_SEARCH_CHARACTER_GAME_INFO_BY_DATE reply. UpdateList reads it for every game
    /// type except "QUANOTRA".
    /// </summary>
    private List<GameLogInfo> m_GameLogInfoList = new List<GameLogInfo>(); //自己玩過的遊戲
    /// <summary>
    /// Filled by the item-type record reply. UpdateList reads it only when m_NowSelectGameType is
    /// "QUANOTRA".
    /// </summary>
    private List<ItemTypeGameLogInfo> m_GameLogInfoList_Item = new List<ItemTypeGameLogInfo>(); //自己玩過的遊戲 -道具處理
    private Dictionary<int, GameLogInfo> m_dicGameRecord = new Dictionary<int, GameLogInfo>();
    /// <summary>
    /// The whole day's exchange rows from the last successful reply. Paging slices it locally
    /// without asking the server again.
    /// </summary>
    private List<DailyExchange> m_DailyExchange = new List<DailyExchange>();
    /// <summary>
    /// Holds only the current page of downlines, because each page is requested from the server
    /// separately.
    /// </summary>
    private List<DownLineInfo> m_NowPageDownLineInfoList = new List<DownLineInfo>(); //目前頁面下線資訊
    private List<string> m_GameTypeList = new List<string>(); //列出遊戲種類的名字
    /// <summary>
    /// Picks which row set UpdateList and ClearAllInfo work on, and whether a page change redraws
    /// locally or asks the server.
    /// </summary>
    private bool m_bIsRecordList = true;    //true : 戰績 ; false : 邀請好友
    /// <summary>
    /// Set while a downline page request is outstanding and cleared by UpdateList. While it is set,
    /// next, previous and ChangePage ignore clicks, so a second request is not sent before the
    /// first reply.
    /// </summary>
    private bool m_bChangePage = false; //切換頁面中
    /// <summary>
    /// Game type key from the game type table. It stays null until a game is chosen, and
    /// ClickSearchRecord refuses to search while it is null or empty.
    /// </summary>
    private string m_NowSelectGameType;

    public CalendarUI m_CalendarUI;

    public CardLevelController CardLevelPage;

    /// <summary>
    /// One printed row of the exchange history: a row root object plus the Text components found
    /// under it.
    /// </summary>
    struct DailyRevExpPrintData
    {
        public GameObject root;
        public List<Text> ContentS;

        /// <summary>
        /// 程式初始化的第一個函數，用來接收Content的資料
        /// </summary>
        public void SetObj()
        {
            if (root != null)
            {
                ContentS = new List<Text>();
                for (int index = 0; index < root.transform.childCount; index++)
                {
                    Text itemText = root.transform.GetChild(index).GetComponent<Text>();
                    if (itemText != null)
                        ContentS.Add(itemText);
                }
            }
        }
    }

    /// <summary>
    /// The values double as indexes into m_TabOnPageSControl and m_PageSContentControl, and as the
    /// names given to the disabled tab buttons.
    /// </summary>
    enum PlayerinfoTab : int
    {
        GameRecord = 0,
        DailyRevExp = 1,
        CardLevel = 2,
    }
    #endregion player info

    /// <summary>
    /// Order matters here. Page objects are found before their children are searched,
    /// m_DailyRevExpPage is aliased before its SearchDate and Records are read, and the tab lists
    /// are built before the final OnClick_TabObj call that opens the first visible tab.
    /// </summary>
    public override void init()
    {
        m_CloseBtn = UIGameObject.transform.Find("CloseBtn").gameObject;
        m_MaskBG = UIGameObject.transform.Find("BG/Mask").gameObject;

        m_RecordListBtn = UIGameObject.transform.Find("Tabs/Record_List_Btn").gameObject;  //戰績處理及頁面
        m_RecordListBtn_Disable = UIGameObject.transform.Find("Tabs/Record_List_Btn_Disable").gameObject;
        // The disabled tab buttons are renamed to their tab index, so OnClick_TabObj can recover
        // the index with int.TryParse on the clicked object's name.
        m_RecordListBtn_Disable.name = "0";

        m_InvitorListBtn = UIGameObject.transform.Find("Tabs/Invitor_List_Btn").gameObject; //邀請好友處理及頁面
        m_InvitorListBtn_Disable = UIGameObject.transform.Find("Tabs/Invitor_List_Btn_Disable").gameObject;
        m_InvitorListBtn_Disable.name = "1";

        m_CardLevelBtn = UIGameObject.transform.Find("Tabs/CardLevel_Btn").gameObject; //等級卡
        m_CardLevel_Disable = UIGameObject.transform.Find("Tabs/CardLevel_Btn_Disable").gameObject;
        m_CardLevel_Disable.name = "2";

        CardLevelPage = UIGameObject.transform.Find("CardLevelPage").GetComponent<CardLevelController>();

        m_RecordPage = UIGameObject.transform.Find("RecordPage").gameObject;
        m_InvitorPage = UIGameObject.transform.Find("InvitorPage").gameObject;
        m_CardLevelPage = UIGameObject.transform.Find("CardLevelPage").gameObject;

        //頭像
        m_Head = UIGameObject.transform.Find("PlayerInfo/Head").gameObject;

        //紀錄查詢
        m_RecordPage_SearchDate = m_RecordPage.transform.Find("SearchDate").gameObject;
        m_GameList_SelectGame = m_RecordPage.transform.Find("GameList/SelectGame").gameObject;
        m_GameList_Games = m_RecordPage.transform.Find("GameList/Games").gameObject;

        m_NextPageBtn = UIGameObject.transform.Find("NextPageBtn").gameObject;
        m_PrePageBtn = UIGameObject.transform.Find("PrePageBtn").gameObject;
        m_HomePageBtn = UIGameObject.transform.Find("HomePageBtn").gameObject;
        m_EndPageBtn = UIGameObject.transform.Find("EndPageBtn").gameObject;

        m_selectGameUI = GetUIComponent<SelectGameUI>("SelectGameUI");

        m_RecordPage_searchBtn = GetUIComponent<Button>("RecordPage/SearchBtn");
        //填寫欄標題分別
        m_FieldTitle_Bet = m_RecordPage.transform.Find("FieldTitle/Bet").GetComponent<Text>();
        m_FieldTitle_Score = m_RecordPage.transform.Find("FieldTitle/Score").GetComponent<Text>();
        m_FieldTitle_Gain = m_RecordPage.transform.Find("FieldTitle/Gain").GetComponent<Text>();

        //獲利領匯率
        m_DailyRevExpPage = m_InvitorPage; //實際上是共用一個Page的,所以就把這個變數先設定在這
        m_m_DailyRevExpPage_SearchDate = m_DailyRevExpPage.transform.Find("SearchDate").gameObject;
        m_DailyRevExp_SearchDate_Text = m_m_DailyRevExpPage_SearchDate.transform.Find("Text").GetComponent<Text>();
        m_DailyRevExp_searchBtn = m_DailyRevExpPage.transform.Find("SearchBtn").gameObject.GetComponent<Button>();
        // This is the same Records container whose PlayerInfoInvitorEntry children are gathered
        // below. The exchange rows and the downline rows therefore draw into the same child
        // objects.
        m_DailyRevExpPage_RecordsS = m_DailyRevExpPage.transform.Find("Records").gameObject;
        m_DailyRevExp_PrintData = new List<DailyRevExpPrintData>();
        // Builds one print row per child, so the number of children decides how many exchange
        // entries appear on a page. The paging arithmetic still assumes m_iRevExpPage_EntryCount
        // rows per page.
        for (int i = 0; i < m_DailyRevExpPage_RecordsS.transform.childCount; i++)
        {
            DailyRevExpPrintData obj = new DailyRevExpPrintData();
            obj.root = m_DailyRevExpPage_RecordsS.transform.GetChild(i).gameObject;
            obj.SetObj();
            m_DailyRevExp_PrintData.Add(obj);
        }


        //原有按鈕註冊
        m_ResetPasswordBtn = UIGameObject.transform.Find("ResetPasswordBtn").gameObject;    //重設密碼
        // Trial accounts and accounts with a Facebook user id never see the reset-password button.
        if (User.instance.trialAccount || !string.IsNullOrEmpty(FacebookController.Instance.UserData.id))
            m_ResetPasswordBtn.SetActive(false);

        m_ResetPassword_Page = UIGameObject.transform.Find("ResetPassword_Page").gameObject;    //重設密碼頁面相關
        m_ResetPassword_ConfirmBtn = m_ResetPassword_Page.transform.Find("ConfirmBtn").GetComponent<Button>();
        m_ResetPassword_CloseBtn = m_ResetPassword_Page.transform.Find("CloseBtn").gameObject;
        m_ResetPassword_Mask = m_ResetPassword_Page.transform.Find("BG/Mask").gameObject;

        m_PasswordRuleBtn = m_ResetPassword_Page.transform.Find("PasswordRuleBtn").gameObject;
        m_PasswordRulePage = m_ResetPassword_Page.transform.Find("PasswordRulePage").gameObject;
        m_PasswordRulePage_CloseBtn = m_PasswordRulePage.transform.Find("PageCloseBtn").gameObject;
        m_PasswordRulePage_Mask = m_PasswordRulePage.transform.Find("BG/BlockPage").gameObject;

        m_Input_prePassword = m_ResetPassword_Page.transform.Find("Input_prePassword").GetComponent<InputField>();
        m_Input_Password = m_ResetPassword_Page.transform.Find("Input_Password").GetComponent<InputField>();
        m_Input_rePassword = m_ResetPassword_Page.transform.Find("Input_rePassword").GetComponent<InputField>();

        m_ResetHeadIconBtn = UIGameObject.transform.Find("ResetHeadIconBtn").gameObject;    //重設頭像
        // Stays hidden until a character-info reply reports a face photo change cost of zero or
        // more.
        m_ResetHeadIconBtn.SetActive(false);

        m_Popup_InvitorPage = UIGameObject.transform.Find("Popup_InvitorPage").gameObject;    //邀請好友多層佣金比例
        m_Popup_InvitorPage_Mask = m_Popup_InvitorPage.transform.Find("Mask").gameObject;
        m_Popup_InvitorPage_CloseBtn = m_Popup_InvitorPage.transform.Find("CloseBtn").gameObject;
        m_Popup_InvitorPage_PlayerName = m_Popup_InvitorPage.transform.Find("BG/Name").GetComponent<Text>();

        m_RecordPage_SearchDate_Text = m_RecordPage.transform.Find("SearchDate/Text").GetComponent<Text>(); //挑選日期
        m_Name = GetUIComponent<Text>("PlayerInfo/Name");
        m_VIP = GetUIComponent<Text>("PlayerInfo/VIP");
        m_LV = GetUIComponent<Text>("PlayerInfo/LV");
        m_Money = GetUIComponent<Text>("PlayerInfo/Money");
        m_TodayBet = GetUIComponent<Text>("PlayerInfo/TodayBet");
        m_ToadyWin = GetUIComponent<Text>("PlayerInfo/TodayWin");
        m_ToadyPercent = GetUIComponent<Text>("PlayerInfo/TodayPercent");
        m_resetNickNameTips = GetUIComponent<Text>("PlayerInfo/ResetNickNameTips");
        m_PageNumber = UIGameObject.transform.Find("Page").GetComponent<Text>();
        m_GameName = m_GameList_SelectGame.transform.Find("Text").GetComponent<Text>();

        //日曆ui
        m_CalendarUI = UIGameObject.transform.Find("CalendarUI").gameObject.GetComponent<CalendarUI>();

        //玩過的遊戲
        for (int i = 1; i <= m_iRecordPage_EntryCount; ++i)
        {
            m_RecordEntrySetList.Add(m_RecordPage.transform.Find("Records/PlayerInfoRecordEntry (" + i.ToString() + ")").GetComponent<PlayerInfoRecordEntrySet_Android>());
        }
        ////下線資訊
        for (int i = 1; i <= m_iRevExpPage_EntryCount; ++i)
        {
            m_InvitorEntrySetList.Add(m_InvitorPage.transform.Find("Records/PlayerInfoInvitorEntry (" + i.ToString() + ")").GetComponent<PlayerInfoInvitorEntrySet>());
        }
        //下線的等級匯率
        for (int i = 1; i <= LevelInfo_AMFConfig.instance.GetComRateInfoList().Count - 1; i++)
        {
            m_ComRateEntrySetList.Add(m_Popup_InvitorPage.transform.Find("BG/Datas/data (" + i.ToString() + ")").GetComponent<PlayerInfoComRateEntrySet>());
        }

        //重置密碼ui
        EventTriggerListener.Get(m_ResetPasswordBtn).onClick += OpenResetPassword_Page;    //重設密碼
        ButtonEffectSoundListener.SetButtonSound(m_ResetPasswordBtn, EffectSound.UI_Close, EffectSound.UI_Choose);

        EventTriggerListener.Get(m_ResetPassword_CloseBtn).onClick += CloseResetPassword_Page;    //重設密碼關閉按鈕
        ButtonEffectSoundListener.SetButtonSound(m_ResetPassword_CloseBtn, EffectSound.UI_Close, EffectSound.UI_Choose);

        EventTriggerListener.Get(m_ResetPassword_Mask).onClick += CloseResetPassword_Page;    //重設密碼關閉按鈕
        ButtonEffectSoundListener.SetButtonSound(m_ResetPassword_Mask, EffectSound.UI_Close, EffectSound.UI_Choose);

        EventTriggerListener.Get(m_ResetPassword_ConfirmBtn.gameObject).onClick += ResetPasswordConfirmBtnClick; //重設密碼確認
        ButtonEffectSoundListener.SetButtonSound(m_ResetPassword_ConfirmBtn.gameObject, EffectSound.UI_Close, EffectSound.UI_Choose);


        EventTriggerListener.Get(m_PasswordRuleBtn).onClick += OpenPasswordRule_Page;    //密碼規則
        ButtonEffectSoundListener.SetButtonSound(m_PasswordRuleBtn, EffectSound.UI_Close, EffectSound.UI_Choose);

        // The rule page's close button and mask route through CloseResetPassword_Page to hideUI.
        // That closes only the rule page while it is open and leaves the reset form visible.
        EventTriggerListener.Get(m_PasswordRulePage_CloseBtn).onClick += CloseResetPassword_Page;    //密碼規則關閉按鈕
        ButtonEffectSoundListener.SetButtonSound(m_PasswordRulePage_CloseBtn, EffectSound.UI_Close, EffectSound.UI_Choose);

        EventTriggerListener.Get(m_PasswordRulePage_Mask).onClick += CloseResetPassword_Page;    //密碼規則關閉按鈕
        ButtonEffectSoundListener.SetButtonSound(m_PasswordRulePage_Mask, EffectSound.UI_Close, EffectSound.UI_Choose);


        EventTriggerListener.Get(m_CloseBtn).onClick += ClosePlayerInfoUI;
        ButtonEffectSoundListener.SetButtonSound(m_CloseBtn, EffectSound.UI_Close, EffectSound.UI_Choose);

        // Clicking the background mask closes the panel like the close button, but plays no choose
        // sound.
        EventTriggerListener.Get(m_MaskBG).onClick += ClosePlayerInfoUI;
        ButtonEffectSoundListener.SetButtonSound(m_MaskBG, EffectSound.UI_Close, EffectSound.None);

        // Clicks are taken only on the disabled tab images. The active image is switched on over
        // the disabled one when its tab opens.
        EventTriggerListener.Get(m_RecordListBtn_Disable).onClick += OnClick_TabObj;
        ButtonEffectSoundListener.SetButtonSound(m_RecordListBtn_Disable, EffectSound.UI_Page, EffectSound.None);

        EventTriggerListener.Get(m_InvitorListBtn_Disable).onClick += OnClick_TabObj;
        ButtonEffectSoundListener.SetButtonSound(m_InvitorListBtn_Disable, EffectSound.UI_Page, EffectSound.None);

        EventTriggerListener.Get(m_CardLevel_Disable).onClick += OnClick_TabObj;
        ButtonEffectSoundListener.SetButtonSound(m_CardLevel_Disable, EffectSound.UI_Page, EffectSound.None);

        EventTriggerListener.Get(m_RecordPage_SearchDate).onClick += ClickOpenCalendarUI;

        EventTriggerListener.Get(m_Popup_InvitorPage_CloseBtn).onClick += ClosePopupInvitorPage;
        ButtonEffectSoundListener.SetButtonSound(m_Popup_InvitorPage_CloseBtn, EffectSound.UI_Close, EffectSound.UI_Choose);

        EventTriggerListener.Get(m_Popup_InvitorPage_Mask).onClick += ClosePopupInvitorPage;
        ButtonEffectSoundListener.SetButtonSound(m_Popup_InvitorPage_Mask, EffectSound.UI_Close, EffectSound.None);

        // Opens the separate SelectGameUI picker instead of the inline list that ShowGameList
        // toggles.
        EventTriggerListener.Get(m_GameList_SelectGame).onClick += (p) =>
        {
            m_selectGameUI.gameObject.SetActive(true);
            m_selectGameUI.gameObject.GetComponent<SelectGameUI>().AddEsc();
        };

        EventListener.Get(m_RecordPage_searchBtn).Add(
            (p) =>
            {
                ClickSearchRecord();
            },
            EventTriggerType.PointerClick);

        EventTriggerListener.Get(m_NextPageBtn).onClick += ClickNextPageBtn;
        EventTriggerListener.Get(m_PrePageBtn).onClick += ClickPrePageBtn;
        EventTriggerListener.Get(m_HomePageBtn).onClick += ClickHomePageBtn;
        EventTriggerListener.Get(m_EndPageBtn).onClick += ClickEndPageBtn;

        //錢管家->獲利領匯率
        EventTriggerListener.Get(m_m_DailyRevExpPage_SearchDate).onClick = OnClick_DayTimeRoll;
        EventListener.Get(m_DailyRevExp_searchBtn).Add(
            (p) =>
            {
                // Passes null, since ClickSearchRecord takes no object and branches on
                // mTabPageStatus. While the exchange tab is active, this runs the exchange search.
                OnClick_DailyRevExp_Search(null);
            },
            EventTriggerType.PointerClick);

        EventTriggerListener.Get(m_ResetHeadIconBtn).onClick += OpenPhotoTaker;
        ButtonEffectSoundListener.SetButtonSound(m_ResetHeadIconBtn, EffectSound.UI_Close, EffectSound.UI_Choose);

        // Defaults set before the tab lists exist. The OnClick_TabObj call at the end of init then
        // moves mTabPageStatus to CardLevel.
        mTabPageStatus = PlayerinfoTab.GameRecord;
        GameRecord_SelectTime = User.instance.Game2LocalTime;
        DailyRevExp_SelectTime = User.instance.Game2LocalTime;
        m_TabOnPageSControl = new List<GameObject>() { m_RecordListBtn, m_InvitorListBtn, m_CardLevelBtn };
        m_PageSContentControl = new List<GameObject>() { m_RecordPage, m_InvitorPage, m_CardLevelPage };

        // Runs after the tab lists and dates are set. InitGameList must run only once, because it
        // appends to m_GameTypeList without clearing it.
        InitPlayerInfo();
        InitGameList();
        m_CalendarUI.InitCalendar();

        // Replies reach HandleEvent for these message ids. They are then processed on the main
        // update loop by MessageQueueHandle.
        addEventListener(MessageTypeID.S_GET_CHARACTER_INFO_RESPONSE, this);
        addEventListener(MessageTypeID.S_SEARCH_CHARACTER_GAME_INFO_BY_DATE, this);
        addEventListener(MessageTypeID.S_CHARACTER_INFO_GET_DOWN_LINE_LIST_RESPONSE, this);
        addEventListener(MessageTypeID.S_CHARACTER_INFO_GET_COMMISSION_DETAIL_RESPONSE, this);
        addEventListener(MessageTypeID.S_GET_DAILY_EXCHANGE_RESPONSE, this);
        addEventListener(MessageTypeID.S_SEARCH_ITEM_TYPE_GAME_RECORD_BY_DATE_RESPONSE, this);

        // Passing the card-level disabled button opens tab 2, so the panel first appears on the
        // card-level page.
        OnClick_TabObj(m_CardLevel_Disable);
    }

    /// <summary>
    /// Each open registers hideUI on the Esc stack and sets the C hotkey mode. It then asks for
    /// character info, whose reply decides whether the head-icon button shows, and resets the game
    /// list and calendar.
    /// </summary>
    public override void showUI()
    {
        HotKeyManager.Escmanger.Add(hideUI);
        HotKeyManager.NowUse = HotKeyManager.UseKey.KeyC;
        HotKeyManager.HotkeyObjList.Add(this);

        base.showUI();
        CheckIsOpenResetNickNameTips();
        MessageHandler.instance.send(MessageTypeID.C_GET_CHARACTER_INFO_REQUEST);
        ShowGameList(false);
        m_CalendarUI.HideCalendarUI();
        // Hidden again on every open until the S_GET_CHARACTER_INFO_RESPONSE reply turns it back
        // on.
        m_ResetHeadIconBtn.SetActive(false);
        CardLevelPage.ShowUI();
    }

    /// <summary>
    /// Closes one layer per call, innermost first: the rule page, then the reset form, then the
    /// whole panel. Only closing the whole panel clears the Esc stack and hotkey registration.
    /// </summary>
    public override void hideUI()
    {
        if (m_PasswordRulePage.activeSelf)  //密碼規則頁
            m_PasswordRulePage.SetActive(false);
        else if (m_ResetPassword_Page.activeSelf)//結算關閉按鈕
        {
            m_ResetPassword_Page.SetActive(false);

            HotKeyManager.TextInput = false;
            HotKeyManager.NowUse = HotKeyManager.UseKey.KeyC;
        }
        else
        {
            base.hideUI();
            // The close sound plays here only when Escape was pressed this frame. Mouse closes
            // already get their sound from the button sound listeners.
            if (Input.GetKeyDown(KeyCode.Escape))
            {
                AudioManager.instance.EffectSound_Play(EffectSound.UI_Close);
            }
            // Clears every Esc handler, including the popup's EscInvitorPage if it was still
            // registered.
            HotKeyManager.Escmanger.Clear();
            HotKeyManager.HotkeyObjList.Remove(this);
            HotKeyManager.NowUse = HotKeyManager.UseKey.none;
        }
    }

    /// <summary>
    /// Handles at most one queued server message per frame. It also refreshes the reset form's Tab
    /// focus handling and confirm button state.
    /// </summary>
    public override void Update(float dt)
    {
        MessageQueueHandle();
        CheckPassword();
    }

    //pageup down 用來快捷換頁 不能刪除
    void pageUpDown.PageUp()
    {
        ClickPrePageBtn(null);
    }

    void pageUpDown.PageDown()
    {
        ClickNextPageBtn(null);
    }

    /// <summary>
    /// Home and End go straight to ChangePage, which moves only the shared record/downline counters
    /// whatever tab is active.
    /// </summary>
    void pageUpDown.PageHome()
    {
        ChangePage(1);
    }

    void pageUpDown.PageEnd()
    {
        ChangePage(m_GameRecordMaxPage);
    }

    /// <summary>
    /// Enter submits the reset form only while the form is open and the rule page is not covering
    /// it.
    /// </summary>
    void EnterInterface.Enter()
    {
        if (m_ResetPassword_Page.activeSelf && !m_PasswordRulePage.activeSelf)  //密碼規則頁
        {
            ResetPasswordConfirmBtnClick(null);
        }
    }

    //--------------------------------玩家紀錄------------------------------------------
    private void InitPlayerInfo()
    {
        UpdatePlayerAttr();
        Image image = m_Head.transform.Find("Mask/HeadSprite").GetComponent<Image>();
        UIManager.instance.GetUI<PhotoTakerUI>().RegistHeadImage(true, image);
        image.sprite = User.instance.Get_Sprite_Facephoto(User.instance.userData.FacePhoto);
    }

    /// <summary>
    /// Builds the inline game list by cloning the template "Text" child once per game type. Each
    /// clone is named with its type key, so ClickGameName can read the key back from obj.name. The
    /// template itself keeps string 21323.
    /// </summary>
    private void InitGameList()
    {
        Dictionary<string, GameTypeInfo> gameTypeTable = BasicSetting_AMFConfig.instance.GetGameTypeTable();

        foreach (var kvp in gameTypeTable)
        {
            m_GameTypeList.Add(kvp.Key);
        }

        int gamesCount = m_GameTypeList.Count;
        // Sizes the list before the clones are added. For example, 6 types give 55 + 29 * 6 = 229.
        m_GameList_Games.GetComponent<RectTransform>().sizeDelta
            = new Vector2(m_GameList_Games.GetComponent<RectTransform>().sizeDelta.x, m_GameList_height + m_GameList_heightInterval * gamesCount);

        GameObject item = m_GameList_Games.transform.Find("Text").gameObject;
        item.GetComponent<Text>().text = StringTable_AMFConfig.instance.GetString(21323);
        for (int i = 0; i < gamesCount; ++i)
        {
            // Clones keep local scale 1 and are parented without keeping world position, so they
            // lay out inside the list's RectTransform.
            GameObject gameListObj= UnityEngine.Object.Instantiate(item);
            gameListObj.GetComponent<Text>().text = BasicSetting_AMFConfig.instance.GetGameName(m_GameTypeList[i]);
            gameListObj.GetComponent<RectTransform>().SetParent(m_GameList_Games.transform, false);
            gameListObj.GetComponent<RectTransform>().localScale = Vector3.one;
            gameListObj.name = m_GameTypeList[i];
            EventTriggerListener.Get(gameListObj).onClick += ClickGameName;
        }
    }

    private void ClickGameSelect(GameObject obj)
    {
        ShowGameList(true);
    }

    private void ClickGames(GameObject obj)
    {
        ShowGameList(false);
    }

    /// <summary>
    /// The clicked clone's name is the game type key. It updates both the label and the type used
    /// by the next search.
    /// </summary>
    private void ClickGameName(GameObject obj)
    {
        ShowGameList(false);
        m_GameName.text = BasicSetting_AMFConfig.instance.GetGameName(obj.name);
        m_NowSelectGameType = obj.name;
    }

    /// <summary>
    /// Sets the label and the selected game type from a type key, like ClickGameName but without
    /// hiding the inline list.
    /// </summary>
    public void SetSelectGame(string gameType)
    {
        m_GameName.text = BasicSetting_AMFConfig.instance.GetGameName(gameType);
        m_NowSelectGameType = gameType;
    }

    /// <summary>
    /// The header and the dropdown list are never shown together: one is hidden whenever the other
    /// is shown.
    /// </summary>
    private void ShowGameList(bool visible)
    {
        m_GameList_SelectGame.SetActive(!visible);
        m_GameList_Games.SetActive(visible);
    }

    /// <summary>
    /// The level format string receives level, current exp and exp needed, in that order. Paying
    /// players see GetMoney under string 1905010, and free players see TrialCoin under 1905011.
    /// </summary>
    public void UpdatePlayerAttr()
    {
        m_Name.text = User.NickNameFormat(User.instance.userData.NickName, "#83e0f1", 24);

        decimal toNextLevelExp = User.instance.userData.ToNextLevelExp;
        decimal currentExp = User.instance.userData.CurrentExp;
        int level = User.instance.userData.Level;
        string lvStr = StringTable_AMFConfig.instance.GetString(1905008);
        m_LV.text = string.Format(lvStr, level, currentExp, toNextLevelExp);

        string vStr = StringTable_AMFConfig.instance.GetString(1905009);
        m_VIP.text = string.Format(vStr, User.instance.userData.VIP);

        if (!User.instance.userData.IsFreePlayer())
        {
            string mStr = StringTable_AMFConfig.instance.GetString(1905010);
            m_Money.text = string.Format(mStr, User.instance.userData.GetMoney());
        }
        else
        {
            string mStr = StringTable_AMFConfig.instance.GetString(1905011);
            m_Money.text = string.Format(mStr, User.instance.userData.TrialCoin);
        }
    }

    //切換紀錄與邀請
    private void ChangeList(bool isRecordList)
    {
        ClearToChangeList();

        m_bIsRecordList = isRecordList;
        m_GameRecordNowPage = 1;

        if (isRecordList)
        {
            m_RecordListBtn.SetActive(true);
            m_RecordPage.SetActive(true);
            m_RecordListBtn.transform.SetAsLastSibling();
        }
        else
        {
            m_InvitorListBtn.SetActive(true);
            m_InvitorPage.SetActive(true);
            m_InvitorListBtn.transform.SetAsLastSibling();

            MessageHandler.instance.send(MessageTypeID.C_CHARACTER_INFO_GET_DOWN_LINE_LIST_REQUEST, new CGetDownLineListRequest(m_GameRecordNowPage, m_iRevExpPage_EntryCount));
        }
    }

    /// <summary>
    /// Clears the active row set, unlocks paging and rewrites the page label. It then fills rows
    /// from the current page's slice. Rows beyond the end of the data stay cleared.
    /// </summary>
    private void UpdateList()
    {
        ClearAllInfo();

        m_bChangePage = false;
        m_PageNumber.text = m_GameRecordNowPage + " / " + m_GameRecordMaxPage;

        if (m_bIsRecordList)
        {
            //戰績更新資訊
            m_FieldTitle_Bet.text = StringTable_AMFConfig.instance.GetString(60200196);
            m_FieldTitle_Score.text = StringTable_AMFConfig.instance.GetString(60200198);
            m_FieldTitle_Gain.text = StringTable_AMFConfig.instance.GetString(60200199);

            // The first list index for this page. For example, page 3 starts at (3 - 1) * 4 = 8
            // and fills rows from items 8 to 11, stopping early if the list is shorter.
            int itemx = (m_GameRecordNowPage - 1) * m_iRecordPage_EntryCount;
            // "QUANOTRA" records come from the item-type list and keep the default field titles. All
            // other types replace the titles and read m_GameLogInfoList.
            if(m_NowSelectGameType == "QUANOTRA")
            {
                // itemx and i advance together, so row i shows list item itemx. Null list items
                // leave their row blank.
                for (int i = 0; i < m_RecordEntrySetList.Count && m_GameLogInfoList_Item.Count > itemx; ++itemx, ++i)
                {
                    ItemTypeGameLogInfo info = m_GameLogInfoList_Item[itemx];
                    if (info != null)
                    {
                        m_RecordEntrySetList[i].SetContent(m_GameName.text, info);
                    }
                }
            }
            else
            {
                m_FieldTitle_Bet.text = StringTable_AMFConfig.instance.GetString(21315);
                m_FieldTitle_Score.text = StringTable_AMFConfig.instance.GetString(41307);
                m_FieldTitle_Gain.text = StringTable_AMFConfig.instance.GetString(21330);
                for (int i = 0; i < m_RecordEntrySetList.Count&& m_GameLogInfoList.Count > itemx; ++itemx, ++i)
                {
                
                    GameLogInfo info = m_GameLogInfoList[itemx];
                    if (info != null)
                    {
                        m_RecordEntrySetList[i].SetContent(m_GameName.text, info);
                    }
                }

            }

        }
        else
        {
            //邀請更新資訊
            for (int i = 0; i < m_InvitorEntrySetList.Count && i < m_NowPageDownLineInfoList.Count; ++i)
            {
                DownLineInfo info = m_NowPageDownLineInfoList[i];
                if (info != null)
                {
                    m_InvitorEntrySetList[i].SetContent(info.getName(), info.getLevel().ToString(), info.getComValue(), info.getComRate(), info.getDownLineGuid());
                }
            }
        }
    }

    //更新下線匯率
    private void UpdatePopupInvitorPage(List<ComSumInfo> comSumInfoList)
    {
        ClearPopupInvitorPage();
        List<CommissionRateInfo> comRateInfoList = LevelInfo_AMFConfig.instance.GetComRateInfoList();
        for (int i = 0; i < m_ComRateEntrySetList.Count && i < comRateInfoList.Count; ++i)
        {
            string comSumStr = "0";
            // The first matching range id wins, and any later entries with the same id are
            // ignored.
            for (int x = 0; x < comSumInfoList.Count; ++x)
            {
                if (comSumInfoList[x].getRangeId() == comRateInfoList[i].getRangeId())
                {
                    comSumStr = comSumInfoList[x].getComSum();
                    break;
                }
            }
            string levelStr = comRateInfoList[i].getLvBeg().ToString() + "~" + comRateInfoList[i].getLvEnd().ToString();
            m_ComRateEntrySetList[i].SetContent(levelStr, comRateInfoList[i].getComRate().ToString(), comSumStr);
        }

        m_Popup_InvitorPage.SetActive(true);
        HotKeyManager.Escmanger.Add(EscInvitorPage);
    }

    public void SetPopupInvitorPagePlayerName(string name)
    {
        m_Popup_InvitorPage_PlayerName.text = name;
    }

    public void SetPopupRecordPage(GameLogInfo info)
    {
    }

    private void ClearPopupRecordPage()
    {

    }

    private void ClearPopupInvitorPage()
    {
        for (int i = 0; i < m_ComRateEntrySetList.Count; ++i)
        {
            m_ComRateEntrySetList[i].ClearContent();
        }
    }

    /// <summary>
    /// Clears only the row set that m_bIsRecordList selects. The other set keeps its text.
    /// </summary>
    private void ClearAllInfo()
    {
        if (m_bIsRecordList)
        {
            for (int i = 0; i < m_RecordEntrySetList.Count; ++i)
            {
                m_RecordEntrySetList[i].ClearContent();
            }
        }
        else
        {
            for (int i = 0; i < m_InvitorEntrySetList.Count; ++i)
            {
                m_InvitorEntrySetList[i].ClearContent();
            }
        }
    }
    //隱藏介面
    private void ClearToChangeList()
    {
        m_RecordListBtn.SetActive(false);
        m_InvitorListBtn.SetActive(false);

        m_RecordPage.SetActive(false);
        m_InvitorPage.SetActive(false);

        m_Popup_InvitorPage.SetActive(false);
        HotKeyManager.Escmanger.Remove(EscInvitorPage);
    }


    /// <summary>
    /// Page count is the ceiling of entries / 4, with a minimum of 1. For example, 9 entries give 9
    /// / 4 = 2, and the remainder 1 makes 3. 3 entries or 0 entries give 1 page.
    /// </summary>
    private void ClickRecordList(GameObject obj)
    {
        ChangeList(true);
        m_GameRecordNowPage = 1;
        m_GameRecordMaxPage = 1;
        if (m_GameLogInfoList.Count / m_iRecordPage_EntryCount > 0)
        {
            m_GameRecordMaxPage = m_GameLogInfoList.Count / m_iRecordPage_EntryCount;
            if (m_GameLogInfoList.Count % m_iRecordPage_EntryCount > 0)
                m_GameRecordMaxPage++;
        }
        UpdateList();
    }

    private void ClickInvitorList(GameObject obj)
    {
        if (m_playerIdentityType == 0)  //一般玩家直接return
            return;
        ChangeList(false);
    }

    /// <summary>
    /// Opens the calendar on the record tab's selected date. SetSearchDay is the callback that
    /// receives the picked date.
    /// </summary>
    private void ClickOpenCalendarUI(GameObject AA)
    {
        if (GameRecord_SelectTime.Day == 0 && GameRecord_SelectTime.Month == 0 && GameRecord_SelectTime.Year == 0)
        {
            m_CalendarUI.SetTimeToOpenUI(User.instance.Game2LocalTime, SetSearchDay);
        }
        else
        {
            m_CalendarUI.SetTimeToOpenUI(GameRecord_SelectTime, SetSearchDay);
        }
    }

    /// <summary>
    /// Stores the picked date for the active tab and writes it as year/MM/dd. For example, month 3
    /// day 7 prints as "/03/07". On the card-level tab the pick is ignored.
    /// </summary>
    public void SetSearchDay(DateTime SearchTime)
    {
        switch (mTabPageStatus)
        {
            case PlayerinfoTab.GameRecord:
                GameRecord_SelectTime = SearchTime;
                m_RecordPage_SearchDate_Text.text = SearchTime.Year.ToString() + "/" + string.Format("{0:00}", SearchTime.Month) + "/" + string.Format("{0:00}", SearchTime.Day);
                break;
            case PlayerinfoTab.DailyRevExp:
                DailyRevExp_SelectTime = SearchTime;
                m_DailyRevExp_SearchDate_Text.text = SearchTime.Year.ToString() + "/" + string.Format("{0:00}", SearchTime.Month) + "/" + string.Format("{0:00}", SearchTime.Day);
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// 玩家的戰績查詢按鈕
    /// </summary>
    public void ClickSearchRecord()
    {
        switch (mTabPageStatus)
        {
            case PlayerinfoTab.GameRecord:
                // No game chosen yet: shows string 21323 and sends nothing.
                if (string.IsNullOrEmpty(m_NowSelectGameType))
                {
                    MessageBoxUI msgBox = UIManager.instance.GetUI<MessageBoxUI>();
                    msgBox.ShowLobbyWindow(StringTable_AMFConfig.instance.GetString(21323), MessageBoxType.BOX_OK);
                    return;
                }

                //在遊戲內不能查詢開獎資訊
                if (m_NowSelectGameType == User.instance.GameName && GameManager.instance.IsPlayingInBetState())
                {
                    MessageBoxUI msgBox = UIManager.instance.GetUI<MessageBoxUI>();
                    msgBox.ShowLobbyWindow(StringTable_AMFConfig.instance.GetString(1901054), MessageBoxType.BOX_OK);
                    return;
                }

                // The label only gets slash-separated text from SetSearchDay. Fewer than three
                // parts means no date has been picked since the label was set up.
                string[] aSplitResult = m_RecordPage_SearchDate_Text.text.Split('/');

                if (aSplitResult.Length < 3)
                {
                    string contentStr = StringTable_AMFConfig.instance.GetString(1905012);
                    MessageBoxUI msgBox = UIManager.instance.GetUI<MessageBoxUI>();
                    msgBox.ShowLobbyWindow(contentStr, MessageBoxType.BOX_OK);
                    return;
                }

                int iYear = GameRecord_SelectTime.Year;
                int iMonth = GameRecord_SelectTime.Month;
                int iDay = GameRecord_SelectTime.Day;

                // If any of these range checks fails, nothing is sent and no message is shown. The
                // calendar is still hidden at the end.
                if (iYear > 0)
                {
                    if (iYear <= User.instance.Game2LocalTime.Year)
                    {
                        if (iMonth > 0 && iMonth <= 12)
                        {
                            if (iDay > 0 && iDay <= 31)
                            {
                                DateTime tempTime = GameRecord_SelectTime;
                                // Converts the picked local date to the long timestamp the request
                                // carries, using the login time zone.
                                long iTransTime = TimerManager.instance.transLongTime(tempTime, LoginConfig.localTimeZone, 10000);

                                if(m_NowSelectGameType == "QUANOTRA")
                                {
                                    CGetItemTypeGameRecordRequest cRecord = new CGetItemTypeGameRecordRequest();

                                    cRecord.setDate(iTransTime);
                                    cRecord.setGameType(m_NowSelectGameType);
                                    // The completion callback re-enables the search button. The
                                    // reply handler in MessageQueueHandle also re-enables it.
                                    MessageHandler.instance.send(MessageTypeID.C_SEARCH_ITEM_TYPE_GAME_RECORD_BY_DATE_REQUEST, cRecord, (object a) => {
                                        if (m_RecordPage_searchBtn != null)
                                            m_RecordPage_searchBtn.interactable = true;
                                    });                                
                                }
                                else
                                {
                                    MessageHandler.instance.send(MessageTypeID.C_SEARCH_CHARACTER_GAME_INFO_BY_DATE,
                                        new CharacterInfoRequest(iTransTime, m_NowSelectGameType), (object a) =>
                                        {
                                            if (m_RecordPage_searchBtn != null)
                                                m_RecordPage_searchBtn.interactable = true;
                                        });
                                }
                                // Disabled after the request is queued. This blocks repeat
                                // searches until one of the re-enable paths runs.
                                m_RecordPage_searchBtn.interactable = false;
                            }
                        }
                    }
                }
                break;

            case PlayerinfoTab.DailyRevExp:
                string[] SearchResult = m_DailyRevExp_SearchDate_Text.text.Split('/');

                if (SearchResult.Length < 3)
                {
                    string contentStr = StringTable_AMFConfig.instance.GetString(1905012);
                    MessageBoxUI msgBox = UIManager.instance.GetUI<MessageBoxUI>();
                    msgBox.ShowLobbyWindow(contentStr, MessageBoxType.BOX_OK);
                    return;
                }

                int SearchYear = DailyRevExp_SelectTime.Year;
                int SearchMonth = DailyRevExp_SelectTime.Month;
                int SearchDay = DailyRevExp_SelectTime.Day;

                if (SearchYear > 0)
                {
                    if (SearchYear <= User.instance.Game2LocalTime.Year)
                    {
                        if (SearchMonth > 0 && SearchMonth <= 12)
                        {
                            if (SearchDay > 0 && SearchDay <= 31)
                            {
                                // The exchange search sends only DailyRevExp_SelectTime. The
                                // parsed label text serves only to confirm a date was picked.
                                RevExpSend_Server();
                            }
                        }
                    }
                }
                break;
            default:
                break;
        }
        // Reached on every path that does not return early, including searches that sent nothing.
        m_CalendarUI.HideCalendarUI();
    }

    /// <summary>
    /// On the record tab, the record view pages locally while the downline view requests the next
    /// page and locks paging. The exchange tab passes code 2 (next) to RevExp_DataPageChange.
    /// </summary>
    private void ClickNextPageBtn(GameObject obj)
    {
        switch (mTabPageStatus)
        {
            case PlayerinfoTab.GameRecord:
                if (!m_bChangePage)
                {
                    if (m_GameRecordNowPage < m_GameRecordMaxPage)
                    {
                        m_GameRecordNowPage++;
                        if (!m_bIsRecordList)
                        {
                            MessageHandler.instance.send(MessageTypeID.C_CHARACTER_INFO_GET_DOWN_LINE_LIST_REQUEST, new CGetDownLineListRequest(m_GameRecordNowPage, m_iRevExpPage_EntryCount));
                            m_bChangePage = true;
                        }
                        else
                        {
                            UpdateList();
                        }
                    }
                }
                break;
            case PlayerinfoTab.DailyRevExp:
                RevExp_DataPageChange(2);
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Same as ClickNextPageBtn but moves back. The exchange tab passes code 1 (previous).
    /// </summary>
    private void ClickPrePageBtn(GameObject obj)
    {
        switch (mTabPageStatus)
        {
            case PlayerinfoTab.GameRecord:
                if (!m_bChangePage)
                {
                    if (m_GameRecordNowPage > 1)
                    {
                        m_GameRecordNowPage--;
                        if (!m_bIsRecordList)
                        {
                            MessageHandler.instance.send(MessageTypeID.C_CHARACTER_INFO_GET_DOWN_LINE_LIST_REQUEST, new CGetDownLineListRequest(m_GameRecordNowPage, m_iRevExpPage_EntryCount));
                            m_bChangePage = true;
                        }
                        else
                        {
                            UpdateList();
                        }
                    }
                }
                break;
            case PlayerinfoTab.DailyRevExp:
                RevExp_DataPageChange(1);
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Record tab: jumps to page 1 through ChangePage. Exchange tab: code 3 (first page).
    /// </summary>
    private void ClickHomePageBtn(GameObject AA)
    {
        switch (mTabPageStatus)
        {
            case PlayerinfoTab.GameRecord:
                ChangePage(1);
                break;
            case PlayerinfoTab.DailyRevExp:
                RevExp_DataPageChange(3);
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Record tab: jumps to the last page. Exchange tab: code 4 (last page).
    /// </summary>
    private void ClickEndPageBtn(GameObject AA)
    {
        switch (mTabPageStatus)
        {
            case PlayerinfoTab.GameRecord:
                ChangePage(m_GameRecordMaxPage);
                break;
            case PlayerinfoTab.DailyRevExp:
                RevExp_DataPageChange(4);
                break;
            default:
                break;
        }

    }

    /// <summary>
    /// Ignores the request while a downline request is pending, when the target is out of 1 to max,
    /// or when it is already the current page. Otherwise it redraws locally or requests the page
    /// from the server.
    /// </summary>
    private void ChangePage(int index)
    {
        if (m_bChangePage || index < 1 || index > m_GameRecordMaxPage)
            return;

        if (index == m_GameRecordNowPage)
            return;

        m_GameRecordNowPage = index;
        if (!m_bIsRecordList)
        {
            MessageHandler.instance.send(MessageTypeID.C_CHARACTER_INFO_GET_DOWN_LINE_LIST_REQUEST, new CGetDownLineListRequest(m_GameRecordNowPage, m_iRevExpPage_EntryCount));
            m_bChangePage = true;
        }
        else
        {
            UpdateList();
        }
    }

    private void ClosePlayerInfoUI(object obj)
    {
        hideUI();
    }

    #region personinfo
    /// <summary>
    /// 更改密碼結果
    /// </summary>
    /// <param name="response"></param>
    public void CallResetPassdWordResult(string response)
    {
        ResetPassdWordResult(response);
    }

    /// <summary>
    /// 更改密碼結果
    /// </summary>
    /// <param name="response"></param>
    private void ResetPassdWordResult(string response)
    {
        // An empty response shows a message and clears the form. Like the other failure paths,
        // it hides the waiting indicator.
        if (string.IsNullOrEmpty(response))
        {
            callMessageBoxUI(StringTable_AMFConfig.instance.GetString(1405015), (a) =>
            {
                ClearData();
                UIManager.instance.SetWaitingUIshow(false);
            });
            return;
        }

        JObject type = null;
        try
        {
            // A reply that is not valid JSON shows string 1405016, logs the exception and clears
            // the form.
            type = JObject.Parse(response);
        }
        catch (Exception e)
        {
            callMessageBoxUI(StringTable_AMFConfig.instance.GetString(1405016), (a) =>
            {
                ClearData();
                UIManager.instance.SetWaitingUIshow(false);
            });
            Debuger.LogError("RegisterResult Exception : " + e.ToString());
            return;
        }

        string errcode = type.Value<string>("errcode");
        string errMsg = type.Value<string>("errmsg");

        // Any non-empty errcode is a failure. The platform error table's text replaces the
        // server's errmsg unless the lookup returns an empty string.
        if (!string.IsNullOrEmpty(errcode))
        {
            string tips = MultiCountry_DataConfig.Platform_ErrorMsgGet(errcode);
            if (tips != string.Empty)
            {
                errMsg = tips;
            }

            callMessageBoxUI(errMsg, (a) =>
             {
                 ClearData();
                 UIManager.instance.SetWaitingUIshow(false);
             });
            return;
        }

        UIManager.instance.SetWaitingUIshow(false);
        callMessageBoxUI(StringTable_AMFConfig.instance.GetString(1102026), (a) =>
        {
            // Goes through hideUI, which closes the reset form here because the rule page is not
            // open.
            CloseResetPassword_Page(null);
        });
    }

    /// <summary>
    /// 清除頁面資料
    /// </summary>
    private void ClearData()
    {
        m_Input_prePassword.text = string.Empty;
        m_Input_Password.text = string.Empty;
        m_Input_rePassword.text = string.Empty;
        m_Input_prePassword.interactable = true;
        m_Input_Password.interactable = true;
        m_Input_rePassword.interactable = true;
        m_ResetPassword_ConfirmBtn.interactable = false;

        m_prePassword = string.Empty;
        m_Password = string.Empty;
        m_rePassword = string.Empty;
    }

    /// <summary>
    /// 密碼更新頁面
    /// </summary>
    /// <param name="obj"></param>
    private void OpenResetPassword_Page(object obj)
    {
        HotKeyManager.NowUse = HotKeyManager.UseKey.none;
        HotKeyManager.TextInput = true;
        ClearData();

        m_openid = User.instance.OpenID;    //openID
        if (string.IsNullOrEmpty(m_openid))  //遊戲server取得openID
        {
            MessageHandler.instance.send(MessageTypeID.C_GET_OP_ID_REQUEST, MessageTypeID.S_GET_OP_ID_RESPONSE, null,
                (resObj) =>
                {
                    // A reply of the wrong type, or an error code, leaves the form closed with no
                    // message.
                    SOPIDResponse response = resObj as SOPIDResponse;
                    if (response == null)
                        return;

                    int errorCode = response.getErrorCode();
                    if (MessageErrorCodeManager.instance.CheckReturnSucess(errorCode.ToString()))
                    {
                        User.instance.OpenID = response.getOpID();
                        m_ResetPassword_Page.SetActive(true);
                    }
                },
                (timeObj) =>//timeout
                {
                    //Timeout handing
                    UIManager.instance.SetWaitingUIshow(false);

                    string errorStr = StringTable_AMFConfig.instance.GetString(1901058);
                    MessageBoxUI msgBox = UIManager.instance.GetUI<MessageBoxUI>();
                    msgBox.ShowSystemWindow(errorStr, MessageBoxType.BOX_OK, null, null, null, null, false, null, true, 7f, 548);
                });
        }
        else
        {
            m_ResetPassword_Page.SetActive(true);
        }
    }

    /// <summary>
    /// 開啟自拍頁
    /// </summary>
    /// <param name="_btn"></param>
    private void OpenPhotoTaker(GameObject _btn)
    {
        PhotoTakerUI photoTakerUI = UIManager.instance.GetUI<PhotoTakerUI>();
        photoTakerUI.showUI(null);
    }

    /// <summary>
    /// 密碼更新頁面關閉
    /// </summary>
    /// <param name="obj"></param>
    private void CloseResetPassword_Page(object obj)
    {
        hideUI();
    }

    /// <summary>
    /// 開啟密碼規則
    /// </summary>
    /// <param name="obj"></param>
    private void OpenPasswordRule_Page(object obj)
    {
        HotKeyManager.NowUse = HotKeyManager.UseKey.none;
        m_PasswordRulePage.SetActive(true);
    }

    /// <summary>
    /// Snapshot of the three inputs taken when confirm is pressed, plus the OpenID sent with the
    /// request. ClearData empties the password copies.
    /// </summary>
    private string m_prePassword = string.Empty;
    private string m_Password = string.Empty;
    private string m_rePassword = string.Empty;
    private string m_openid = string.Empty;
    /// <summary>
    /// 密碼更新頁面確認按鈕按下
    /// </summary>
    /// <param name="obj"></param>
    private void ResetPasswordConfirmBtnClick(object obj)
    {
        Action reset = () =>
        {
            m_Input_prePassword.text = string.Empty;
            m_Input_Password.text = string.Empty;
            m_Input_rePassword.text = string.Empty;
        };

        m_prePassword = m_Input_prePassword.text;
        m_Password = m_Input_Password.text;
        m_rePassword = m_Input_rePassword.text;

        if (string.IsNullOrEmpty(m_Input_prePassword.text))
        {
            callMessageBoxUI(StringTable_AMFConfig.instance.GetString(1302002), (a) =>
            {
                reset();
            });
            return;
        }

        if (string.IsNullOrEmpty(m_Input_Password.text))
        {
            callMessageBoxUI(StringTable_AMFConfig.instance.GetString(1302003), (a) =>
            {
                reset();
            });
            return;
        }

        if (string.IsNullOrEmpty(m_Input_rePassword.text))
        {
            callMessageBoxUI(StringTable_AMFConfig.instance.GetString(1302004), (a) =>
            {
                reset();
            });
            return;
        }

        if (m_Password == m_prePassword)
        {
            callMessageBoxUI(StringTable_AMFConfig.instance.GetString(1302005), (a) =>
            {
                reset();
            });
            return;
        }

        if (m_Password != m_rePassword)
        {
            callMessageBoxUI(StringTable_AMFConfig.instance.GetString(1302006), (a) =>
            {
                reset();
            });
            return;
        }

        // Only the repeated password is format-checked, which is enough because the check before
        // it made it equal to the new one.
        if (!PlayerPlatform.Instance.IsPassword(m_rePassword))
        {
            callMessageBoxUI(StringTable_AMFConfig.instance.GetString(1405022), (a) =>
            {
                reset();
            });
            return;
        }

        // The inputs stay locked until ClearData runs on a failed result.
        m_Input_prePassword.interactable = false;
        m_Input_Password.interactable = false;
        m_Input_rePassword.interactable = false;

        // OpenID is read again at submit, since OpenResetPassword_Page may have filled it from a
        // server reply.
        m_openid = User.instance.OpenID;    //openID
        Dictionary<string, string> resetPasswordDic = SetRestPsdDic(m_prePassword, m_Password, m_rePassword, m_openid);
        Debuger.Log("Call PlayerResetPassword Api");

        // The waiting indicator stays up until ResetPassdWordResult handles the reply.
        UIManager.instance.SetWaitingUIshow(true, 1302007);
        PlayerPlatform.Instance.PlayerResetPassword(resetPasswordDic);
    }

    /// <summary>
    /// Runs every frame, but only while the reset form is visible. Tab moves focus old, new,
    /// repeat, then back to old, and confirm is enabled only when all three fields hold text.
    /// </summary>
    private void CheckPassword()
    {
        Action tabCanCutText = () =>
        {
            if (Input.GetKeyDown(KeyCode.Tab))
            {
                if (m_Input_prePassword.isFocused)
                    m_Input_Password.Select();
                else if (m_Input_Password.isFocused)
                    m_Input_rePassword.Select();
                else if (m_Input_rePassword.isFocused)
                    m_Input_prePassword.Select();
            }
        };

        Action enableConfirm = () =>
        {
            if (string.IsNullOrEmpty(m_Input_prePassword.text) ||
                string.IsNullOrEmpty(m_Input_Password.text) ||
                string.IsNullOrEmpty(m_Input_rePassword.text))
            {
                m_ResetPassword_ConfirmBtn.interactable = false;
            }
            else
            {
                m_ResetPassword_ConfirmBtn.interactable = true;
            }
        };

        if (m_ResetPassword_Page.activeSelf)
        {
            tabCanCutText();
            enableConfirm();
        }
    }
    #endregion personinfo

    /// <summary>
    /// Click handler for the popup's close button and mask. It does the same as EscInvitorPage,
    /// which the Esc stack calls without an argument.
    /// </summary>
    private void ClosePopupInvitorPage(object obj)
    {
        m_Popup_InvitorPage.SetActive(false);
        HotKeyManager.Escmanger.Remove(EscInvitorPage);
    }

    private void EscInvitorPage()
    {
        m_Popup_InvitorPage.SetActive(false);
        HotKeyManager.Escmanger.Remove(EscInvitorPage);
    }



    #region 獲利兌換比
    /// <summary>
    /// Opens the calendar on the exchange tab's date. SetSearchDay writes the pick back because
    /// mTabPageStatus is DailyRevExp while this page is shown.
    /// </summary>
    private void DailyRevExp_OpenSelectTime()
    {
        m_CalendarUI.SetTimeToOpenUI(DailyRevExp_SelectTime, SetSearchDay);
    }
    /// <summary>
    /// 發送伺服器
    /// </summary>
    private void RevExpSend_Server()
    {
        MessageHandler.instance.send(MessageTypeID.C_GET_DAILY_EXCHANGE_REQUEST, DailyExchangeRequest.getData(DailyRevExp_SelectTime), (object a) => {
            if (m_DailyRevExp_searchBtn != null)
                m_DailyRevExp_searchBtn.interactable = true;
        });

        m_DailyRevExp_searchBtn.interactable = false;
    }
    /// <summary>
    /// 完成指正接收後回應
    /// </summary>
    /// <param name="data"></param>
    private void RevExpGet_Server(DailyExchangeResponse data)
    {
        m_DailyRevExp_searchBtn.interactable = true;
        if (!MessageErrorCodeManager.instance.CheckReturnSucess(data.errorCode.ToString()))
            return;

        m_DailyExchange = data.dExchange;

        // An empty day shows string 6010725 and resets to 1 / 1. The print below then blanks every
        // row.
        if (m_DailyExchange.Count == 0)
        {
            MessageBoxUI msgBox = UIManager.instance.GetUI<MessageBoxUI>();
            msgBox.ShowLobbyWindow(StringTable_AMFConfig.instance.GetString(6010725), MessageBoxType.BOX_OK);
            m_RevExp_NowPage = 1;
            m_RevExp_MaxPage = 1;
        }
        else
        {
            m_RevExp_NowPage = 1;
            m_RevExp_MaxPage = 1;
            // Ceiling of rows / 4. For example, 9 rows give ceil(2.25) = 3 pages and 8 rows give
            // exactly 2.
            m_RevExp_MaxPage = (Convert.ToInt16(Math.Ceiling(m_DailyExchange.Count * 1.0f / m_iRevExpPage_EntryCount * 1.0f)));
        }
        m_PageNumber.text = m_RevExp_NowPage + " / " + m_RevExp_MaxPage;
        RevExp_DataPrint(m_RevExp_NowPage);
    }

    /// <summary>
    /// 獲利領匯率->資料打印
    /// </summary>
    /// <param name="pageIndex">該頁位置</param>
    private void RevExp_DataPrint(int pageIndex)
    {
        if (pageIndex <= 0)
            return;
        m_PageNumber.text = m_RevExp_NowPage + " / " + m_RevExp_MaxPage;
        int startX = m_iRevExpPage_EntryCount * (pageIndex - 1);

        for (int i = 0; i < m_DailyRevExp_PrintData.Count; i++)
        {
            int dIndex = startX + i;
            if (dIndex < m_DailyExchange.Count)
            {
                // Each '-' in the formatted time becomes a line break, so the time text spreads
                // over several lines in the first column.
                m_DailyRevExp_PrintData[i].ContentS[0].text = TimerManager.instance.TransStringTimeTotal(m_DailyExchange[dIndex].time, 10000).Replace("-", "\n");
                m_DailyRevExp_PrintData[i].ContentS[1].text = StringTable_AMFConfig.instance.GetChangeWayDesc(m_DailyExchange[dIndex].changeWay, 3);

                string str = "<color=#{1}>{0}</color>";
                // A positive changeWay prints the amount in the 00DEFF colour. Otherwise the
                // parsed amount is negated and printed in FF2C2C.
                if (m_DailyExchange[dIndex].changeWay > 0)
                {                
                    str = string.Format(str, CoinConversion.NumbToStr(CoinConversion.Parse(m_DailyExchange[dIndex].goldChangeValue)), "00DEFF");
                }
                else
                {
                    str = string.Format(str, CoinConversion.NumbToStr(CoinConversion.Parse(m_DailyExchange[dIndex].goldChangeValue) * -1), "FF2C2C");
                }
                m_DailyRevExp_PrintData[i].ContentS[2].text = str; 
                m_DailyRevExp_PrintData[i].ContentS[3].text = CoinConversion.NumbToStr(CoinConversion.Parse(m_DailyExchange[dIndex].goldAfterChange));

            }else
            {
                m_DailyRevExp_PrintData[i].ContentS[0].text = string.Empty;
                m_DailyRevExp_PrintData[i].ContentS[1].text = string.Empty;
                m_DailyRevExp_PrintData[i].ContentS[2].text = string.Empty;
                m_DailyRevExp_PrintData[i].ContentS[3].text = string.Empty;
            }

        }
    }

    /// <summary>
    /// Codes: 1 = previous, 2 = next, 3 = first, 4 = last. Previous and next stop at page 1 and at
    /// m_RevExp_MaxPage, and the rows are redrawn even when the page did not change.
    /// </summary>
    private void RevExp_DataPageChange(byte changeWay)
    {
        switch (changeWay)
        {
            case 1:
                if (m_RevExp_NowPage > 1)
                    m_RevExp_NowPage--;
                break;
            case 2:
                if (m_RevExp_NowPage < m_RevExp_MaxPage)
                    m_RevExp_NowPage++;
                break;
            case 3:
                m_RevExp_NowPage = 1;
                break;
            case 4:
                m_RevExp_NowPage = m_RevExp_MaxPage;
                break;
            default:
                break;
        }
        RevExp_DataPrint(m_RevExp_NowPage);
    }
    #endregion

    /// <summary>
    /// 確認是否允許出現改暱稱文字
    /// 目前僅有遊客和vip為0的暱稱不能修改
    /// </summary>
    private void CheckIsOpenResetNickNameTips()
    {
        if (User.instance.userData.VIP == 0 && !User.instance.trialAccount)
            m_resetNickNameTips.gameObject.SetActive(true);   //開啟提示文字
        else
            m_resetNickNameTips.gameObject.SetActive(false);  //關閉提示文字
    }

    /// <summary>
    /// Tab按下的消息處理
    /// </summary>
    /// <param name="AA"></param>
    private void OnClick_TabObj(GameObject AA)
    {
        foreach (GameObject obj in m_TabOnPageSControl)
        {
            obj.SetActive(false);
        }

        foreach (GameObject obj in m_PageSContentControl)
        {
            obj.SetActive(false);
        }

        int ttc = 0;
        if (int.TryParse(AA.name, out ttc))
        {
            m_TabOnPageSControl[ttc].gameObject.SetActive(true);
            m_PageSContentControl[ttc].gameObject.SetActive(true);
            mTabPageStatus = (PlayerinfoTab)ttc;

            switch (mTabPageStatus)
            {
                case PlayerinfoTab.GameRecord:
                    m_PageNumber.text = m_GameRecordNowPage + " / " + m_GameRecordMaxPage;
                    break;
                case PlayerinfoTab.DailyRevExp:
                    m_PageNumber.text = m_RevExp_NowPage + " / " + m_RevExp_MaxPage;
                    break;
            }
        }
        else
        {
            m_TabOnPageSControl[0].gameObject.SetActive(true);
            m_PageSContentControl[0].gameObject.SetActive(true);
            mTabPageStatus = PlayerinfoTab.GameRecord;
        }
    }

    /// <summary>
    /// 獲利領匯率 搜尋
    /// </summary>
    /// <param name="AA"></param>
    private void OnClick_DailyRevExp_Search(GameObject AA)
    {
        ClickSearchRecord();
    }

    /// <summary>
    /// 獲利領匯率 日曆挑選
    /// </summary>
    /// <param name="AA"></param>
    private void OnClick_DayTimeRoll(GameObject AA)
    {
        DailyRevExp_OpenSelectTime();
    }

    #region Server_Msg_Handle
    /// <summary>
    /// Only queues the event. The work happens later on the main update loop in MessageQueueHandle,
    /// one event per frame.
    /// </summary>
    public override bool HandleEvent(GameEventArgs evt)
    {
        m_MsgQ.Enqueue(evt);
        return true; // 繼續傳遞該event
    }

    /// <summary>
    /// Static, so every instance of this panel shares one queue. ConcurrentQueue allows events to
    /// be enqueued from another thread while Update dequeues.
    /// </summary>
    private static ConcurrentQueue<GameEventArgs> m_MsgQ = new ConcurrentQueue<GameEventArgs>();
    /// <summary>
    /// Takes one event per call, so a burst of replies is spread over several frames. Unlisted
    /// message ids are dequeued and dropped.
    /// </summary>
    private void MessageQueueHandle()
    {
        if (m_MsgQ.Count == 0) return;
        GameEventArgs eMsg = null;
        m_MsgQ.TryDequeue(out eMsg);

        switch (eMsg.messageId)
        {
            //玩家訊息
            case (int)MessageTypeID.S_GET_CHARACTER_INFO_RESPONSE:
                //處理邀請好友相關訊息
                {
                    CharacterInfoResponse data = eMsg.data as CharacterInfoResponse;
                    if (data != null)
                    {
                        // Stores the face photo domain and upload cost globally. A cost below zero
                        // keeps the head-icon button hidden.
                        LoginConfig.facePhotoDomain = data.facePhotoDomain;
                        LoginConfig.facePhotoChangeCost = data.uploadFacePhotoCost;
                        Debuger.Log(string.Format("Domain {0} Cost {1}", LoginConfig.facePhotoDomain, LoginConfig.facePhotoChangeCost));
                        m_ResetHeadIconBtn.SetActive(LoginConfig.facePhotoChangeCost >= 0);
                    }
                }
                break;
            case (int)(MessageTypeID.S_SEARCH_CHARACTER_GAME_INFO_BY_DATE):
                //查詢玩過的遊戲資訊
                {
                    // Re-enabled as soon as a reply arrives, even if it fails or carries the wrong
                    // data type.
                    m_RecordPage_searchBtn.interactable = true;

                    CharacterInfoResponse data = eMsg.data as CharacterInfoResponse;
                    if (data != null)
                    {
                        if (MessageErrorCodeManager.instance.CheckReturnSucess(data.errorCode.ToString()))
                        {
                            // Replaces the whole list and resets to page 1 before recomputing the
                            // page count.
                            m_GameLogInfoList = data.gameInfoLog;
                            m_GameRecordNowPage = 1;
                            m_GameRecordMaxPage = 1;
                            LoginConfig.facePhotoDomain = data.facePhotoDomain;
                            LoginConfig.facePhotoChangeCost = data.uploadFacePhotoCost;
                            Debuger.Log(string.Format("Domain {0} Cost {1}", LoginConfig.facePhotoDomain, LoginConfig.facePhotoChangeCost));
                            m_ResetHeadIconBtn.SetActive(LoginConfig.facePhotoChangeCost >= 0);
                            if (m_GameLogInfoList.Count == 0)
                            {
                                MessageBoxUI MsgBoxUI = UIManager.instance.GetUI<MessageBoxUI>();
                                MsgBoxUI.ShowLobbyWindow(StringTable_AMFConfig.instance.GetString(1310001), MessageBoxType.BOX_OK);
                            }
                            // Paging logic
                            if (m_GameLogInfoList.Count / m_iRecordPage_EntryCount > 0)
                            {
                                m_GameRecordMaxPage = m_GameLogInfoList.Count / m_iRecordPage_EntryCount;
                                if (m_GameLogInfoList.Count % m_iRecordPage_EntryCount > 0)
                                    m_GameRecordMaxPage++;
                            }
                            UpdateList();
                        }
                    }
                }
                break;
            case (int)(MessageTypeID.S_SEARCH_ITEM_TYPE_GAME_RECORD_BY_DATE_RESPONSE):
                {
                    m_RecordPage_searchBtn.interactable = true;

                    SGetItemTypeGameRecordResponse data = eMsg.data as SGetItemTypeGameRecordResponse;
                    if (data != null)
                    {
                        if (MessageErrorCodeManager.instance.CheckReturnSucess(data.getErrorCode().ToString()))
                        {
                            // Same flow as the character game record reply, but it fills the
                            // item-type list that UpdateList reads for "QUANOTRA".
                            m_GameLogInfoList_Item = data.getGameInfoLog();
                            m_GameRecordNowPage = 1;
                            m_GameRecordMaxPage = 1;
                            if (m_GameLogInfoList_Item.Count == 0)
                            {
                                MessageBoxUI MsgBoxUI = UIManager.instance.GetUI<MessageBoxUI>();
                                MsgBoxUI.ShowLobbyWindow(StringTable_AMFConfig.instance.GetString(1310001), MessageBoxType.BOX_OK);
                            }

                            // Paging logic
                            if (m_GameLogInfoList_Item.Count / m_iRecordPage_EntryCount > 0)
                            {
                                m_GameRecordMaxPage = m_GameLogInfoList_Item.Count / m_iRecordPage_EntryCount;
                                if (m_GameLogInfoList_Item.Count % m_iRecordPage_EntryCount > 0)
                                    m_GameRecordMaxPage++;
                            }
                            UpdateList();
                        }
                    }
                }
                break;
            case (int)MessageTypeID.S_CHARACTER_INFO_GET_DOWN_LINE_LIST_RESPONSE:
                //處理邀請好友相關訊息
                {
                    SGetDownLineListResponse data = eMsg.data as SGetDownLineListResponse;
                    if (data != null)
                    {
                        if (MessageErrorCodeManager.instance.CheckReturnSucess(data.getResultCode().ToString()))
                        {
                            // A max page of 0 or less from the server leaves the previous max page
                            // in place.
                            if (data.getMaxPage() > 0)
                            {
                                m_GameRecordMaxPage = data.getMaxPage();
                            }
                            m_NowPageDownLineInfoList = data.getDownLineList();
                            // UpdateList also clears m_bChangePage, which unlocks the paging
                            // buttons after a downline page request.
                            UpdateList();
                        }
                    }
                }
                break;
            case (int)MessageTypeID.S_CHARACTER_INFO_GET_COMMISSION_DETAIL_RESPONSE:
                //下線匯率詳情
                {
                    SGetCommissionDetailResponse data = eMsg.data as SGetCommissionDetailResponse;
                    if (data != null)
                    {
                        List<ComSumInfo> comSumInfoList = data.getComSumList();
                        UpdatePopupInvitorPage(comSumInfoList);
                    }
                }
                break;
            case (int)MessageTypeID.S_GET_DAILY_EXCHANGE_RESPONSE:
                //回傳獲利領表格
                DailyExchangeResponse DeR = eMsg.data as DailyExchangeResponse;
                RevExpGet_Server(DeR);
                break;
            default:
                break;
        }
    }
    #endregion

    #region WWW url
    /// <summary>
    /// Shows a system message box with an OK button only, passing okCallBacK in two argument
    /// positions of ShowSystemWindow.
    /// </summary>
    private void callMessageBoxUI(string msg, MessageBoxUI.VoidDelegate okCallBacK = null)
    {
        MessageBoxUI MsgBoxUI = UIManager.instance.GetUI<MessageBoxUI>();
        MsgBoxUI.ShowSystemWindow(msg, MessageBoxType.BOX_OK, okCallBacK, null, null, null, false, okCallBacK, true, 7f, 548);
    }
    #endregion

    /// <summary>
    /// 重設密碼資訊
    /// </summary>
    /// <param name="oldpassword"></param>
    /// <param name="newpassword"></param>
    /// <param name="confirmpassword"></param>
    /// <param name="openid"></param>
    /// <returns></returns>
    private Dictionary<string, string> SetRestPsdDic(string oldpassword, string newpassword, string confirmpassword, string openid)
    {
        Dictionary<string, string> resetPsdDic = new Dictionary<string, string>() {
            { "old_password" ,oldpassword },
            { "new_password" ,newpassword },
            { "confirm_password" ,confirmpassword },
            { "open_id" ,openid }
        };

        return resetPsdDic;
    }
}
