/*
 * Runs the bank window: it shows the bank balance, moves gold in and out behind a password prompt,
 * lists claimable rebate and lucky-box rewards, and pages through a bank record cached in a local
 * SQLite table. Opening the UI sends a bank-info request. Its reply sets the balance, then loads
 * rewards either from the cached list or from the server, and finally triggers the lucky-box
 * request through initLotteryLuckyBoxAction. Every server call passes a response and a timeout
 * callback to MessageHandler, and each reply passes through GetResponseError before any state
 * changes. The record page stores fetched entries in blocks numbered by LogFlag, adds new entries
 * under a higher flag, and merges blocks downward as gaps are filled.
 */
using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine;
using UnityEngine.UI;
using Debug = Debuger;
using Object = UnityEngine.Object;
using About_RESTKit_PHP;
using Common;

/// <summary>
/// 前往銀行
/// </summary>
public class BankUI : UIBase, RLBtnInterface,EnterInterface
{
    #region 宣告

    #region 個體參數

    #region Bank Page Obj

    /// <summary>
    /// 黑幕
    /// </summary>
    private GameObject m_BlockPage;
    /// <summary>
    /// 關閉按鈕
    /// </summary>
    private GameObject m_CloseBtn;
    /// <summary>
    /// 修改密碼按鈕
    /// </summary>
    private GameObject m_BankPwdBtn;
    /// <summary>
    /// 查看紀錄按鈕
    /// </summary>
    private GameObject m_BankRecordBtn;
    /// <summary>
    /// 點數文字
    /// </summary>
    private Text m_Balance;
    /// <summary>
    /// 點數輸入
    /// </summary>
    private InputField m_GoldInput;
    /// <summary>
    /// 取款按鈕
    /// </summary>
    private GameObject m_WithdrawBtn;
    /// <summary>
    /// 匯款按鈕
    /// </summary>
    private GameObject m_DepositBtn;

    #endregion Bank Page Obj

    #region Bank PasswordWindow Obj

    /// <summary>
    /// 密碼視窗
    /// </summary>
    private GameObject m_PwdWindow;
    /// <summary>
    /// 密碼視窗黑幕
    /// </summary>
    private GameObject m_PwdWindow_BlockPage;
    /// <summary>
    /// 密碼視窗確認按鈕
    /// </summary>
    private GameObject m_PwdWindow_ConfirmBtn;
    /// <summary>
    /// 密碼視窗取消按鈕
    /// </summary>
    private GameObject m_PwdWindow_CancelBtn;
    /// <summary>
    /// 密碼視窗關閉按鈕
    /// </summary>
    private GameObject m_PwdWindow_CloseBtn;
    /// <summary>
    /// 密碼輸入
    /// </summary>
    private InputField m_PwdWindow_Input;

    #endregion Bank PasswordWindow Obj

    #region Bank RewardGrid Obj

    /// <summary>
    /// 獎勵格子滾動範圍
    /// </summary>
    private ScrollRect m_RewardList;
    /// <summary>
    /// 領全部按鈕
    /// </summary>
    private GameObject m_RewardAllBtn;
    /// <summary>
    /// 獎勵格子滾動範圍 Content
    /// </summary>
    private GameObject m_RewardContent;
    /// <summary>
    /// 獎勵格子滾動內容 GridGroup
    /// </summary>
    private GameObject m_RewardGridGroup;
    /// <summary>
    /// 獎勵格子滾動內容 格子
    /// </summary>
    private GameObject m_RewardGridItem;

    #endregion RewardGrid Obj

    #region Bank RecordPage Obj

    /// <summary>
    /// 紀錄視窗
    /// </summary>
    private GameObject m_BankRecordPage;
    /// <summary>
    /// 紀錄視窗關閉按鈕
    /// </summary>
    private GameObject m_BankRecord_CloseBtn;
    /// <summary>
    /// 紀錄視窗黑幕
    /// </summary>
    private GameObject m_BankRecord_BlockPage;
    /// <summary>
    /// 顯示格子
    /// </summary>
    private GameObject m_BankRecordItem;

    //=============================================
    private LoopVerticalScrollRect m_BankRecordScroll;  //紀錄清單

    //=============================================

    #endregion Bank RecordPage Obj

    #endregion 個體參數

    /// <summary>
    /// Reward 項目資料
    /// </summary>
    private Dictionary<int, RewardGridItem> m_RewardObjDic = new Dictionary<int, RewardGridItem>();
    /// <summary>
    /// Set in RecvBankInfo to a call of initLotteryLuckyBox. It is invoked when the rebate list
    /// finishes loading, so the lucky-box request is always sent after the rebate data is in place.
    /// </summary>
    private System.Action initLotteryLuckyBoxAction;

    //Begin Direct Withdraw

    private int Bt_num;
    /// <summary>
    /// Buttons reached by the left/right keys. Bt_num indexes this list and only ever takes the
    /// values 0 and 1.
    /// </summary>
    private List<GameObject> Bts = new List<GameObject>();

    //End Direct Withdraw

    /// <summary>
    /// 帳戶點數
    /// </summary>
    private string m_NowBalanceValue = string.Empty;
    /// <summary>
    /// 操作類型
    /// </summary>
    private BankRequestType m_Type = BankRequestType.None;
    /// <summary>
    /// 輸入數值
    /// </summary>
    private long m_Reqvalue = 0;

    /// <summary>
    /// 今日獎勵
    /// </summary>
    private List<SRebateData> m_RewardInfoList;

    /// <summary>
    /// 福袋獎勵  獨立出來是怕會因為 紅利資料因為時間關係被清除 導致福袋獎勵消失
    /// </summary>
    private List<SRebateData> m_LotteryInfoList;

    /// <summary>
    /// 暫時儲存 非福袋資料
    /// </summary>
    private List<SRebateData> m_TepRewardInfoList;

    /// <summary>
    /// 無條件捨去行數
    /// </summary>
    private static readonly int RowCountPage = 2;
    private static readonly int RewardGridHeight = 145; //獎勵格子高度
    private static readonly int RuleTextHeight = 80; //獎勵提示文字高度

    //查看紀錄的部分
    private static readonly int DefaultPageItemCount = 15;  //預設清單數量

    /// <summary>
    /// Copied from each record response. False means the server has no more entries in the
    /// requested range, which allows the stored local block to be merged in.
    /// </summary>
    private bool IsHasDetailLeft = false;
    /// <summary>
    /// True once an update (non-start) record response has arrived. initBankRecordScroll then only
    /// changes totalCount, so the cells already on screen are not cleared and refilled.
    /// </summary>
    private bool IsUpdateStart;
    /// <summary>
    /// Becomes true when the block merge reaches flag 0. From then on UpdateCheck returns at once
    /// until ClickBankRecordBtn resets it.
    /// </summary>
    private bool IsLogUpdateFinish;


    /// <summary>
    /// Rows shown in the record scroll, newest server rows first. GetBankLogData reads it by index,
    /// and initBankRecordScroll passes it to the scroll as an argument.
    /// </summary>
    private List<SSimpleBankLog> m_BankRecordList = new List<SSimpleBankLog>();
    /// <summary>
    /// Rows read back from SQLite for one LogFlag. The record response handlers append them to the
    /// visible list only when the server reports nothing left, and then empty it.
    /// </summary>
    private List<BankRecordLog> m_LocalDataList = new List<BankRecordLog>();

    private int m_LastItemIndex = 0;
    /// <summary>
    /// The highest LogFlag stored for this user, as found by StartCheck or UpdateCheck. Higher
    /// flags hold newer fetches, because each start fetch is stored under this value plus one.
    /// </summary>
    private int m_NowLogFlag = 0;
    /// <summary>
    /// Time values sent as the two ends of a record request. The start is "now" or the oldest entry
    /// of the current block; the end is 30 days back or the newest entry of the older block.
    /// </summary>
    private long m_LogStartTime;
    private long m_LogEndTime;

    /// <summary>
    /// 取得使用中的ItemName
    /// </summary>
    private static string m_UseItemName;
    /// <summary>
    /// Item count handed to the record scroll. The record handlers overwrite it with the list size
    /// before each refill.
    /// </summary>
    private int TotalOfNodeItemCount = 20;

    #endregion 宣告

    #region 繼承

    //RLBtnInterface RL鍵盤順序按鈕
    void RLBtnInterface.showClisk()
    {
        // The empty check keeps the highlight call from indexing a list with no buttons.
        if (Bts.Count != 0)
        {
            // Shows the highlight on whichever password-window button Bt_num currently selects.
            Bts[Bt_num].GetComponent<ButtonEx>().toHightLigt();
        }
    }

    /// <summary>
    /// Does nothing, so the calls in DepositGold and WithdrawGold leave the button list unchanged.
    /// </summary>
    void RLBtnInterface.SetBtn(GameObject bt1, GameObject bt2) { }
    /// <summary>
    /// Moves the highlight one button left and wraps around. With two buttons, index 0 steps to -1
    /// and is reset to 1.
    /// </summary>
    void RLBtnInterface.Left()
    {
        // Arrow keys are ignored while the password field has focus, so typing and caret movement
        // are not taken over by button navigation.
        if (m_PwdWindow_Input.isFocused == false)
        {
            // Navigation only applies while the password window is open. Otherwise the keys do
            // nothing here.
            if (m_PwdWindow.activeSelf)
            {
                // Un-highlights the old button before the index changes, so exactly one button
                // shows as selected.
                Bts[Bt_num].GetComponent<ButtonEx>().toNormal();
                Bt_num--;
                if (Bt_num < 0)
                {
                    Bt_num = 1;
                }
                Bts[Bt_num].GetComponent<ButtonEx>().toHightLigt();
            }
        }
    }

    /// <summary>
    /// Mirror of Left. Index 1 steps to 2 and wraps back to 0.
    /// </summary>
    void RLBtnInterface.Right()
    {
        if (m_PwdWindow_Input.isFocused == false)
        {
            if (m_PwdWindow.activeSelf)
            {
                Bts[Bt_num].GetComponent<ButtonEx>().toNormal();
                Bt_num++;
                if (Bt_num > 1)
                {
                    Bt_num = 0;
                }
                Bts[Bt_num].GetComponent<ButtonEx>().toHightLigt();
            }
        }
    }


    /// <summary>
    /// Enter fires the selected button's click handler directly. In the password window that
    /// reaches ClickPwdWindowBtn with the button object, so its name picks confirm or cancel.
    /// </summary>
    void EnterInterface.Enter()
    {
        // Skipped while the password field has focus, so Enter inside the field does not also
        // submit through this path.
        if (m_PwdWindow_Input.isFocused == false)
        {
            if (m_PwdWindow.activeSelf)
            {
                Bts[Bt_num].GetComponent<EventTriggerListener>().onClick(Bts[Bt_num]);
            }
        }
    }


    #endregion 繼承

    /// <summary>
    /// Places this UI on the third layer managed by UIBase.
    /// </summary>
    public BankUI() : base(Layer.Third) { }

    #region override function

    /// <summary>
    /// 初始化
    /// </summary>
    public override void init()
    {
        // Objects must be found before events are bound, because setUnitEvent attaches listeners
        // to the fields this call fills.
        findUnitObject();
        setUnitEvent();
    }

    /// <summary>
    /// show 此 UI
    /// </summary>
    public override void showUI()
    {
        // The base show runs first, so the UI is visible before the bank-info request and any
        // password prompt appear over it.
        base.showUI();
        initBankUI();

        // 點開銀行將跑馬燈任務中提示歸0
        UIManager.instance.GetUI<MainStageUI>().ClearRedPointQuery(DailyMissionNoviceEnum.EnterBank);

        //加入Esc
        HotKeyManager.Escmanger.Add(hideUI);

        // Marks text input as active and registers this object for the left/right/enter hotkeys.
        // hideUI undoes both.
        HotKeyManager.TextInput = true;
        HotKeyManager.HotkeyObjList.Add(this);
    }

    /// <summary>
    /// hide 此 UI
    /// </summary>
    public override void hideUI()
    {
        // Clears the whole Esc handler list, not just hideUI, so any PwdEvent or Esc entries added
        // while open are dropped as well.
        base.hideUI();
        // Unregisters this object so arrow and Enter keys stop reaching the password-window
        // handlers.
        HotKeyManager.Escmanger.Clear();
        HotKeyManager.HotkeyObjList.Remove(this);

        /** 鍵盤退出介面音效 */
        if (Input.GetKeyDown(KeyCode.Escape))
            AudioManager.instance.EffectSound_Play(EffectSound.UI_Close);

        // Turns text input off again, matching the flag set in showUI.
        HotKeyManager.TextInput = false;
    }

    /// <summary>
    /// Esc handler registered by ClickBankRecordBtn. It closes the record page and the password
    /// window together, then removes itself so the next Esc falls back to the earlier handlers.
    /// </summary>
    private void Esc()
    {
        if (m_BankRecordPage.activeSelf == true)
            m_BankRecordPage.SetActive(false);
        // Hides the password window without closePwdWindow, so the pending amount, type and
        // PwdEvent handler are left as they were.
        m_PwdWindow.SetActive(false);
        HotKeyManager.Escmanger.Remove(Esc);
        AudioManager.instance.EffectSound_Play(EffectSound.UI_Close);
    }

    /// <summary>
    /// 接收觀察者事件
    /// </summary>
    public override bool HandleEvent(GameEventArgs evt)
    {
        // Every observer event is reported as handled without being inspected.
        return true;
    }

    #endregion override function

    #region local function

    #region 初始

    /// <summary>
    /// 取得物件
    /// </summary>
    private void findUnitObject()
    {
        //Find Bank Unit

        m_BlockPage = UIGameObject.transform.Find("BG/BlockPage").gameObject;
        // The Find calls below use paths relative to UIGameObject. A missing child makes Find
        // return null, and the following .gameObject or GetComponent call then throws, so these
        // paths must match the prefab hierarchy.
        m_CloseBtn = UIGameObject.transform.Find("CloseBtn").gameObject;
        m_BankPwdBtn = UIGameObject.transform.Find("BankPasswordBtn").gameObject;
        m_BankRecordBtn = UIGameObject.transform.Find("BankRecordBtn").gameObject;
        m_Balance = UIGameObject.transform.Find("Balance/Text").GetComponent<Text>();
        m_GoldInput = UIGameObject.transform.Find("GoldTool/GoldInput").GetComponent<InputField>();
        m_WithdrawBtn = UIGameObject.transform.Find("GoldTool/WithdrawBtn").gameObject;
        m_DepositBtn = UIGameObject.transform.Find("GoldTool/DepositBtn").gameObject;
        m_RewardList = UIGameObject.transform.Find("RewardGrid/RewardList").GetComponent<ScrollRect>();
        // The claim-all button sits inside the scroll content, so it scrolls with the reward
        // grids.
        m_RewardAllBtn = UIGameObject.transform.Find("RewardGrid/RewardList/Viewport/Content/Title/RewardAllBtn").gameObject;
        m_RewardContent = UIGameObject.transform.Find("RewardGrid/RewardList/Viewport/Content").gameObject;
        m_RewardGridGroup = UIGameObject.transform.Find("RewardGrid/RewardList/Viewport/Content/GridGroup").gameObject;
        // Template for reward grids. CreateGrid instantiates a copy of it for each reward entry.
        m_RewardGridItem = ResourceCenter.instance.getResource("RewardGridItem", ".prefab", "Prefabs/UI/") as GameObject;

        //Find PasswordWindow Unit
        m_PwdWindow = UIGameObject.transform.Find("PasswordWindow").gameObject;
        // Password-window parts. Their names (ConfirmBtn, CancelBtn, CloseBtn, BlockPage) are what
        // ClickPwdWindowBtn switches on.
        m_PwdWindow_BlockPage = UIGameObject.transform.Find("PasswordWindow/BG/BlockPage").gameObject;
        m_PwdWindow_ConfirmBtn = UIGameObject.transform.Find("PasswordWindow/ConfirmBtn").gameObject;
        m_PwdWindow_CancelBtn = UIGameObject.transform.Find("PasswordWindow/CancelBtn").gameObject;
        m_PwdWindow_CloseBtn = UIGameObject.transform.Find("PasswordWindow/CloseBtn").gameObject;
        m_PwdWindow_Input = UIGameObject.transform.Find("PasswordWindow/PasswordInput").GetComponent<InputField>();


        // Record page parts. ClickCloseUnit identifies this page by the name "BankRecordPage" on
        // the parent of its close button and on the grandparent of its BlockPage.
        m_BankRecordPage = UIGameObject.transform.Find("BankRecordPage").gameObject;
        m_BankRecord_CloseBtn = UIGameObject.transform.Find("BankRecordPage/CloseBtn").gameObject;
        m_BankRecord_BlockPage = UIGameObject.transform.Find("BankRecordPage/BG/BlockPage").gameObject;
        // Prefab whose name is handed to the record scroll in initBankRecordScroll as the cell
        // template.
        m_BankRecordItem = ResourceCenter.instance.getResource("BankRecordItem", ".prefab", "Prefabs/UI/") as GameObject;
        // Recycling scroll that shows m_BankRecordList.
        m_BankRecordScroll = UIGameObject.transform.Find("BankRecordPage/RecordGrid2").GetComponent<LoopVerticalScrollRect>();
    }

    /// <summary>
    /// 設定物件功能
    /// </summary>
    private void setUnitEvent()
    {
        /** 此功能一定是給關閉按鈕使用的 不要再把黑幕也放進去清單中 */
        EventTriggerListener.Get(m_BlockPage).onClick += ClickCloseUnit;
        // Each SetButtonSound call gives a control the sound for its click and the sound for
        // selection.
        ButtonEffectSoundListener.SetButtonSound(m_BlockPage,EffectSound.UI_Close,EffectSound.UI_Choose);

        // The main close button and the main backdrop share ClickCloseUnit, which works out which
        // window to close from the clicked object's name and its parents.
        EventTriggerListener.Get(m_CloseBtn).onClick += ClickCloseUnit;
        ButtonEffectSoundListener.SetButtonSound(m_CloseBtn,EffectSound.UI_Close,EffectSound.UI_Choose);

        // Opens the create- or change-password UI, depending on whether a password is already set.
        EventTriggerListener.Get(m_BankPwdBtn).onClick += ClickBankPwdBtn;
        ButtonEffectSoundListener.SetButtonSound(m_BankPwdBtn,EffectSound.UI_Page,EffectSound.UI_Choose);

        EventTriggerListener.Get(m_BankRecordBtn).onClick += ClickBankRecordBtn;
        ButtonEffectSoundListener.SetButtonSound(m_BankRecordBtn,EffectSound.UI_Page,EffectSound.UI_Choose);

        // Withdraw and deposit share one handler, which tells them apart by object name.
        EventTriggerListener.Get(m_WithdrawBtn).onClick += ClickGoldToolBtn;
        ButtonEffectSoundListener.SetButtonSound(m_WithdrawBtn,EffectSound.UI_Page,EffectSound.UI_Choose);

        // Same handler as withdraw; the name "DepositBtn" selects the deposit path.
        EventTriggerListener.Get(m_DepositBtn).onClick += ClickGoldToolBtn;
        ButtonEffectSoundListener.SetButtonSound(m_DepositBtn,EffectSound.UI_Page,EffectSound.UI_Choose);

        // Confirm, cancel and the password backdrop all go to ClickPwdWindowBtn, which switches on
        // the object name.
        EventTriggerListener.Get(m_PwdWindow_ConfirmBtn).onClick += ClickPwdWindowBtn;
        ButtonEffectSoundListener.SetButtonSound(m_PwdWindow_ConfirmBtn,EffectSound.UI_Close,EffectSound.UI_Choose);

        EventTriggerListener.Get(m_PwdWindow_CancelBtn).onClick += ClickPwdWindowBtn;
        ButtonEffectSoundListener.SetButtonSound(m_PwdWindow_CancelBtn,EffectSound.UI_Close,EffectSound.UI_Choose);

        // A click on the password backdrop cancels the password window in the same way as the
        // cancel button.
        EventTriggerListener.Get(m_PwdWindow_BlockPage).onClick += ClickPwdWindowBtn;
        ButtonEffectSoundListener.SetButtonSound(m_PwdWindow_BlockPage,EffectSound.UI_Close,EffectSound.UI_Choose);

        // Asks for confirmation before claiming every reward at once.
        EventTriggerListener.Get(m_RewardAllBtn).onClick += ClickRewardAllBtn;
        ButtonEffectSoundListener.SetButtonSound(m_RewardAllBtn,EffectSound.UI_Close,EffectSound.UI_Choose);

        //紀錄
        EventTriggerListener.Get(m_BankRecord_CloseBtn).onClick += ClickCloseUnit;
        // The record page's close button and backdrop also use ClickCloseUnit. Their names and
        // parents resolve to "BankRecordPage", so they close only that page.
        ButtonEffectSoundListener.SetButtonSound(m_BankRecord_CloseBtn,EffectSound.UI_Close,EffectSound.UI_Choose);

        // The backdrop sits at BankRecordPage/BG/BlockPage, which is why ClickCloseUnit looks two
        // parents up for BlockPage objects.
        EventTriggerListener.Get(m_BankRecord_BlockPage).onClick += ClickCloseUnit;
        ButtonEffectSoundListener.SetButtonSound(m_BankRecord_BlockPage,EffectSound.UI_Close,EffectSound.UI_Choose);

        //init
        m_RewardAllBtn.SetActive(false);

        // Every edit in the password field is passed through setPasswordUpper, so the text read by
        // sendBankReqest is upper case.
        m_PwdWindow_Input.onValueChanged.AddListener(setPasswordUpper);

    }


    /// <summary>
    /// 開啟銀行請求事件
    /// </summary>
    private void initBankUI()
    {
        // The bank-info request is sent even when no password is set. The prompt below is shown on
        // top while the request is handled.
        ReqBankInfo();
        // Without a bank password the user is sent to password creation. The choices that skip or
        // dismiss the prompt close this UI instead.
        if (LoginConfig.IsSetPassword == false)
        {
            string msg = StringTable_AMFConfig.instance.GetString(1204008);

            // 顯示提示訊息
            MessageBoxUI messageUI = UIManager.instance.GetUI<MessageBoxUI>();
            // The YES callback goes to OpenBankPasswordUI. The two dismiss callbacks call
            // base.hideUI and clear text input and the waiting screen.
            messageUI.ShowSystemWindow(msg, MessageBoxType.BOX_YES_SKIP, null, OpenBankPasswordUI,
                delegate(object obj) { base.hideUI(); HotKeyManager.TextInput = false; UIManager.instance.SetWaitingUIshow(false); },
                    null, false,
                    delegate(object obj) { base.hideUI(); HotKeyManager.TextInput = false; UIManager.instance.SetWaitingUIshow(false); },
                    true);
        }
    }

    /// <summary>
    /// 開啟 P31 Server獎勵請求事件
    /// </summary>
    private void initRewardList()
    {
        // The waiting screen stays up until ResizeRewardListGridGoup or a reply handler turns it
        // off.
        UIManager.instance.SetWaitingUIshow(true, 8000130); //等待畫面
        // Game time is compared with the next check time stored by the last rebate reply. Before
        // that time the cached list is shown again without a server request.
        long timeNow = User.instance.GameTime;

        //check日期是否有超過用戶上次檢查紅利日期
        if (timeNow < User.instance.userData.NextCheckRewardTime)
        {
            // Rebuilds the grids from m_RewardInfoList as it is, including any lucky-box entries
            // merged in earlier.
            UpdateRewardList();
            Debug.Log("Next Check Time : " + TimerManager.instance.transDateTime(User.instance.userData.NextCheckRewardTime, LoginConfig.serverTimeZone));

            // Runs the lucky-box request only if RecvBankInfo has already assigned the action.
            // RecvBankInfo assigns it after calling this method, so on a first opening this branch
            // finds it still null.
            if (initLotteryLuckyBoxAction != null)
                initLotteryLuckyBoxAction();
        }
        else
            ReqRewardList();
    }


    /// <summary>
    /// 初始福袋資料
    /// </summary>
    private void initLotteryLuckyBox()
    {
        // Turns the waiting screen back on. RecvLotteryLuckyBoxList turns it off on failure, and
        // UpdateRewardList turns it off through the resize on success.
        UIManager.instance.SetWaitingUIshow(true, 8000130); //等待畫面

        // The reply merges lucky-box entries with the server rebates held in m_TepRewardInfoList.
        ReqLotteryLuckyBoxList();
    }




    #endregion 初始

    #region 按鍵事件

    /// <summary>
    /// 開啟密碼視窗
    /// </summary>
    /// <param name="obj"></param>
    private void OpenBankPasswordUI(object obj)
    {
        // Closes the waiting screen before another UI opens, because this is also the callback of
        // the password prompts.
        UIManager.instance.SetWaitingUIshow(false); //等待畫面
        // Chooses change versus create by the global password flag, not by which button was
        // clicked.
        if (LoginConfig.IsSetPassword == true)
        {
            UIManager.instance.ShowUI<ChangeBankPasswordUI>();
        }
        else
        {
            UIManager.instance.ShowUI<CreateBankPasswordUI>();
        }
    }

    /// <summary>
    /// 匯款
    /// </summary>
    private void DepositGold()
    {
        // Gets the parsed amount from checkGoldInput. It stays 0 when validation fails.
        long value;
        // Empty, non-numeric, zero, negative or out-of-range input shows a notice and leaves the
        // password window closed.
        if (checkGoldInput(m_GoldInput.text, out value) == false)
        {
            //取得文字
            string msg = StringTable_AMFConfig.instance.GetString(21925);

            // 顯示提示訊息
            MessageBoxUI messageUI = UIManager.instance.GetUI<MessageBoxUI>();
            messageUI.ShowSystemWindow(msg, MessageBoxType.BOX_OK);
            return;
        }
        // The amount and operation are stored here and read when confirm is pressed, because the
        // password is typed in a separate step.
        m_Reqvalue = value;
        m_Type = BankRequestType.Deposit;
        // Opening the window pushes PwdEvent onto the Esc list, so Esc closes the prompt and
        // clears the pending request.
        m_PwdWindow.SetActive(true);
        // closePwdWindow removes this handler again. Each open adds one entry and each close
        // removes one.
        HotKeyManager.Escmanger.Add(PwdEvent);
        // 密碼視窗 設定此視窗按鈕
        ((RLBtnInterface)this).SetBtn(m_PwdWindow_ConfirmBtn, m_PwdWindow_CancelBtn);
    }

    /// <summary>
    /// 取款
    /// </summary>
    private void WithdrawGold()
    {
        // Same flow as DepositGold, except the stored operation is Withdraw.
        long value;
        if (checkGoldInput(m_GoldInput.text, out value) == false)
        {
            //取得文字
            string msg = StringTable_AMFConfig.instance.GetString(21925);

            // 顯示提示訊息
            MessageBoxUI messageUI = UIManager.instance.GetUI<MessageBoxUI>();
            messageUI.ShowSystemWindow(msg, MessageBoxType.BOX_OK);
            return;
        }
        m_Reqvalue = value;
        m_Type = BankRequestType.Withdraw;
        m_PwdWindow.SetActive(true);
        HotKeyManager.Escmanger.Add(PwdEvent);
        // 密碼視窗 設定此視窗按鈕
        ((RLBtnInterface)this).SetBtn(m_PwdWindow_ConfirmBtn, m_PwdWindow_CancelBtn);
    }

    /// <summary>
    /// 送出銀行請求
    /// </summary>
    /// <param name="type">要求類型</param>
    /// <param name="value">要求數值</param>
    private void sendBankReqest(BankRequestType type, long value)
    {
        // The password is taken from the field when confirm is pressed, already upper-cased by
        // setPasswordUpper.
        string passwd = m_PwdWindow_Input.text;
        // An empty password shows a notice and keeps the window open with the pending amount and
        // type unchanged.
        if (string.IsNullOrEmpty(passwd) == true)
        {
            string msg = StringTable_AMFConfig.instance.GetString(21923);
            MessageBoxUI messageUI = UIManager.instance.GetUI<MessageBoxUI>();
            messageUI.ShowSystemWindow(msg, MessageBoxType.BOX_OK);
            return;
        }
        // A None type (nothing pending) sends no request.
        switch (type)
        {
            case BankRequestType.Deposit:
                // Deposit and withdraw send the same BankRequest shape and differ only in message
                // ID and reply handler.
                ReqDepositGold(new BankRequest(value, 0, string.Empty, passwd));
                break;
            case BankRequestType.Withdraw:
                ReqWithdrawGold(new BankRequest(value, 0, string.Empty, passwd));
                break;
            default:
                break;
        }
    }
    /// <summary>
    /// 關閉密碼視窗
    /// </summary>
    private void closePwdWindow()
    {
        // Resets the pending request so a later confirm cannot resend the old amount or type.
        m_Reqvalue = 0;
        m_Type = BankRequestType.None;
        m_PwdWindow_Input.text = string.Empty;
        // Also empties the amount field, so the next operation needs a fresh amount.
        m_GoldInput.text = string.Empty;
        m_PwdWindow.SetActive(false);
        // Removes the Esc entry that DepositGold or WithdrawGold added.
        HotKeyManager.Escmanger.Remove(PwdEvent);
    }
    /// <summary>
    /// Parameterless wrapper matching the Esc handler signature. It is registered and removed as
    /// the same method group.
    /// </summary>
    private void PwdEvent()
    {
        closePwdWindow();
    }
    /// <summary>
    /// 設定銀行餘額
    /// </summary>
    /// <param name="value">無千分位不含小數值</param>
    private void setBalanceNum(string value)
    {
        // The raw balance is kept so the reward replies can work out how much was added, by
        // subtracting it from the new balance.
        m_NowBalanceValue = value;
        // The value is formatted and then split at the decimal point. For a formatted string such
        // as "1,234.50", strs[0] is "1,234" and strs[1] is "50"; with no point, strs has one
        // element and the fraction is empty.
        string[] strs = CoinConversion.NumbToStr(CoinConversion.Parse(m_NowBalanceValue)).Split('.');
        // Argument 4 colours the integer part. Argument 2 colours the fraction, and argument 3
        // gives it size 20. The point is written only inside the fraction span.
        string balance = string.Format("<color=#{4}>{0}</color><color={2}><size={3}>.{1}</size></color>", strs[0], (strs.Length > 1 ? strs[1] : string.Empty), "FFFFFFFF", 20, "00DEFFFF");

        // The string-table entry must contain a {0} placeholder for the marked-up balance.
        m_Balance.text = string.Format(StringTable_AMFConfig.instance.GetString(21927), balance);
        // The amount field is emptied on every balance refresh, including after successful
        // deposits and withdrawals.
        m_GoldInput.text = string.Empty;
    }

    #endregion 按鍵事件

    #region 銀行請求

    /// <summary>
    /// 請求銀行內容
    /// </summary>
    private void ReqBankInfo()
    {
        // Sent through the lobby module with needWaiting set. The user's IsGetRedMoney flag goes
        // along as the payload.
        MessageHandler.instance.send
            (
                messageTypeID: MessageTypeID.C_BANK_INFO_REQUEST,
                interceptID: MessageTypeID.S_BANK_INFO_RESPONSE,
                data: User.instance.IsGetRedMoney,
                responseDelegate: RecvBankInfo,
                timeoutDelegate: RecvTimeOut,
                needWaiting: true,
                moduleID: ModuleIDType.LOBBY,
                mess: string.Empty,
                timeoutState: TimeoutState.TIMEOUT_NONE,
                serverCheckTime: 0f
            );

        // The flag is reset right after sending, so it reaches the server with a single bank-info
        // request only.
        User.instance.IsGetRedMoney = false;
    }
    private void RecvBankInfo(object obj)
    {
        // A reply of another type is dropped without a message.
        SBankPageResponse bankPage = obj as SBankPageResponse;
        if (bankPage == null) return;
        // On error, GetResponseError has already shown the message, so nothing else is updated.
        if (GetResponseError(bankPage.errorCode) == false) return;

        // Any open password prompt is closed first, and its pending amount and Esc entry are
        // cleared.
        closePwdWindow();
        setBalanceNum(bankPage.bankGold);

        // The reward list is loaded only after the balance is known, because the reward replies
        // later compute gains against m_NowBalanceValue.
        initRewardList();

        if (initLotteryLuckyBoxAction != null)
            initLotteryLuckyBoxAction = null;

        // The lucky-box step is stored here rather than called, so it runs only after the rebate
        // list is in place and can be merged with it.
        initLotteryLuckyBoxAction = () => { initLotteryLuckyBox (); };
    }

    private void ReqDepositGold(BankRequest reqDeposit)
    {
        // Deposit and withdraw requests go through the dynamic module, while bank info goes
        // through the lobby module.
        MessageHandler.instance.send
            (
                messageTypeID: MessageTypeID.C_BANK_DEPOSIT_REQUEST,
                interceptID: MessageTypeID.S_BANK_DEPOSIT_RESPONSE,
                data: reqDeposit,
                responseDelegate: RecvDepositGold,
                timeoutDelegate: RecvTimeOut,
                needWaiting: true,
                moduleID: ModuleIDType.DYNAMIC,
                mess: string.Empty,
                timeoutState: TimeoutState.TIMEOUT_NONE,
                serverCheckTime: 0f
            );
    }
    private void RecvDepositGold(object obj)
    {
        // Replies of the wrong type are ignored, and the password window stays open.
        BankResponse bankResponse = obj as BankResponse;
        if (bankResponse == null) return;
        // The reply object is passed so that a lock-out error can read its disableTime.
        if (GetResponseError(bankResponse.errorCode, bankResponse) == false) return;

        // Success closes the prompt and clears both input fields before showing the new balance.
        closePwdWindow();
        setBalanceNum(bankResponse.bankGold);
        string msg = StringTable_AMFConfig.instance.GetString(21918);

        // 顯示提示訊息
        MessageBoxUI messageUI = UIManager.instance.GetUI<MessageBoxUI>();
        messageUI.ShowSystemWindow(msg, MessageBoxType.BOX_OK);
    }

    private void ReqWithdrawGold(BankRequest reqWithdraw)
    {
        MessageHandler.instance.send
            (
                messageTypeID: MessageTypeID.C_BANK_GET_CASH_REQUEST,
                interceptID: MessageTypeID.S_BANK_GET_CASH_RESPONSE,
                data: reqWithdraw,
                responseDelegate: RecvWithdrawGold,
                timeoutDelegate: RecvTimeOut,
                needWaiting: true,
                moduleID: ModuleIDType.DYNAMIC,
                mess: string.Empty,
                timeoutState: TimeoutState.TIMEOUT_NONE,
                serverCheckTime: 0f
            );
    }

    /// <summary>
    /// Same handling as deposit, plus a coin sound effect after the notice.
    /// </summary>
    private void RecvWithdrawGold(object obj)
    {
        BankResponse bankResponse = obj as BankResponse;
        if (bankResponse == null) return;
        if (GetResponseError(bankResponse.errorCode, bankResponse) == false) return;

        closePwdWindow();
        setBalanceNum(bankResponse.bankGold);
        string msg = StringTable_AMFConfig.instance.GetString(21919);

        // 顯示提示訊息
        MessageBoxUI messageUI = UIManager.instance.GetUI<MessageBoxUI>();
        messageUI.ShowSystemWindow(msg, MessageBoxType.BOX_OK);

        //音效 印鈔機投幣聲
        AudioManager.instance.EffectSound_Play(EffectSound.Play_event_coin);
    }

    #endregion 銀行請求

    #region 獎勵請求

    /// <summary>
    /// 請求 Server 紅利列表
    /// </summary>
    private void ReqRewardList()
    {

        // Sent without the blocking wait. initRewardList has already raised its own waiting
        // screen.
        MessageHandler.instance.send
            (
                messageTypeID: MessageTypeID.C_CHECK_HAS_REBATE_REQUEST,
                interceptID: MessageTypeID.S_CHECK_HAS_REBATE_RESPONSE,
                data: null,
                responseDelegate: RecvRewardList,
                timeoutDelegate: RecvTimeOut,
                needWaiting: false,
                moduleID: ModuleIDType.DYNAMIC,
                mess: string.Empty,
                timeoutState: TimeoutState.TIMEOUT_NONE,
                serverCheckTime: 0f
            );
    }
    /// <summary>
    /// 回應獎勵列表請求
    /// </summary>
    /// <param name="obj"></param>
    private void RecvRewardList(object obj)
    {
        // A reply of the wrong type still turns off the waiting screen and runs the lucky-box
        // step, so that entry point is not skipped.
        SRebateCoinDataMessage rebateCoins = obj as SRebateCoinDataMessage;
        if (rebateCoins == null)
        {
            // Without this the waiting screen raised in initRewardList would stay up, because
            // UpdateRewardList is not reached.
            UIManager.instance.SetWaitingUIshow(false); //等待畫面
            if (initLotteryLuckyBoxAction != null)
                initLotteryLuckyBoxAction();
            return;
        }
        // On error the lucky-box step still runs, so lucky boxes can load even when the rebate
        // list failed.
        if (GetResponseError(rebateCoins.errorCode) == false)
        {
            if (initLotteryLuckyBoxAction != null)
                initLotteryLuckyBoxAction();
            return;
        }

        // The lists are created lazily on the first reply.
        if (m_RewardInfoList == null)
            m_RewardInfoList = new List<SRebateData>();
        if (m_TepRewardInfoList == null)
            m_TepRewardInfoList = new List<SRebateData>();

        // Both lists are rebuilt from scratch on each reply, so rebates claimed elsewhere do not
        // linger.
        m_RewardInfoList.Clear();
        m_TepRewardInfoList.Clear();

        // Stores the time after which initRewardList must ask the server again. Until then the
        // cached list is reused.
        User.instance.userData.NextCheckRewardTime = rebateCoins.nextCheckTime;

        // The monthly and weekly daily rebates are single entries. Commission and upline-invite
        // rebates arrive as lists, and each is added only when present.
        if (rebateCoins.monthlyFeeDailyAwardRebate != null)
            m_TepRewardInfoList.Add(rebateCoins.monthlyFeeDailyAwardRebate);
        if (rebateCoins.weeklyFeeDailyAwardRebate != null)
            m_TepRewardInfoList.Add(rebateCoins.weeklyFeeDailyAwardRebate);

        if (rebateCoins.commisonRebates != null)
        {
            foreach (SRebateData item in rebateCoins.commisonRebates)
            {
                m_TepRewardInfoList.Add(item);
            }
        }

        if (rebateCoins.uplineInviteRewardRebate != null)
        {
            foreach (SRebateData item in rebateCoins.uplineInviteRewardRebate)
            {
                m_TepRewardInfoList.Add(item);
            }
        }
        Debug.Log("Reward List Count : " + m_RewardInfoList.Count);

        // The server rebates are copied into the displayed list. The separate copy in
        // m_TepRewardInfoList lets the lucky-box reply rebuild the list later without asking for
        // rebates again.
        m_RewardInfoList.AddRange(m_TepRewardInfoList);

        //福袋放過來   (避免以前的伺服器資料影響的到福袋)
        if (m_LotteryInfoList != null)
            m_RewardInfoList.AddRange(m_LotteryInfoList);

        // The grids are drawn before the lucky-box step runs. That step redraws them once lucky
        // boxes have arrived.
        UpdateRewardList();
        if (initLotteryLuckyBoxAction != null)
            initLotteryLuckyBoxAction();
    }






    /// <summary>
    /// 請求 Server 福袋列表
    /// </summary>
    private void ReqLotteryLuckyBoxList()
    {
        // Sent through the lottery module without the blocking wait.
        MessageHandler.instance.send
            (
                messageTypeID: MessageTypeID.C_AWARD_LOTTERY_BOX,
                interceptID: MessageTypeID.S_AWARD_LOTTERY_BOX,
                data: null,
                responseDelegate: RecvLotteryLuckyBoxList,
                timeoutDelegate: RecvTimeOut,
                needWaiting: false,
                moduleID: ModuleIDType.LOTTERY,
                mess: string.Empty,
                timeoutState: TimeoutState.TIMEOUT_NONE,
                serverCheckTime: 0f
            );
    }
    /// <summary>
    /// 回應福袋列表請求
    /// </summary>
    /// <param name="obj"></param>
    private void RecvLotteryLuckyBoxList(object obj)
    {
        // On a missing or failed reply, only the waiting screen is cleared. The grids drawn from
        // the rebates stay as they are.
        SLotteryBoxDataResponse Data = obj as SLotteryBoxDataResponse;
        if (Data == null)
        {
            UIManager.instance.SetWaitingUIshow(false); //等待畫面
            return;
        }
        if (GetResponseError(Data.errorCode) == false)
        {
            UIManager.instance.SetWaitingUIshow(false); //等待畫面
            return;
        }

        // The displayed list is rebuilt as the stored server rebates followed by the fresh lucky
        // boxes. For example, 3 rebates and 2 boxes give 5 grids.
        if (m_RewardInfoList == null)
            m_RewardInfoList = new List<SRebateData>();
        m_RewardInfoList.Clear();

        //上面紅利
        if (m_TepRewardInfoList != null)
            if (m_TepRewardInfoList.Count > 0)
                m_RewardInfoList.AddRange(m_TepRewardInfoList);

        //福袋
        if (m_LotteryInfoList == null)
            m_LotteryInfoList = new List<SRebateData>();
        // Old lucky boxes are dropped, so only the entries in this reply remain.
        m_LotteryInfoList.Clear();


        // The content list getter is called on each loop pass. The loop relies on it returning the
        // same list every time.
        if (Data.getLotteryLuckyBoxContentList() != null)
            for (int i = 0; i < Data.getLotteryLuckyBoxContentList().Count; i++)
            {
                SRebateData sRebateData = Data.getLotteryLuckyBoxContentList()[i];
                // The type field of each entry is overwritten, so UpdateRewardList and
                // ClickRewardItemBtn treat it as a lucky box however the server typed it.
                sRebateData.type = (int)RebateType.LotteryLuckyBox;
                m_LotteryInfoList.Add(sRebateData);
            }

        Debuger.Log("Reward List Count add LotteryLuckyBox : " + m_RewardInfoList.Count);

        // UpdateRewardList sorts the combined list by belongsDate, so the rebates-then-boxes order
        // is not kept on screen.
        m_RewardInfoList.AddRange(m_LotteryInfoList);
        UpdateRewardList();
    }




    /// <summary>
    /// 請求月繳獎勵
    /// </summary>
    private void ReqRewardMonth()
    {
        // Claims the monthly rebate. The reply updates the balance and removes the clicked grid.
        MessageHandler.instance.send
            (
                messageTypeID: MessageTypeID.C_GET_MONTHLY_DAILY_AWARD_REBATE_REQUEST,
                interceptID: MessageTypeID.S_GET_MONTHLY_DAILY_AWARD_REBATE_RESPONSE,
                data: null,
                responseDelegate: RecvRewardMonth,
                timeoutDelegate: RecvTimeOut,
                needWaiting: true,
                moduleID: ModuleIDType.DYNAMIC,
                mess: string.Empty,
                timeoutState: TimeoutState.TIMEOUT_NONE,
                serverCheckTime: 0f
            );
    }
    /// <summary>
    /// 回應月繳獎勵請求
    /// </summary>
    /// <param name="obj"></param>
    private void RecvRewardMonth(object obj)
    {
        // Failures return before the grid is removed, so the reward stays claimable.
        SGetRebateCoinResponse rebateCoins = obj as SGetRebateCoinResponse;
        if (rebateCoins == null) return;
        if (GetResponseError(rebateCoins.errorCode) == false) return;

        // The gain is the new balance minus the old one, with commas stripped from the stored
        // text. For example, "1,000" becomes 1000, and a new balance of 1250 gives 250.
        double value = Convert.ToDouble(rebateCoins.bankGold) - Convert.ToDouble(m_NowBalanceValue.Replace(",", string.Empty)); //執行後銀行餘額 - 執行前銀行餘額
        // The new balance is stored after the gain is computed. Reversing these lines would give a
        // gain of zero.
        setBalanceNum(rebateCoins.bankGold.ToString());

        // Removes only the grid named in m_UseItemName, which ClickRewardItemBtn set.
        ClearRewardItem();
        string msg = StringTable_AMFConfig.instance.GetString(1905016);
        // The monthly notice formats the gain with CoinConversion. The other reward replies use
        // "N2", which gives two decimals with group separators.
        string message = string.Format(msg, CoinConversion.NumbToStr(value));

        // 顯示提示訊息
        MessageBoxUI messageUI = UIManager.instance.GetUI<MessageBoxUI>();
        messageUI.ShowSystemWindow(message, MessageBoxType.BOX_OK);

        //音效 印鈔機投幣聲
        AudioManager.instance.EffectSound_Play(EffectSound.Play_event_coin);
    }


    /// <summary>
    /// 請求周繳獎勵
    /// </summary>
    private void ReqRewardWeek()
    {
        MessageHandler.instance.send
            (
                messageTypeID: MessageTypeID.C_GET_WEEKLY_DAILY_AWARD_REBATE_REQUEST,
                interceptID: MessageTypeID.S_GET_WEEKLY_DAILY_AWARD_REBATE_RESPONSE,
                data: null,
                responseDelegate: RecvRewardWeek,
                timeoutDelegate: RecvTimeOut,
                needWaiting: true,
                moduleID: ModuleIDType.DYNAMIC,
                mess: string.Empty,
                timeoutState: TimeoutState.TIMEOUT_NONE,
                serverCheckTime: 0f
            );
    }
    /// <summary>
    /// 回應周繳獎勵請求
    /// </summary>
    /// <param name="obj"></param>
    private void RecvRewardWeek(object obj)
    {
        SGetRebateCoinResponse rebateCoins = obj as SGetRebateCoinResponse;
        if (rebateCoins == null) return;
        if (GetResponseError(rebateCoins.errorCode) == false) return;

        // Same balance-difference calculation as the monthly reply. For example, 500.5 before and
        // 520.5 after shows 20.00.
        double value = Convert.ToDouble(rebateCoins.bankGold) - Convert.ToDouble(m_NowBalanceValue.Replace(",", string.Empty)); //執行後銀行餘額 - 執行前銀行餘額
        setBalanceNum(rebateCoins.bankGold.ToString());

        ClearRewardItem();
        string msg = StringTable_AMFConfig.instance.GetString(1905016);
        // "N2" renders 20 as "20.00" in the current culture's format.
        string message = string.Format(msg, value.ToString("N2"));

        // 顯示提示訊息
        MessageBoxUI messageUI = UIManager.instance.GetUI<MessageBoxUI>();
        messageUI.ShowSystemWindow(message, MessageBoxType.BOX_OK);

        //音效 印鈔機投幣聲
        AudioManager.instance.EffectSound_Play(EffectSound.Play_event_coin);
    }


    /// <summary>
    /// 請求佣金獎勵
    /// </summary>
    private void ReqRewardCommison(long endTime)
    {
        // The rebate's belongsDate is the payload, so the server can tell which commission rebate
        // is being claimed.
        MessageHandler.instance.send
            (
                messageTypeID: MessageTypeID.C_GET_COMMISON_REBATE_REQUEST,
                interceptID: MessageTypeID.S_GET_COMMISON_REBATE_RESPONSE,
                data: endTime,
                responseDelegate: RecvRewardCommison,
                timeoutDelegate: RecvTimeOut,
                needWaiting: true,
                moduleID: ModuleIDType.DYNAMIC,
                mess: string.Empty,
                timeoutState: TimeoutState.TIMEOUT_NONE,
                serverCheckTime: 0f
            );
    }
    /// <summary>
    /// 回應佣金獎勵請求
    /// </summary>
    /// <param name="obj"></param>
    private void RecvRewardCommison(object obj)
    {
        // Same flow as the monthly reply, with a different notice text.
        SGetRebateCoinResponse rebateCoins = obj as SGetRebateCoinResponse;
        if (rebateCoins == null) return;
        if (GetResponseError(rebateCoins.errorCode) == false) return;

        double value = Convert.ToDouble(rebateCoins.bankGold) - Convert.ToDouble(m_NowBalanceValue.Replace(",", string.Empty)); //執行後銀行餘額 - 執行前銀行餘額
        setBalanceNum(rebateCoins.bankGold.ToString());

        ClearRewardItem();
        string msg = StringTable_AMFConfig.instance.GetString(1905005);
        string message = string.Format(msg, value.ToString("N2"));

        // 顯示提示訊息
        MessageBoxUI messageUI = UIManager.instance.GetUI<MessageBoxUI>();
        messageUI.ShowSystemWindow(message, MessageBoxType.BOX_OK);

        //音效 印鈔機投幣聲
        AudioManager.instance.EffectSound_Play(EffectSound.Play_event_coin);
    }


    /// <summary>
    /// 請求上線邀請獎勵
    /// </summary>
    private void ReqRewardUpLineInvite(string inviteID)
    {
        // The rebate's downloadId string is the payload that identifies which invite reward is
        // claimed.
        MessageHandler.instance.send
            (
                messageTypeID: MessageTypeID.C_GET_UPLINE_INVITE_REWARD_REQUEST,
                interceptID: MessageTypeID.S_GET_UPLINE_INVITE_REWARD_RESPONSE,
                data: inviteID,
                responseDelegate: RecvRewardUpLineInvite,
                timeoutDelegate: RecvTimeOut,
                needWaiting: true,
                moduleID: ModuleIDType.DYNAMIC,
                mess: string.Empty,
                timeoutState: TimeoutState.TIMEOUT_NONE,
                serverCheckTime: 0f
            );
    }
    /// <summary>
    /// 回應上線邀請獎勵請求
    /// </summary>
    /// <param name="obj"></param>
    private void RecvRewardUpLineInvite(object obj)
    {
        SGetRebateCoinResponse rebateCoins = obj as SGetRebateCoinResponse;
        if (rebateCoins == null) return;
        if (GetResponseError(rebateCoins.errorCode) == false) return;

        // Gain shown is the balance difference, computed the same way as for the other rebates.
        double value = Convert.ToDouble(rebateCoins.bankGold) - Convert.ToDouble(m_NowBalanceValue.Replace(",", string.Empty)); //執行後銀行餘額 - 執行前銀行餘額
        setBalanceNum(rebateCoins.bankGold.ToString());

        ClearRewardItem();
        string msg = StringTable_AMFConfig.instance.GetString(1905005);
        string message = string.Format(msg, value.ToString("N2"));

        // 顯示提示訊息
        MessageBoxUI messageUI = UIManager.instance.GetUI<MessageBoxUI>();
        messageUI.ShowSystemWindow(message, MessageBoxType.BOX_OK);

        //音效 印鈔機投幣聲
        AudioManager.instance.EffectSound_Play(EffectSound.Play_event_coin);
    }

    /// <summary>
    /// 使用福袋上分
    /// 紅利獲取
    /// </summary>
    private void ReqUSE_LUCKY_LOTTERY(SRebateData rebateData)
    {
        // Only LotteryLuckyBoxContent entries carry the lottery fields. Any other rebate object is
        // logged and no request is sent.
        LotteryLuckyBoxContent lotteryLuckyBoxContent = rebateData as LotteryLuckyBoxContent;

        if (lotteryLuckyBoxContent == null)
        {
            Debuger.LogError("rebateData to LotteryLuckyBoxContent fail ");
            return;
        }

        // The request copies the lottery number, money, period and award ID from the clicked
        // entry.
        LotteryToGoldRequest lotteryToGoldRequest = new LotteryToGoldRequest();
        lotteryToGoldRequest.lotteryNumber = lotteryLuckyBoxContent.getLotteryNumber();
        lotteryToGoldRequest.money = lotteryLuckyBoxContent.getMoney();
        lotteryToGoldRequest.period = lotteryLuckyBoxContent.getPeriod();
        lotteryToGoldRequest.awardId = lotteryLuckyBoxContent.getAwardId();

        MessageHandler.instance.send
           (
               messageTypeID: MessageTypeID.C_BANK_USE_LUCKY_LOTTERY_ITEM,
               interceptID: MessageTypeID.S_BANK_USE_LUCKY_LOTTERY_ITEM,
               data: lotteryToGoldRequest,
               responseDelegate: RecvUSE_LUCKY_LOTTERY,
               timeoutDelegate: RecvTimeOut,
               needWaiting: true,
               moduleID: ModuleIDType.DYNAMIC,
               mess: string.Empty,
               timeoutState: TimeoutState.TIMEOUT_NONE,
               serverCheckTime: 0f
           );
    }
    /// <summary>
    /// 回應 使用福袋上分請求
    /// </summary>
    /// <param name="obj"></param>
    private void RecvUSE_LUCKY_LOTTERY(object obj)
    {
        BankResponse bankResponse = obj as BankResponse;   //回傳為 BankResponse *注意封包  回傳後 預設會直接下一個請求
        if (bankResponse == null) return;
        if (GetResponseError(bankResponse.errorCode) == false) return;

        // The reply is a BankResponse, but the gain and notice are handled as in the rebate
        // replies.
        double value = Convert.ToDouble(bankResponse.bankGold) - Convert.ToDouble(m_NowBalanceValue.Replace(",", string.Empty)); //執行後銀行餘額 - 執行前銀行餘額
        setBalanceNum(bankResponse.bankGold.ToString());

        ClearRewardItem();
        string msg = StringTable_AMFConfig.instance.GetString(60200639);
        string message = string.Format(msg, value.ToString("N2"));

        // 顯示提示訊息
        MessageBoxUI messageUI = UIManager.instance.GetUI<MessageBoxUI>();
        messageUI.ShowSystemWindow(message, MessageBoxType.BOX_OK);

        //音效 印鈔機投幣聲
        AudioManager.instance.EffectSound_Play(EffectSound.Play_event_coin);
    }


    /// <summary>
    /// 請求全部獎勵
    /// </summary>
    private void ReqRewardAllFeedback()
    {
        // Claims every listed reward in one request. It is sent only after the confirm dialog in
        // ClickRewardAllBtn.
        MessageHandler.instance.send
            (
                messageTypeID: MessageTypeID.C_GET_ALL_REBATE_REQUEST,
                interceptID: MessageTypeID.S_GET_ALL_REBATE_RESPONS,
                data: null,
                responseDelegate: RecvRewardAllFeedback,
                timeoutDelegate: RecvTimeOut,
                needWaiting: true,
                moduleID: ModuleIDType.DYNAMIC,
                mess: string.Empty,
                timeoutState: TimeoutState.TIMEOUT_NONE,
                serverCheckTime: 0f
            );
    }
    /// <summary>
    /// 回應全部獎勵請求
    /// </summary>
    /// <param name="obj"></param>
    private void RecvRewardAllFeedback(object obj)
    {
        SGetRebateCoinResponse rebateCoins = obj as SGetRebateCoinResponse;
        if (rebateCoins == null) return;
        if (GetResponseError(rebateCoins.errorCode) == false) return;

        double value = Convert.ToDouble(rebateCoins.bankGold) - Convert.ToDouble(m_NowBalanceValue.Replace(",", string.Empty)); //執行後銀行餘額 - 執行前銀行餘額
        setBalanceNum(rebateCoins.bankGold.ToString());

        // Clears the displayed list and all grids, since everything has been claimed.
        m_RewardInfoList.Clear();
        // Also hides the claim-all button.
        ClearRewardObjDic();
        string msg = StringTable_AMFConfig.instance.GetString(1905006);
        string message = string.Format(msg, value.ToString("N2"));

        // 顯示提示訊息
        MessageBoxUI messageUI = UIManager.instance.GetUI<MessageBoxUI>();
        messageUI.ShowSystemWindow(message, MessageBoxType.BOX_OK);

        //音效 印鈔機投幣聲
        AudioManager.instance.EffectSound_Play(EffectSound.Play_event_coin);
    }

    #endregion 獎勵請求

    #region 查看紀錄

    /// <summary>
    /// 請求銀行紀錄資訊
    /// </summary>
    private void ReqBankRecordData(long startTime, long endTime, bool isStart)
    {
        // Both paths send the same request and differ only in the reply handler.
        CBankBookDetailsRequest request = new CBankBookDetailsRequest();
        request.setStartTime(startTime);
        request.setEndTime(endTime);

        // A start request stores new rows under a new flag and resets the scroll. An update
        // request fills a gap under the current flag and keeps the scroll in place.
        if (isStart)
        {
            MessageHandler.instance.send
                (
                    messageTypeID: MessageTypeID.C_BANK_GET_BANKBOOK_DETAILS_REQUEST,
                    interceptID: MessageTypeID.S_BANK_GET_BANKBOOK_DETAILS_RESPONSE,
                    data: request,
                    responseDelegate: RecvBankRecordData_Start,
                    timeoutDelegate: RecvTimeOut,
                    needWaiting: false,
                    moduleID: ModuleIDType.DYNAMIC,
                    mess: string.Empty,
                    timeoutState: TimeoutState.TIMEOUT_NONE,
                    serverCheckTime: 0f
                );
        }
        else
        {
            MessageHandler.instance.send
                (
                    messageTypeID: MessageTypeID.C_BANK_GET_BANKBOOK_DETAILS_REQUEST,
                    interceptID: MessageTypeID.S_BANK_GET_BANKBOOK_DETAILS_RESPONSE,
                    data: request,
                    responseDelegate: RecvBankRecordData_Update,
                    timeoutDelegate: RecvTimeOut,
                    needWaiting: false,
                    moduleID: ModuleIDType.DYNAMIC,
                    mess: string.Empty,
                    timeoutState: TimeoutState.TIMEOUT_NONE,
                    serverCheckTime: 0f
                );
        }

    }

    /// <summary>
    /// 回應 全部初始 進入銀行請求
    /// </summary>
    /// <param name="obj"></param>
    private void RecvBankRecordData_Start(object obj)
    {
        // On a null reply the waiting screen raised by StartCheck is left on.
        SBankBookDetailsResponse Data = obj as SBankBookDetailsResponse;
        if (Data == null) return;
        // A failed result goes to GetResponseError as well, for the password-specific error
        // messages.
        if (MessageErrorCodeManager.instance.CheckReturnSucess(Data.errorCode.ToString(),MessageBoxPos.Msg) == false)
        {
            GetResponseError(Data.errorCode, Data);
            return;
        }

        // Stored for UpdateCheck and for the merge rules in the update handler.
        IsHasDetailLeft = Data.hasDetailLeft;

        List<SSimpleBankLog> _bankLogs = Data.bankBookDetails;

        if (_bankLogs != null)
        {
            // Newest entries first, because the comparison is negated.
            _bankLogs.Sort(delegate (SSimpleBankLog x, SSimpleBankLog y) { return -x.eventDate.CompareTo(y.eventDate); });
            // Every row of this fetch gets the next flag above the highest stored one. With no
            // stored rows the flag is 0, so the first fetch is stored as flag 1.
            int localLogFlag = m_NowLogFlag + 1;

            for (int i = 0; i < _bankLogs.Count; i++)
            {
                BankRecordLog data = new BankRecordLog();
                data.UserID = User.instance.str_guid;
                data.LogFlag = localLogFlag;
                data.LogTime = _bankLogs[i].eventDate;
                data.setLogData(_bankLogs[i]);
                // The visible list gets a plain SSimpleBankLog copy, while the full BankRecordLog
                // row goes to SQLite.
                m_BankRecordList.Add(data.getLogData());
                // Persists each row so the next opening only needs entries newer than the stored
                // ones.
                SQLiteDynamic<BankRecordLog>.Insert(data);
            }
        }
        else
        {
            // When the server sends nothing and reports nothing left, the rows of the newest
            // stored block are shown instead.
            if (IsHasDetailLeft == false)
            {
                for (int i = 0; i < m_LocalDataList.Count; i++)
                {
                    m_BankRecordList.Add(m_LocalDataList[i].getLogData());
                }
            }
        }

        // Local rows are used only in this one reply, so stale rows cannot be appended by a later
        // one.
        m_LocalDataList.Clear();

        // With no rows to show, the scroll is not rebuilt and only the waiting screen is closed.
        if (m_BankRecordList.Count > 0)
        {
            // The scroll count matches the list, so GetBankLogData never sees an index past the
            // end.
            TotalOfNodeItemCount = m_BankRecordList.Count;
            initBankRecordScroll();
        }
        else
        {
            UIManager.instance.SetWaitingUIshow(false);
        }
    }


    /// <summary>
    /// 回應 更新進入銀行請求
    /// </summary>
    /// <param name="obj"></param>
    private void RecvBankRecordData_Update(object obj)
    {
        // Set before the checks, so even a failed update reply marks updates as started.
        IsUpdateStart = true;
        SBankBookDetailsResponse Data = obj as SBankBookDetailsResponse;
        if (Data == null) return;
        if (MessageErrorCodeManager.instance.CheckReturnSucess(Data.errorCode.ToString(), MessageBoxPos.Msg) == false)
        {
            GetResponseError(Data.errorCode, Data);
            return;
        }

        IsHasDetailLeft = Data.hasDetailLeft;

        List<SSimpleBankLog> _bankLogs = Data.bankBookDetails;

        if (_bankLogs != null)
        {
            _bankLogs.Sort(delegate (SSimpleBankLog x, SSimpleBankLog y) { return -x.eventDate.CompareTo(y.eventDate); });
            // Gap rows keep the current flag, so they join the block whose oldest entry set
            // m_LogStartTime.
            int localLogFlag = m_NowLogFlag;

            for (int i = 0; i < _bankLogs.Count; i++)
            {
                BankRecordLog data = new BankRecordLog();
                data.UserID = User.instance.str_guid;
                data.LogFlag = localLogFlag;
                data.LogTime = _bankLogs[i].eventDate;
                data.setLogData(_bankLogs[i]);
                m_BankRecordList.Add(data.getLogData());
                SQLiteDynamic<BankRecordLog>.Insert(data);
            }

            // With nothing left on the server, the gap is closed. The older block's rows are
            // appended and the two blocks are merged in the database.
            if (IsHasDetailLeft == false)
            {
                for (int i = 0; i < m_LocalDataList.Count; i++)
                {
                    m_BankRecordList.Add(m_LocalDataList[i].getLogData());
                }

                // ========= 更新DB部分 =========
                int newLogFlag = m_NowLogFlag - 1;
                // Once the server reports no more history, the page fetched under the current flag
                // is merged with the older one by lowering every row of this user from
                // m_NowLogFlag to m_NowLogFlag - 1, so the next UpdateCheck sees one flag fewer.
                // Example: rows flagged 2 become 1, and the following pass reads flag 1 as current
                // and flag 0 as the previous block. At flag 0 nothing is left to merge, as below.
                if (newLogFlag >= 0)
                {
                    // toSqlText doubles any single quote in the user ID so it stays inside the
                    // quoted SQL literal.
                    string strSQL = string.Format("UPDATE BankRecordLog SET LogFlag = '{0}' WHERE UserID = '{1}' AND LogFlag = '{2}';", newLogFlag, toSqlText(User.instance.str_guid), m_NowLogFlag);
                    SQLiteDynamic<BankRecordLog>.TExecuteQuery(strSQL);
                }
                else
                {
                    // At flag 0 there is no older block, so updating stops until the record page
                    // is opened again.
                    IsLogUpdateFinish = true;
                }
                // ========= 到此為止 =========
            }
        }
        else
        {
            // Same merge as above for a reply with no rows. The older block is shown and merged
            // when the server reports nothing left.
            if (IsHasDetailLeft == false)
            {
                for (int i = 0; i < m_LocalDataList.Count; i++)
                {
                    m_BankRecordList.Add(m_LocalDataList[i].getLogData());
                }

                // ========= 更新DB部分 =========
                int newLogFlag = m_NowLogFlag - 1;
                if (newLogFlag >= 0)
                {
                    string strSQL = string.Format("UPDATE BankRecordLog SET LogFlag = '{0}' WHERE UserID = '{1}' AND LogFlag = '{2}';", newLogFlag, toSqlText(User.instance.str_guid), m_NowLogFlag);
                    SQLiteDynamic<BankRecordLog>.TExecuteQuery(strSQL);
                }
                else
                {
                    IsLogUpdateFinish = true;
                }
                // ========= 到此為止 =========
            }
        }

        // The local rows are emptied so the next UpdateCheck queries them again.
        m_LocalDataList.Clear();

        // While IsUpdateStart is true, initBankRecordScroll only resizes the scroll, so new rows
        // appear below the ones already shown.
        if (m_BankRecordList.Count > 0)
        {
            TotalOfNodeItemCount = m_BankRecordList.Count;
            initBankRecordScroll();
        }
        else
        {
            UIManager.instance.SetWaitingUIshow(false);
        }
    }

    /// <summary>
    /// 回應超時
    /// </summary>
    /// <param name="obj"></param>
    private void RecvTimeOut(object obj)
    {
        // One fixed message serves as the timeout text for every request in this class.
        string msg = "Get Reward Response Error : Response time out. ";

        // 顯示提示訊息
        MessageBoxUI messageUI = UIManager.instance.GetUI<MessageBoxUI>();
        messageUI.ShowSystemWindow(msg, MessageBoxType.BOX_OK);
    }

    #endregion 查看紀錄

    #region 過程檢查/轉換

    /// <summary>
    /// 回應的錯誤檢查 true = 沒錯誤
    /// </summary>
    /// <param name="errorCode">回應的錯誤碼</param>
    /// <returns>true = 沒錯誤</returns>
    private bool GetResponseError(int errorCode, object tempObj = null)
    {
        // Stays false for both password cases, so callers stop processing after the message is
        // shown.
        bool result = false;
        //error check
        switch ((MessageErrorCode)errorCode)
        {
            // The create-password prompt appears only when the client still believes no password
            // is set. Otherwise this error is swallowed silently.
            case MessageErrorCode.PASSWORD_CREATE_NOT_YET:
                // Returns false with no message, so the reply is ignored.
                if (LoginConfig.IsSetPassword == true) return result;
                string msg = StringTable_AMFConfig.instance.GetString(1900029);
                MessageBoxUI messageUI = UIManager.instance.GetUI<MessageBoxUI>();
                messageUI.ShowLobbyWindow(msg, MessageBoxType.BOX_OK, OpenBankPasswordUI);
                break;
            // tempObj must be the BankResponse that carries disableTime. Deposit, withdraw and the
            // record replies pass their reply objects.
            case MessageErrorCode.PASSWORD_ERROR_DISABLE_TIME:
                BankResponse tCasino = tempObj as BankResponse;
                // 您密碼輸入錯誤，登入已遭鎖定，距離恢復時間還剩：
                string message = StringTable_AMFConfig.instance.GetString(11217);
                // The remaining lock time is appended only when positive. Otherwise only the base
                // message is shown.
                if (tCasino.disableTime > 0)
                    message = message + TimerManager.instance.TransStringTimeTotal(tCasino.disableTime);
                MessageBoxUI messageUIX = UIManager.instance.GetUI<MessageBoxUI>();
                messageUIX.ShowLobbyWindow(message, MessageBoxType.BOX_OK);
                break;
            default:
                // All other codes are checked by MessageErrorCodeManager, which decides on success
                // and shows any error message itself.
                result = MessageErrorCodeManager.instance.CheckReturnSucess(errorCode.ToString(), MessageBoxPos.Msg);
                break;
        }
        return result;
    }

    /// <summary>
    /// 檢查金額輸入
    /// </summary>
    /// <param name="input">輸入字串</param>
    /// <param name="value">轉換數值</param>
    /// <returns>回傳布林值 Yes True / No False</returns>
    private bool checkGoldInput(string input, out long value)
    {
        //先指定out是0
        value = 0;
        // Null or empty input is rejected before parsing.
        if (string.IsNullOrEmpty(input) == true)
        {
            //沒文字
            return false;
        }
        // Group separators are removed first, so "1,000" parses as 1000. Text such as "abc",
        // decimals, or values beyond the long range fail to parse.
        if (long.TryParse(input.Replace(",", string.Empty), out value) == false)
        {
            return false;
        }
        // Zero and negative amounts are rejected. "-5" parses but fails here.
        if (value <= 0)
        {
            //下注<=0
            return false;
        }
        return true;
    }
    /// <summary>
    /// 設定 密碼輸入為大寫
    /// </summary>
    private void setPasswordUpper(string value)
    {
        // Upper-casing is applied on every edit, so mixed-case input is always sent in capitals.
        m_PwdWindow_Input.text = value.ToUpper();
    }

    private void setScrollBarChange()
    {
    }

    /// <summary>
    /// 轉換 SQL 字串內容
    /// </summary>
    private static string toSqlText(string value)
    {
        // Doubling quotes keeps a value such as a'b as the single literal 'a''b'. Null becomes an
        // empty string.
        return value == null ? string.Empty : value.Replace("'", "''");
    }

    #endregion 過程檢查/轉換

    #region MOUSE_RESPON

    /// <summary>
    /// 關閉 視窗群
    /// </summary>
    private void ClickCloseUnit(GameObject obj)
    {
        // An object that is neither a CloseBtn nor a BlockPage leaves nextStep empty and reaches
        // the default branch, which hides the whole UI.
        string nextStep = string.Empty;
        // Close buttons sit directly under their window, so the parent name identifies the window.
        // Backdrops sit under BG, so the grandparent does.
        if (obj.name == "CloseBtn")
            nextStep = obj.transform.parent.name;
        else if (obj.name == "BlockPage")
            nextStep = obj.transform.parent.transform.parent.name;

        // Only the record page is handled separately. Every other resolved name, including the
        // main window's, hides the whole bank UI.
        switch (nextStep)
        {
            // Removing Esc here balances the Add done in ClickBankRecordBtn.
            case "BankRecordPage":
                m_BankRecordPage.SetActive(false);
                HotKeyManager.Escmanger.Remove(Esc);
                break;
            case "BankUI":
            default:
                hideUI();
                break;
        }
    }

    /// <summary>
    /// 修改銀行密碼按鈕
    /// </summary>
    /// <param name="obj"></param>
    private void ClickBankPwdBtn(GameObject obj)
    {
        // Both entry points share OpenBankPasswordUI, which picks create or change.
        OpenBankPasswordUI(obj);
    }
    /// <summary>
    /// 查看銀行紀錄按鈕
    /// </summary>
    /// <param name="obj"></param>
    private void ClickBankRecordBtn(GameObject obj)
    {
        // Resetting these flags makes the page open with a full redraw, and allows block merging
        // to run again.
        IsUpdateStart = false;
        IsLogUpdateFinish = false;
        // Emptying the list makes checkSelectData take the StartCheck path.
        m_BankRecordList.Clear();
        m_BankRecordPage.SetActive(true);
        // StartCheck raises the waiting screen and sends the first record request.
        checkSelectData();
        HotKeyManager.Escmanger.Add(Esc);
    }
    /// <summary>
    /// 存款/提款 按鈕
    /// </summary>
    /// <param name="obj">Obj.更改為按鈕</param>
    private void ClickGoldToolBtn(GameObject obj)
    {
        // When the bank ATM feature is limited, a notice is shown and neither deposit nor withdraw
        // starts.
        if (InstanceMaker<GameLimitInfo>.Instance.IsLimit(GameLimitInfo_AMFConfig.Instance.dataMap.BANK_ATM))
        {
            InstanceMaker<GameLimitInfo>.Instance.ShowLimitMsg(GameLimitInfo_AMFConfig.Instance.dataMap.BANK_ATM);
            return;
        }
        // The handler is chosen by object name, so the prefab names DepositBtn and WithdrawBtn
        // must not change.
        switch (obj.name.ToString())
        {
            case "DepositBtn":
                DepositGold();
                break;
            case "WithdrawBtn":
                WithdrawGold();
                break;
            default:
                break;
        }
    }
    /// <summary>
    /// 密碼輸入視窗按鈕群
    /// </summary>
    /// <param name="obj">更改為按鈕</param>
    private void ClickPwdWindowBtn(GameObject obj)
    {
        // Confirm sends the stored request. The other three names discard it.
        switch (obj.name)
        {
            // The pending type and amount come from DepositGold or WithdrawGold, and the window
            // stays open until the reply arrives.
            case "ConfirmBtn":
                sendBankReqest(m_Type, m_Reqvalue);
                break;
            // Cancel, close and backdrop all clear the pending request through closePwdWindow.
            case "CancelBtn":
            case "CloseBtn":
            case "BlockPage":
                closePwdWindow();
                break;
            default:
                break;
        }
    }
    /// <summary>
    /// 點選獎勵格子按鈕
    /// </summary>
    /// <param name="obj"></param>
    private void ClickRewardItemBtn(GameObject obj)
    {
        // Remembered so that ClearRewardItem can remove this grid once the claim reply arrives.
        m_UseItemName = obj.name; // 取得使用中的ItemName
        // Grid names are "Reward_<index>". For "Reward_3", IndexOf("_") is 6, so Substring(7)
        // gives "3".
        string itemIndex = obj.name.Substring(obj.name.IndexOf("_") + 1);
        // The parsed index is a key of m_RewardObjDic, because UpdateRewardList stores each grid
        // under the same index used in its name.
        SRebateData itemData = m_RewardObjDic[Convert.ToInt32(itemIndex)].RebateData;
        // Each rebate type goes to its own claim request. An unknown type only logs a warning.
        switch ((RebateType)itemData.type)
        {
            case RebateType.COMMISSION:
                // Commission claims pass the rebate's belongsDate to identify it.
                ReqRewardCommison(itemData.belongsDate);
                break;
            case RebateType.MONTHLY_FEE_DAILY_PAY:
                ReqRewardMonth();
                break;
            case RebateType.WEEKLY_FEE_DAILY_PAY:
                ReqRewardWeek();
                break;
            case RebateType.UPLINE_INVITE_AWARD:
                // Invite claims pass the rebate's downloadId.
                ReqRewardUpLineInvite(itemData.downloadId);
                break;
            case RebateType.LotteryLuckyBox:
                // Lucky boxes pass the whole entry, which ReqUSE_LUCKY_LOTTERY converts to the
                // lottery content type.
                ReqUSE_LUCKY_LOTTERY(itemData);
                break;
            default:
                Debug.LogWarning("UnKnow RebateType : " + itemData.type);
                break;
        }
    }



    /// <summary>
    /// 點選獎勵領全部
    /// </summary>
    /// <param name="obj"></param>
    private void ClickRewardAllBtn(GameObject obj)
    {
        // The claim-all request is sent only from the YES callback of this dialog.
        string msg = StringTable_AMFConfig.instance.GetString(1905007);
        MessageBoxUI messageUI = UIManager.instance.GetUI<MessageBoxUI>();
        messageUI.ShowSystemWindow(msg, MessageBoxType.BOX_YES_NO, null, delegate (object a) { ReqRewardAllFeedback(); });
    }

    #endregion MOUSE_RESPON

    #region 獎勵操作

    /// <summary>
    /// 獎勵內容初始
    /// </summary>
    private void UpdateRewardList()
    {
        // Old grids are destroyed and the dictionary is emptied before new ones are built, so keys
        // and names start again at 0.
        ClearRewardObjDic();
        // Ascending by belongsDate, so the earliest-dated reward gets index 0 and is placed first
        // in the grid group.
        m_RewardInfoList.Sort(delegate (SRebateData x, SRebateData y) { return x.belongsDate.CompareTo(y.belongsDate); });
        for (int i = 0; i < m_RewardInfoList.Count; i++)
        {
            // The grid is named after i, which is also its dictionary key below.
            RewardGridItem rewardGrid = CreateGrid(i);
            rewardGrid.RebateData = m_RewardInfoList[i];
            // The type chooses the title source, the value format and the icon.
            RebateType rebateType = (RebateType)rewardGrid.RebateData.type;
            int key;

            //獎勵小提示
            if (rebateType == RebateType.LotteryLuckyBox)
            {
                // Lucky boxes use the award name and money from the lottery content instead of the
                // string table.
                LotteryLuckyBoxContent sRebateData = rewardGrid.RebateData as LotteryLuckyBoxContent;
                rewardGrid.TitleText.text = sRebateData.getAwardName();
                // "n0" shows the amount rounded to a whole number with group separators. For
                // example, 1234.6 shows as "1,235".
                rewardGrid.ValueText.text = Convert.ToDouble(sRebateData.getMoney()).ToString("n0");// 要轉 string 不然小數會無條件捨去
            }
            else
            {
                // If the type's string value is numeric it is used as a string-table key.
                // Otherwise the string value itself becomes the title.
                rewardGrid.TitleText.text = Int32.TryParse(CommonFunc.GetStringValue(rebateType) ,out key)?StringTable_AMFConfig.instance.GetString(key): CommonFunc.GetStringValue(rebateType);
                rewardGrid.ValueText.text = Convert.ToDouble(rewardGrid.RebateData.rebateCoins).ToString("n0");
            }


            //設定 icon圖
            switch (rebateType)
            {
                // Commission overrides the whole-number value with two decimals. For example,
                // 12.345 shows as "12.35".
                case RebateType.COMMISSION:
                    // Icon slots 0 to 3 are commission, monthly, weekly and lucky box. Other types
                    // keep the prefab's default sprite.
                    rewardGrid.ValueText.text = (Convert.ToDouble(rewardGrid.RebateData.rebateCoins)).ToString("n2");
                    rewardGrid.RewardImg.sprite = rewardGrid.IconList[0];
                    break;
                case RebateType.MONTHLY_FEE_DAILY_PAY:
                    rewardGrid.RewardImg.sprite = rewardGrid.IconList[1];
                    break;
                case RebateType.WEEKLY_FEE_DAILY_PAY:
                    rewardGrid.RewardImg.sprite = rewardGrid.IconList[2];
                    break;
                case RebateType.LotteryLuckyBox:
                    rewardGrid.RewardImg.sprite = rewardGrid.IconList[3];
                    break;
                default:
                    break;
            }

            //設定領取天數自動計算剩餘日數
            long nowTime = User.instance.GameTime;
            // Only rewards dated in the future show a countdown. Past or current ones get an empty
            // label.
            if (rewardGrid.RebateData.belongsDate > nowTime)
            {
                DateTime belongDate = TimerManager.instance.transDateTime(rewardGrid.RebateData.belongsDate, LoginConfig.localTimeZone);
                // Whole days are counted down and 1 is added. A belongs date 2 days and 5 hours
                // away gives Days = 2 and shows 3.
                int subDate = belongDate.Subtract(User.instance.Game2LocalTime).Days + 1;
                rewardGrid.EndTimeText.text = string.Format(StringTable_AMFConfig.instance.GetString(1308014), subDate);
            }
            else
                rewardGrid.EndTimeText.text = string.Empty;

            // Stored under the same index as the name suffix, so click handling and removal can
            // find the grid again.
            m_RewardObjDic[i] = rewardGrid;
        }
        // The resize also closes the waiting screen, which ends the reward-loading flow.
        ResizeRewardListGridGoup();
    }

    /// <summary>
    /// 設定獎勵格子群大小
    /// </summary>
    private void ResizeRewardListGridGoup()
    {
        // Rewards are shown two per row.
        int count = m_RewardInfoList.Count;

        // Up to 4 rewards the content keeps a fixed height of 370.
        float total = 370.0f;
        RectTransform rect = m_RewardContent.GetComponent<RectTransform>();
        if (count > 4)
        {
            // Rounds up to whole rows. With 7 rewards, row = 3 + 1 = 4.
            int row = (count / 2) + ((count % 2));
            // Row height times rows, plus room for the rule text. For 7 rewards: 145 × 4 + 80 =
            // 660.
            total = (RewardGridHeight * row) + RuleTextHeight;
        }
        // Only the height changes; the width is kept.
        rect.sizeDelta = new Vector2(rect.sizeDelta.x, total);
        // Resets the scroll to the top after each rebuild.
        rect.anchoredPosition = new Vector2(rect.anchoredPosition.x, 0.0f);

        UIManager.instance.SetWaitingUIshow(false); //等待畫面
    }

    /// <summary>
    /// 產生一個獎勵格子
    /// </summary>
    /// <param name="index">目前格子索引值</param>
    /// <returns>回傳 格子</returns>
    private RewardGridItem CreateGrid(int index)
    {
        // Each reward gets a fresh instance of the prefab loaded in findUnitObject.
        GameObject gameObj = UnityEngine.Object.Instantiate(m_RewardGridItem);
        // The "Reward_" prefix and the index form the name that click handling and removal parse
        // back into a key.
        gameObj.name = "Reward_" + index;
        // Passing false keeps the prefab's local layout instead of its world position under the
        // grid group.
        gameObj.transform.SetParent(m_RewardGridGroup.transform, false);
        gameObj.transform.localScale = Vector3.one;
        RewardGridItem grid = gameObj.GetComponent<RewardGridItem>();
        grid.SelfObj = gameObj;

        // Listeners are added to a new instance, so each grid has one handler.
        EventTriggerListener.Get(grid.RewardBtn).onClick += ClickRewardItemBtn;
        ButtonEffectSoundListener.SetButtonSound(grid.RewardBtn,EffectSound.UI_Confirm, EffectSound.None);

        // Hooks the grid into the reward ScrollRect so drags that start on a grid can still scroll
        // the list.
        grid.ScrollDragChild.DragChildSet(m_RewardList);

        return grid;
    }

    /// <summary>
    /// Empties the dictionary and destroys every grid under the group. The reward lists themselves
    /// are left as they are.
    /// </summary>
    private void ClearRewardObjDic()
    {
        m_RewardObjDic.Clear();
        // Unity defers Destroy to the end of the frame, so childCount stays the same while this
        // loop runs.
        for (int i = 0; i < m_RewardGridGroup.transform.childCount; i++)
        {
            GameObject go = m_RewardGridGroup.transform.GetChild(i).gameObject;
            UnityEngine.Object.Destroy(go);
        }

        // Every rebuild or claim-all starts with the claim-all button hidden.
        m_RewardAllBtn.SetActive(false);
    }

    //reqRewardMonth領取月紅利封包回傳後 清除指定的Item
    private void ClearRewardItem()
    {
        // The key is recovered from the last clicked grid's name. "Reward_5" gives 5.
        int objIndex = Convert.ToInt32(m_UseItemName.Substring(m_UseItemName.IndexOf("_") + 1)); // 清除目前GameObject名子 => m_RewardObjDic.key

        // A missing key is logged and nothing is removed, which happens if the grids were rebuilt
        // after the click.
        if (m_RewardObjDic.ContainsKey(objIndex) == false)
        {
            Debug.LogError(string.Format("UseItem index : {0} was not found.", objIndex));
            return;
        }

        //找  m_RewardInfoList 中的資料位置 符號
        //找  m_TepRewardInfoList 中的資料位置 符號
        int _Index_RewardInfoList = m_RewardInfoList.FindIndex(item => item.Equals(m_RewardObjDic[objIndex].RebateData) == true);

        // The entry is looked up by Equals in both the displayed list and the stored server-rebate
        // list, so a claimed rebate does not come back when the lucky-box reply rebuilds the list.
        int _Index_TepRewardInfoList = m_TepRewardInfoList.FindIndex(item => item.Equals(m_RewardObjDic[objIndex].RebateData) == true);

        // Only the claimed grid is destroyed. The others keep their names and keys, so later
        // clicks still resolve.
        UnityEngine.Object.Destroy(m_RewardObjDic[objIndex].SelfObj); //清除掉GameObject
        if (_Index_RewardInfoList != -1)
            m_RewardInfoList.RemoveAt(_Index_RewardInfoList);

        if (_Index_TepRewardInfoList != -1)
            m_TepRewardInfoList.RemoveAt(_Index_TepRewardInfoList);

        // The dictionary entry goes last, because the lines above still read it.
        m_RewardObjDic.Remove(objIndex); //清除掉
    }

#endregion 獎勵操作

    #region 銀行紀錄 捲軸

    /// <summary>
    /// 請求提供紀錄內容
    /// </summary>
    public bool GetBankLogData(int index, out SSimpleBankLog bankLog)
    {
        // Called by the record scroll to fill a cell. An index at or past the end returns false
        // with a null entry.
        bankLog = null;
        // Bounds the index by the current list, whose size can change between requests.
        if (index >= m_BankRecordList.Count)
        {
            return false;
        }
        bankLog = m_BankRecordList[index];
        return true;
    }
    

    /// <summary>
    /// DEVER 重新整理 => BankRecordListDataUpdate
    /// </summary>
    public void BankRecordListDataUpdate()
    {
        // Once rows are loaded this runs UpdateCheck, which fills the next gap in the record
        // history.
        checkSelectData();
    }

    #endregion 銀行紀錄 捲軸

    #region 日期資料轉換

    /// <summary>
    /// Hands the prefab name and the row list to the loop scroll as cell arguments.
    /// </summary>
    private void initBankRecordScroll()
    {
        m_BankRecordScroll.prefabName = m_BankRecordItem.name;
        m_BankRecordScroll.m_args = new object[]{ m_BankRecordList };
        // On a start load the old cells are cleared and refilled from the top. During updates only
        // the count changes, so the scroll position is kept.
        if(!IsUpdateStart)
            m_BankRecordScroll.ClearCells();
        m_BankRecordScroll.totalCount = TotalOfNodeItemCount;
        // RefillCells runs after totalCount is set, so the new count takes effect.
        if (!IsUpdateStart)
            m_BankRecordScroll.RefillCells();
        UIManager.instance.SetWaitingUIshow(false); //等待畫面
    }

    /// <summary>
    /// An empty list means no load has happened since the page was opened, so a start load runs.
    /// Otherwise an update fills older history.
    /// </summary>
    private void checkSelectData()
    {
        if (m_BankRecordList != null && m_BankRecordList.Count > 0)
        {
            UpdateCheck();
        }
        else
        {
            StartCheck();
        }
    }

    /// <summary>
    /// Runs on each opening of the record page. It trims the cache, finds the newest block, and
    /// asks for anything newer than it.
    /// </summary>
    private void StartCheck()
    {
        IsLogUpdateFinish = false;
        string waitMag = StringTable_AMFConfig.instance.GetString(8000131);
        string sqlLenh = string.Empty;
        UIManager.instance.SetWaitingUIshow(true, 8000131);

        // 開始獲取並檢查銀行記錄

        DateTime nowTime = User.instance.Game2ServerTime;
        // The start of the range is the current server time, in the server's time zone.
        m_LogStartTime = TimerManager.instance.transLongTime(nowTime, LoginConfig.serverTimeZone);
        // The range reaches back 30 days unless a stored block gives a later end.
        m_LogEndTime = TimerManager.instance.transLongTime(nowTime.AddDays(-30), LoginConfig.serverTimeZone);

        // With no stored rows the flag stays 0, so the new fetch is stored as flag 1.
        m_NowLogFlag = 0;
        // Rows older than 30 days are deleted for all users, and the SELECT in the same call
        // returns this user's remaining rows.
        sqlLenh = string.Format("DELETE FROM BankRecordLog WHERE LogTime < '{0}' ;", m_LogEndTime);
        sqlLenh += string.Format("SELECT * FROM BankRecordLog WHERE UserID = '{0}';", toSqlText(User.instance.str_guid));
        // The highest LogFlag among these rows becomes the current block.
        m_LocalDataList = SQLiteDynamic<BankRecordLog>.TExecuteQuery(sqlLenh);
        if (m_LocalDataList != null && m_LocalDataList.Count > 0)
        {
            // Sorting by flag in descending order puts the newest block first.
            m_LocalDataList.Sort(delegate (BankRecordLog x, BankRecordLog y) { return -x.LogFlag.CompareTo(y.LogFlag); });
            m_NowLogFlag = m_LocalDataList[0].LogFlag;
        }

        // Reads only the rows of the newest block.
        sqlLenh = string.Format("SELECT * FROM BankRecordLog WHERE UserID = '{0}' AND LogFlag = '{1}' ;", toSqlText(User.instance.str_guid), m_NowLogFlag);
        m_LocalDataList = SQLiteDynamic<BankRecordLog>.TExecuteQuery(sqlLenh);
        if (m_LocalDataList != null && m_LocalDataList.Count > 0)
        {
            // The newest entry of that block becomes the end of the range, so only entries after
            // it are requested.
            m_LocalDataList.Sort(delegate (BankRecordLog x, BankRecordLog y) { return -x.eventDate.CompareTo(y.eventDate); });
            m_LogEndTime = m_LocalDataList[0].eventDate;
        }

        // Sends the start request. Its reply stores rows under m_NowLogFlag + 1.
        ReqBankRecordData(m_LogStartTime, m_LogEndTime, true);
    }

    /// <summary>
    /// Asks for the gap between the newest stored block and the block before it. For flags 1 and 0,
    /// it requests from the oldest entry of flag 1 back to the newest entry of flag 0.
    /// </summary>
    private void UpdateCheck()
    {
        // Once the merge has reached flag 0, no further update requests are sent.
        if (IsLogUpdateFinish == true)
        {
            return;
        }


        IsLogUpdateFinish = false;
        string waitMag = StringTable_AMFConfig.instance.GetString(8000132);
        string sqlLenh = string.Empty;

        UIManager.instance.SetWaitingUIshow(true, 8000132);

        // 開始獲取並檢查銀行記錄


        DateTime nowTime = User.instance.Game2ServerTime;

        // Defaults before the blocks are read: now, and 30 days back.
        m_LogStartTime = TimerManager.instance.transLongTime(nowTime, LoginConfig.serverTimeZone);
        m_LogEndTime = TimerManager.instance.transLongTime(nowTime.AddDays(-30), LoginConfig.serverTimeZone);

        m_NowLogFlag = 0;
        sqlLenh = string.Format("DELETE FROM BankRecordLog WHERE LogTime < '{0}' ;", m_LogEndTime);
        sqlLenh += string.Format("SELECT * FROM BankRecordLog WHERE UserID = '{0}';", toSqlText(User.instance.str_guid));
        m_LocalDataList = SQLiteDynamic<BankRecordLog>.TExecuteQuery(sqlLenh);
        if (m_LocalDataList != null && m_LocalDataList.Count > 0)
        {
            m_LocalDataList.Sort(delegate (BankRecordLog x, BankRecordLog y) { return -x.LogFlag.CompareTo(y.LogFlag); });
            m_NowLogFlag = m_LocalDataList[0].LogFlag;
        }

        sqlLenh = string.Format("SELECT * FROM BankRecordLog WHERE UserID = '{0}' AND LogFlag = '{1}' ;", toSqlText(User.instance.str_guid), m_NowLogFlag);
        m_LocalDataList = SQLiteDynamic<BankRecordLog>.TExecuteQuery(sqlLenh);
        if (m_LocalDataList != null && m_LocalDataList.Count > 0)
        {
            m_LocalDataList.Sort(delegate (BankRecordLog x, BankRecordLog y) { return -x.eventDate.CompareTo(y.eventDate); });
            // After the descending sort the last row is the oldest in the current block, and the
            // gap starts there.
            m_LogStartTime = m_LocalDataList[m_LocalDataList.Count - 1].eventDate;
        }

        // Reads the block one flag lower. At flag 0 this asks for flag -1, which has no rows, so
        // the end stays 30 days back.
        sqlLenh = string.Format("SELECT * FROM BankRecordLog WHERE UserID = '{0}' AND LogFlag = '{1}' ;", toSqlText(User.instance.str_guid), m_NowLogFlag - 1);
        m_LocalDataList = SQLiteDynamic<BankRecordLog>.TExecuteQuery(sqlLenh);
        if (m_LocalDataList != null && m_LocalDataList.Count > 0)
        {
            m_LocalDataList.Sort(delegate (BankRecordLog x, BankRecordLog y) { return -x.eventDate.CompareTo(y.eventDate); });
            // The newest entry of the older block ends the gap, so rows already stored are not
            // fetched again.
            m_LogEndTime = m_LocalDataList[0].eventDate;
        }

        // The update reply stores gap rows under the current flag and merges blocks when the
        // server reports nothing left.
        ReqBankRecordData(m_LogStartTime, m_LogEndTime, false);
    }


    /// <summary>
    /// Resets the saved item index to 0.
    /// </summary>
    private void saveLogFlagData()
    {
        m_LastItemIndex = 0;
    }

    #endregion 日期資料轉換


    #endregion local function

    /// <summary>
    /// Pending password-window operation. None means nothing is waiting to be sent.
    /// </summary>
    private enum BankRequestType
    {
        None,
        Deposit,
        Withdraw
    }

    /// <summary>
    /// Local SQLite row for one bank log entry. It adds the owner, the block number and a time
    /// column to the server fields.
    /// </summary>
    private class BankRecordLog : SSimpleBankLog
    {
        public string UserID;
        /// <summary>
        /// Block number. Higher values hold newer fetches, and blocks merge downward in
        /// RecvBankRecordData_Update.
        /// </summary>
        public int LogFlag;
        /// <summary>
        /// Set from eventDate. The 30-day DELETE in StartCheck and UpdateCheck filters on it.
        /// </summary>
        public long LogTime;

        public BankRecordLog() { }

        /// <summary>
        /// Copies the six server fields into this row. The extra columns are set by the caller.
        /// </summary>
        public void setLogData(SSimpleBankLog m_Log)
        {
            this.eventDate = m_Log.eventDate;
            this.changeWay = m_Log.changeWay;
            this.belongsDate = m_Log.belongsDate;
            this.downlineName = m_Log.downlineName;
            this.bankGoldAfterChange = m_Log.bankGoldAfterChange;
            this.bankGoldChangeValue = m_Log.bankGoldChangeValue;
        }


        /// <summary>
        /// Returns a new plain SSimpleBankLog with the same six fields, so the visible list holds
        /// base-type entries only.
        /// </summary>
        public SSimpleBankLog getLogData()
        {
            return new SSimpleBankLog
            {
                eventDate = this.eventDate,
                changeWay = this.changeWay,
                belongsDate = this.belongsDate,
                downlineName = this.downlineName,
                bankGoldAfterChange = this.bankGoldAfterChange,
                bankGoldChangeValue = this.bankGoldChangeValue
            };
        }
    }

}
