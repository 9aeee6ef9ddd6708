/*
 * Drives the setup and launch of MGDH rounds: Init reads the room parameters and hall tier, and
 * SetBetMoney keeps the bet totals, grand slam stake and reward table in step with betCount. A
 * start (button, Enter hotkey or the auto-play timer in Update) passes a coins check and a 0.2 s
 * delay, then runs Begin. Begin creates an MGDH_Panel prefab for each round and runs its
 * MGDH_Controller coroutines, then FinishGame. The grand slam flag in FinishGame's server reply
 * decides whether Begin loops into another grand slam round. initInfo, m_IsPlaying and StartLock
 * are shared by these paths and keep a second round from starting while one is running.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using DG.Tweening;

public class MGDH_BetMenu : MonoBehaviour, MainStageUI.MainStageInterface
{
    /// <summary>
    /// Three states: DMGState stays NULL until FinishGame sets TRUE or FALSE from the grand slam
    /// flag in the server's finish reply.
    /// </summary>
    public enum dmg { FALSE,TRUE,NULL}
    dmg dd = dmg.NULL;

    public dmg DMGState
    {
        get { return dd; }
        set { dd = value; }
    }

#region Attribution
    const string m_MGDHPanelPrefab = "MGDH_Panel";
    /// <summary>
    /// UpdateRewardText writes indices 0 to 7, so all eight entries must point at Text components.
    /// </summary>
    public Text[] rewardInst = new Text[8];
    List<Text> m_leftItmes = new List<Text>();
    List<DayHistory> m_rightItmes = new List<DayHistory>();

    Dictionary<string, string> paramsMap = new Dictionary<string, string>();
    /// <summary>
    /// One shared instance. Init fills room and seat, SetBetMoney fills the bet fields, and Begin
    /// hands the same object to MGDH_RollBack and to each round's controller.
    /// </summary>
    MGDHInfo initInfo = new MGDHInfo();

    /// <summary>
    /// True from the first line of Begin until its end. While true, OnStartBtnClick returns early
    /// and Update's auto-play timer does not run.
    /// </summary>
    bool m_IsPlaying = false;

    //Attribute
    Text m_noBonusCount;
    int moneyPerBet = 10;               //投注現金，每單位
    int betCount = 2;                   //投注圖標，單位數量預設為2(最小為2)
    Transform m_GameRoot;

    // BG
    GameObject m_NormalBG;
    GameObject m_NormalTwinkleBG;
    GameObject m_GrandSlamBG;
    GameObject m_GrandSlamTwinkleBG;

    // Button
    Button m_BtnBet;                    //投注鈕
    Button m_BtnStart;                  //開始鈕
    Button m_BtnAutoPlay;               //自動按鈕
    Button m_BtnManualPlay;             //手動按鈕

    Button m_BtnRecord;                 //打開本局記錄面板按鈕
    Button m_IntroductionBtn;           //說明面板開啟按鈕

    // Text
    LEDCounter m_Counter;
    Text m_RoomID;                      //房號
    Text m_RoomType;                    //房間類型
    Text m_PerBet;                      //每單位投注現金
    Text m_BetMoney;                    //總投注現金
    Text m_GrandSlamMoney;              //獎池累積現金

    // GrandSlam
    Text m_GrandSlamCounter;            //大滿貫累計
    bool m_GrandSlamMode;
    /// <summary>
    /// Derived in SetBetMoney from betCount in tiers (0, 1, 2 or 4), then multiplied by moneyPerBet
    /// to give the grand slam stake.
    /// </summary>
    int m_GrandSlamBetCount;            //大滿貫基礎倍率
    /// <summary>
    /// Counts the rounds in the current grand slam chain. Begin increments it before each grand
    /// slam round, setting IsGrandSlamMode to false resets it, and setRollBackData restores it from
    /// the server.
    /// </summary>
    int m_GrandSlamContinuousCount;     //大滿貫累計

    MGDH_RowData config;                //AMF 設定檔

    GameObject m_MGDHPanel;             //大滿貫介面
    /// <summary>
    /// Adds up frame time so Update can toggle the twinkle background about every 0.3 s.
    /// </summary>
    float timeTotal = 0f;
    /// <summary>
    /// Idle time under auto play. Reset to zero when auto play turns on and after each automatic
    /// start.
    /// </summary>
    float timeautoplay = 0f;
    MainStage m_mainstage;
    /// <summary>
    /// Set between a successful start request and StartMGDH running 0.2 s later, so repeated clicks
    /// or Enter presses in that window schedule only one round.
    /// </summary>
    bool StartLock = false;
#endregion

    //大滿貫模式
    bool IsGrandSlamMode
    {
        get { return m_GrandSlamMode; }
        // Turning the mode on keeps the combo count, so it keeps growing across chained grand slam
        // rounds. Only turning it off clears the count.
        set
        {
            m_GrandSlamMode = value;

            // 調整背景
            m_NormalBG.SetActive(!m_GrandSlamMode);
            m_GrandSlamBG.SetActive(m_GrandSlamMode);

            // 離開時，重設大滿貫次數
            if (value == false)
                m_GrandSlamContinuousCount = 0;
        }
    }

    //全自動玩法
    public bool IsAutoPlay
    {
        // Auto play has no field of its own: it is on exactly when the AutoPlay button is hidden
        // and the ManualPlay button is shown.
        get { return !m_BtnAutoPlay.gameObject.activeSelf; }
        set
        { 
            m_BtnAutoPlay.gameObject.SetActive(!value);
            m_BtnManualPlay.gameObject.SetActive(value);

            if (value)
            {
                // Restarting the timer makes the first automatic start come a full 3 s after auto
                // play is switched on.
                timeautoplay = 0.0f;
                if (!UIManager.instance.IsUIExistAndActive<FullScreenUI>())
                {
                    UIManager.instance.GetUI<FullScreenUI>(true).showUI();
                    HotKeyManager.CloseSystemHotKey = true;
                }
                // OnAutoPlayBtnClick reads this counter's curSec to ignore toggles near the end of
                // the countdown.
                m_Counter.StartCounter(3);
            }
            else
            {
                m_Counter.Stop();
                UIManager.instance.GetUI<FullScreenUI>(true).hideUI();
                HotKeyManager.CloseSystemHotKey = false;
            }
        }
    }

    /// <summary>
    /// Every lookup uses a fixed child path, and the parent must have a GameRoot child. A missing
    /// object makes Find return null, and the following GetComponent or gameObject access then
    /// throws.
    /// </summary>
    void Awake()
    {
        // 取出 Game Stage
        m_mainstage = StageManager.instance.getStageByType(StageType.STAGE_MAIN) as MainStage;

        // 取出遊戲根目錄
        m_GameRoot = transform.parent.Find("GameRoot").GetComponent<Transform>();

        m_NormalBG = transform.Find("BG").gameObject;
        m_NormalTwinkleBG = m_NormalBG.transform.Find("BG2").gameObject;
        m_GrandSlamBG = transform.Find("GrandSlamBG").gameObject;
        m_GrandSlamTwinkleBG = m_GrandSlamBG.transform.Find("BG2").gameObject;

        //取出各按鈕
        m_BtnBet = transform.Find("BetBtn").GetComponent<Button>();
        m_BtnStart = transform.Find("StartBtn").GetComponent<Button>();
        m_BtnAutoPlay = transform.Find("AutoPlayBtn/AutoPlay").GetComponent<Button>();
        m_BtnManualPlay = transform.Find("AutoPlayBtn/ManualPlay").GetComponent<Button>();
        
        m_BtnRecord = transform.Find("RecordBtn").GetComponent<Button>();
        m_IntroductionBtn = transform.Find("ManualBtn").GetComponent<Button>();

        //取出各個文字欄位
        m_Counter = transform.Find("Counter").GetComponent<LEDCounter>();
        m_RoomID = transform.Find("RoomInfo/RoomID").GetComponent<Text>();
        m_RoomType = transform.Find("RoomInfo/RoomType").GetComponent<Text>();
        m_PerBet = transform.Find("RoomInfo/PerBet").GetComponent<Text>();
        m_BetMoney = transform.Find("RoomInfo/BetMoney").GetComponent<Text>();
        m_GrandSlamMoney = transform.Find("RoomInfo/GrandSlamMoney").GetComponent<Text>();
        m_GrandSlamCounter = m_GrandSlamBG.transform.Find("Combo/ComboNum").GetComponent<Text>();

        //投注鈕按下後，調整投注倍率
        EventTriggerListener.Get(m_BtnBet.gameObject).onClick += OnBetBtnClick;
        ButtonEffectSoundListener.SetButtonSound(m_BtnBet.gameObject, EffectSound.UI_Confirm, EffectSound.UI_Choose);

        //開始鈕按下後，進入遊戲
        EventTriggerListener.Get(m_BtnStart.gameObject).onClick += OnStartBtnClick;

        //自動按鈕控制(自動玩法)
        EventTriggerListener.Get(m_BtnManualPlay.gameObject).onClick += OnAutoPlayBtnClick;
        ButtonEffectSoundListener.SetButtonSound(m_BtnManualPlay.gameObject, EffectSound.UI_Confirm, EffectSound.UI_Choose);
        // Both the AutoPlay and ManualPlay buttons use the same handler. SendSetAutoPlay decides
        // the direction from the current IsAutoPlay.
        EventTriggerListener.Get(m_BtnAutoPlay.gameObject).onClick += OnAutoPlayBtnClick;
        ButtonEffectSoundListener.SetButtonSound(m_BtnAutoPlay.gameObject, EffectSound.UI_Confirm, EffectSound.UI_Choose);

        // 按下記錄鈕後,更新 server 端資料
        EventTriggerListener.Get(m_BtnRecord.gameObject).onClick += OnRecordBtnClick;
        ButtonEffectSoundListener.SetButtonSound(m_BtnRecord.gameObject, EffectSound.UI_Confirm, EffectSound.UI_Choose);

        //助說明按鈕開啟
        EventTriggerListener.Get(m_IntroductionBtn.gameObject).onClick += OnIntroductionClick;
        ButtonEffectSoundListener.SetButtonSound(m_IntroductionBtn.gameObject, EffectSound.UI_Confirm, EffectSound.UI_Choose);

        MGDH_Utility.InitSoundList();
    }
    #region EventHandler
    /// <summary>
    /// paramsMap must contain HallType, RoomID and SeatID. A missing key throws from the indexer,
    /// and a non-numeric HallType or RoomID throws from int.Parse.
    /// </summary>
    public void Init(Dictionary<string,string> initParams)
    {
        if(!AudioManager.instance.IsPlaying("BGM_MGDH_List"))
            AudioManager.instance.BGM_Change(BGM.BGM_MGDH_List, 0.6f, true);

        ShowMainStageUI();
        // A round cut off when the table was closed never reached the end of Begin.
        m_IsPlaying = false;

        paramsMap = initParams; 

        initInfo.HallType = int.Parse(paramsMap["HallType"]);
        initInfo.RoomID = int.Parse(paramsMap["RoomID"]);
        initInfo.seatID = paramsMap["SeatID"];

        // Runs before config is chosen, so its reward table uses the old bet values. The
        // SetBetMoney call at the end redraws it with the new tier's values.
        SetDaManGuanMode();

        // 取不同場次的數據 決定底注與台面
        switch (initInfo.HallType)
        {
            case 0:
                m_RoomType.text = StringTable_AMFConfig.instance.GetString(60200238); // 初级
                this.config = MGDH_Utility.AMFConfig.Free;
                break;
            case 1:
                m_RoomType.text = StringTable_AMFConfig.instance.GetString(60200239); // 中级
                this.config = MGDH_Utility.AMFConfig.Normal;
                break;
            case 2:
                m_RoomType.text = StringTable_AMFConfig.instance.GetString(60200240); // 高级
                this.config = MGDH_Utility.AMFConfig.Rich;
                break;
        }
        // Each Init resets the bet to the tier's defaults: the per-unit money and minMGbetLimit as
        // the unit count.
        this.moneyPerBet = this.config.defBetMoney;
        this.betCount = this.config.minMGbetLimit;
        m_RoomType.text += StringTable_AMFConfig.instance.GetString(60200197);  //遊戲場

        this.m_RoomID.text = initInfo.RoomID.ToString();
        this.m_PerBet.text = this.moneyPerBet.ToString();

        // false keeps the bet sound from playing during setup.
        SetBetMoney(false);
    }

    // 統一管理動畫
    void Update()
    {
        // 閃光
        timeTotal += Time.deltaTime;
        if (timeTotal > 0.3f)
        {
            // Only the current mode's background twinkles. The other background's BG2 keeps
            // whatever state it had.
            if (IsGrandSlamMode)
                m_GrandSlamTwinkleBG.SetActive(!m_GrandSlamTwinkleBG.activeSelf);
            else
                m_NormalTwinkleBG.SetActive(!m_NormalTwinkleBG.activeSelf);

            timeTotal = 0;
        }

        // If this start fails on coins, OnStartBtnClick itself asks the server to turn auto play
        // off, so the timer does not retry forever.
        if (IsAutoPlay && !m_IsPlaying)
        {
            timeautoplay += Time.deltaTime;
            if (timeautoplay > 3.0f)
            {
                timeautoplay = 0.0f;
                OnStartBtnClick(null);
                // Hides the full-screen overlay that the IsAutoPlay setter shows when auto play is
                // enabled.
                if (UIManager.instance.IsUIExistAndActive<FullScreenUI>())
                    UIManager.instance.GetUI<FullScreenUI>(true).hideUI();
            }
        }
    }

    /// <summary>
    /// Server events are forwarded only while a round's panel exists. Events that arrive between
    /// rounds are dropped.
    /// </summary>
    public void HandleEvent(GameEventArgs evt)
    {
        if (m_MGDHPanel == null)
            return;

        m_MGDHPanel.GetComponent<MGDH_Controller>().HandleEvent(evt);
    }

    public void RemovePanel()
    {
        if (m_MGDHPanel == null)
            return;

        Destroy(m_MGDHPanel);
    }

    public  MGDH_Controller GetController()
    {
        if (m_MGDHPanel == null)
            return null;

        return m_MGDHPanel.GetComponent<MGDH_Controller>();
    }

    /// <summary>
    /// Builds the eight-entry reward table. Example in normal mode with betCount 2 and moneyPerBet
    /// 10: the rate is 20, giving 20, 40, 60, 100, 160, 300, 600 and 1000. Grand slam mode uses
    /// lower top multipliers (10, 15, 20).
    /// </summary>
    void UpdateRewardText()
    {
        int[] maxReward = new int[8];
        // 彩金模式下使用特殊倍率計算獎勵
        if (IsGrandSlamMode)
        {
            // With betCount below 3, m_GrandSlamBetCount is 0 and every grand slam reward shows 0.
            // Example: betCount 4 and moneyPerBet 10 give a rate of 10, so the table reads 10 up
            // to 200.
            int maxRate = m_GrandSlamBetCount * moneyPerBet;

            maxReward[0] = maxRate * 1;
            maxReward[1] = maxRate * 2;
            maxReward[2] = maxRate * 3;
            maxReward[3] = maxRate * 5;
            maxReward[4] = maxRate * 8;
            maxReward[5] = maxRate * 10;
            maxReward[6] = maxRate * 15;
            maxReward[7] = maxRate * 20;
        }
        else
        {
            int maxRate = betCount * moneyPerBet;

            maxReward[0] = maxRate * 1;
            maxReward[1] = maxRate * 2;
            maxReward[2] = maxRate * 3;
            maxReward[3] = maxRate * 5;
            maxReward[4] = maxRate * 8;
            maxReward[5] = maxRate * 15;
            maxReward[6] = maxRate * 30;
            maxReward[7] = maxRate * 50;
        }

        rewardInst[0].text = maxReward[0].ToString();
        rewardInst[1].text = maxReward[1].ToString();
        rewardInst[2].text = maxReward[2].ToString();
        rewardInst[3].text = maxReward[3].ToString();
        rewardInst[4].text = maxReward[4].ToString();
        rewardInst[5].text = maxReward[5].ToString();
        rewardInst[6].text = maxReward[6].ToString();
        rewardInst[7].text = maxReward[7].ToString();
    }

    /// <summary>
    /// 決定是否切換大滿貫介面，並隱藏部分物件
    /// </summary>
    void SetDaManGuanMode()
    {
        // The reward table is refreshed first, so it matches the mode before the buttons are shown
        // or hidden.
        UpdateRewardText();

        // Grand slam mode switches the music and hides the record, bet, start and intro buttons.
        // The else branch shows all four again.
        if (IsGrandSlamMode)
        {
            AudioManager.instance.BGM_Change(BGM.BGM_Guess_List, 0.8f, true);
            m_BtnRecord.gameObject.SetActive(false);
            m_BtnBet.gameObject.SetActive(false);

            // 大滿貫只能一直按，不給開始
            m_BtnStart.gameObject.SetActive(false);

            m_IntroductionBtn.gameObject.SetActive(false);
        }
        else
        {
            m_BtnRecord.gameObject.SetActive(true);
            m_BtnBet.gameObject.SetActive(true);
            m_BtnStart.gameObject.SetActive(true);

            m_IntroductionBtn.gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// 設定總和、大滿貫倍率、更新譜面
    /// </summary>
    /// <param name="byClickBtn">是否為點擊倍率按鈕變化触发</param>
    void SetBetMoney(bool byClickBtn)
    {
        // 設定總和
        this.initInfo.betCount = betCount;
        // Example: betCount 3 and moneyPerBet 10 give BetMoney 30.
        this.initInfo.BetMoney = betCount * moneyPerBet;
        this.m_BetMoney.text = this.initInfo.BetMoney.ToString();

        //設定大滿貫倍率數
        this.m_GrandSlamBetCount = 0;

        // Tiers: below 3 gives 0, 3 to 5 gives 1, 6 to 9 gives 2, and 10 or more gives 4. Example:
        // betCount 7 and moneyPerBet 10 give DaManGuanMoney 20.
        if (betCount >= 3 && betCount <= 5)
            m_GrandSlamBetCount = 1;
        else if (betCount >= 6 && betCount <= 9)
            m_GrandSlamBetCount = 2;
        else if (betCount >= 10)
            m_GrandSlamBetCount = 4;

        this.initInfo.DaManGuanMoney = m_GrandSlamBetCount * moneyPerBet;
        // Compared against the text before it is updated, so the bet sound plays only when a click
        // changes the grand slam stake. Going from 5 to 6 (10 to 20) plays it; going from 6 to 7
        // does not.
        if (byClickBtn && m_GrandSlamMoney.text != this.initInfo.DaManGuanMoney.ToString())
            AudioManager.instance.EffectSound_Play(EffectSound.UI_Bet, false, 0, 0.8f);

        m_GrandSlamMoney.text = this.initInfo.DaManGuanMoney.ToString();

        UpdateRewardText();
    }

    // 倍率變更按鍵
    void OnBetBtnClick(GameObject go)
    {
        // Raises the unit count by one. Once it passes the cap from GetMaxBetCount, it wraps to
        // config.minBetLimit.
        betCount++;
        if (betCount > MGDH_AMFConfig.GetMaxBetCount(this.config.maxBetLimit))
        {
            // The limit message appears only when the count before this click was below
            // config.maxBetLimit. It shows initInfo.BetMoney, which still holds the total from
            // before this click because SetBetMoney has not run yet.
            if (betCount - 1 < this.config.maxBetLimit)
            {
                MessageBoxUI msg = UIManager.instance.GetUI<MessageBoxUI>(true);
                List<object> argument = new List<object>() { initInfo.BetMoney };
                string content = string.Format(StringTable_AMFConfig.instance.GetString(11418), argument.ToArray());           //您的下分已達到本局上限%d
                msg.ShowCustomWindow(content, MessageBoxType.BOX_Custom_1btn, StringTable_AMFConfig.instance.GetString(51019), string.Empty,
                                             null, null, null, null, false, false, null, false, true, true, 7);
            }

            betCount = this.config.minBetLimit;
        }

        SetBetMoney(true);
    }

    void OnStartBtnClick(GameObject go)
    {
        if (StartLock || m_IsPlaying)
            return;

        StartLock = true;
        // Example: betCount 3 and moneyPerBet 10 need 30 CurrentGainRateCoins.
        int requireMoney = betCount * this.moneyPerBet;

        if (User.instance.userData.CurrentGainRateCoins < requireMoney)
        {
            MessageBoxUI msgbox = UIManager.instance.GetUI<MessageBoxUI>(true);
            msgbox.ShowLobbyWindow(StringTable_AMFConfig.instance.GetString(11337), MessageBoxType.BOX_OK, null);
            // Under auto play, SendSetAutoPlay sends setOpen(false), so auto play is turned off
            // once the server confirms.
            if (IsAutoPlay)
                StartCoroutine(SendSetAutoPlay());

            // Released here because no delayed start was scheduled, so the player can try again.
            StartLock = false;
            return;
        }

        if (UIManager.instance.IsUIExistAndActive<FullScreenUI>())
            UIManager.instance.GetUI<FullScreenUI>(true).hideUI();

        // System hotkeys stay closed for the round. ShowMainStageUI opens them again after each
        // panel is destroyed.
        HotKeyManager.CloseSystemHotKey = true;
        AudioManager.instance.EffectSound_Play(EffectSound.UI_Confirm, false, 0, 0.8f);
        // StartLock stays true until StartMGDH runs after this 0.2 s delay.
        TimerManager.instance.addEvent(0.2f, StartMGDH, 1, true, null);     
    }

    /// <summary>
    /// Called once by TimerManager. It clears the lock and starts a normal round; Begin(false) sets
    /// m_IsPlaying at once.
    /// </summary>
    private void StartMGDH(System.Object obj)
    {
        StartLock = false;
        StartCoroutine(Begin(false));
        OnRecordCloseBtnClick(null);
    }

    void OnAutoPlayBtnClick(GameObject go)
    {
        // 剩餘一秒時會放棄送出
        if (IsAutoPlay && m_Counter.curSec <= 1 )
            return;

        StartCoroutine(SendSetAutoPlay());
    }

    void OnIntroductionClick(GameObject go)
    {
        UIManager.instance.ShowUI<MGDH_IntroUI>();
    }

    /// <summary>
    /// Asks the server to set auto play to the opposite of its current state. IsAutoPlay is flipped
    /// locally only if the S_GAME_AUTO_PLAY_BACK reply passes the error-code check.
    /// </summary>
    public IEnumerator SendSetAutoPlay()
    {
        CMGDHAutoPlayRequest message = new CMGDHAutoPlayRequest();
        message.setSeatId(initInfo.seatID);
        message.setOpen(!IsAutoPlay);

        MessageHandler.instance.send(MessageTypeID.C_GAME_AUTO_PLAY ,message);
        GameEventArgs tmpevent = new GameEventArgs(null, MessageTypeID.S_GAME_AUTO_PLAY_BACK);
        yield return StartCoroutine(MGDH_Utility.socketUtility.WaitingServer(tmpevent));

        SMGCHAutoPlayResponse res = tmpevent.data as SMGCHAutoPlayResponse;
        if (MessageErrorCodeManager.instance.CheckReturnSucess(res.getErrorCode().ToString(), MessageBoxPos.Msg))
        {
            IsAutoPlay = !IsAutoPlay;
        }
    }

    //按下本局記錄獲取history並打開紀錄面板
    void OnRecordBtnClick(GameObject go)
    {
        CMGDHGameHistoryRecordRequest history = new CMGDHGameHistoryRecordRequest();
        history.setSeatId(initInfo.seatID);
        // The wait for the history reply starts only when send reports success.
        bool sentRes = MessageHandler.instance.send(MessageTypeID.C_MGDH_GAME_HISTORY_RECORD, history);
        if (sentRes)
        {
            StartCoroutine(WaitingUpdatRecord());
        }
    }

    /// <summary>
    /// Waits for the S_MGDH_GAME_HISTORY_RECORD reply and passes it to the record UI.
    /// </summary>
    public IEnumerator WaitingUpdatRecord()
    {
        GameEventArgs tmpevent = new GameEventArgs(null, MessageTypeID.S_MGDH_GAME_HISTORY_RECORD);       
        yield return StartCoroutine(MGDH_Utility.socketUtility.WaitingServer(tmpevent));
        SMGDHGameHistoryResponse history = tmpevent.data as SMGDHGameHistoryResponse;
        UIManager.instance.ShowUI<MgdhRecordUI>().SetInfo(history);
    }

    void OnRecordCloseBtnClick(GameObject go)
    {
       
    }

    /// <summary>
    /// Run each time a round's panel is created. It hides the main stage game info, moves a visible
    /// marquee to the MGDH position, and clears game hotkeys; the clear runs whether or not the
    /// marquee branch is taken.
    /// </summary>
    private void HideMainStageUI()
    {
        UIManager.instance.GetUI<MainStageUI>(true).SetGameinfoVisible(false);
        if (UIManager.instance.IsUIExist<MarqueeUI>() && UIManager.instance.GetUIGameObjece(typeof(MarqueeUI)).activeSelf)
            UIManager.instance.GetUI<MarqueeUI>(true).SetMobileMGDHPos();
            HotKeyManager.ClearGameHotKey();
    }
    private void ShowMainStageUI()
    {
        UIManager.instance.GetUI<MainStageUI>(true).SetGameinfoVisible(true);
        if (UIManager.instance.IsUIExist<MarqueeUI>() && UIManager.instance.GetUIGameObjece(typeof(MarqueeUI)).activeSelf)
            UIManager.instance.GetUI<MarqueeUI>(true).SetMobileNormalPos();
        HotKeyManager.ClearGameHotKey();
        HotKeyManager.GameHotKey[HotKeyManager.HotKey.Enter] = () => {
            // Enter starts a round only when HotKeyManager.MsgEsc is false and Escmanger is empty.
            if (!HotKeyManager.MsgEsc && HotKeyManager.Escmanger.Count == 0)
            {
                this.OnStartBtnClick(null);
            }
 
        };
        HotKeyManager.GameHotKey[HotKeyManager.HotKey.KeyA] = () => { this.OnAutoPlayBtnClick(null);};

        HotKeyManager.GameHotKey[HotKeyManager.HotKey.KeyB] = () => { this.OnBetBtnClick(null); };

        HotKeyManager.GameHotKey[HotKeyManager.HotKey.KeyH] = () => {
            // H opens the records unless NowUse is already KeyH.
            if (HotKeyManager.NowUse != HotKeyManager.UseKey.KeyH)
            this.OnRecordBtnClick(null);  
        };
        HotKeyManager.GameHotKey[HotKeyManager.HotKey.KeyI] = () => {
            if (HotKeyManager.NowUse == HotKeyManager.UseKey.KeyI)
            {
                UIManager.instance.GetUI<MGDH_IntroUI>(true).esc();
            }
              else
                this.OnIntroductionClick(null);
        };
        HotKeyManager.CloseSystemHotKey = false;
    }

    #endregion

    /// <summary>
    /// Begin(false) plays one normal round, then any grand slam rounds that FinishGame's replies
    /// ask for. Begin(true) skips the normal round. Example: the normal round ends, the reply sets
    /// MG true, and the loop runs until a reply returns false.
    /// </summary>
    public IEnumerator Begin(bool isdamanguan)
    {
        m_IsPlaying = true;
        MainStageUI msui = UIManager.instance.GetUI<MainStageUI>(true);
        // The back button stays disabled until every round in this call has finished.
        msui.SetBackBtnEnbale(false);

        IsGrandSlamMode = isdamanguan;
        User.instance.IsSlamMode = isdamanguan;

        // 一般模式
        if (!isdamanguan)
        {
            MGDH_Utility.socketUtility.Clean();
            m_MGDHPanel = Instantiate(ResourceCenter.instance.getResource(m_MGDHPanelPrefab, ".prefab", "Prefabs/GamePlayHall/MGDH/")) as GameObject;
            m_MGDHPanel.transform.SetParent(m_GameRoot, false);
            m_MGDHPanel.transform.localPosition = new Vector3(0, 0, 0);
            m_MGDHPanel.transform.localScale = new Vector3(1, 1, 1);
            m_MGDHPanel.GetComponent<RectTransform>().anchoredPosition = new Vector2(0,0);

            this.HideMainStageUI();

            // 設定模糊化
            if (UIManager.instance.m_BlurBG != null)
                UIManager.instance.m_BlurBG.OnUIShow(m_MGDHPanel, Layer.Last);

            MGDH_Controller controller = m_MGDHPanel.GetComponent<MGDH_Controller>();

            initInfo.isDaManGuan = false; //設定是否為大滿貫遊戲
            // isDaManGuan is set before the shared initInfo goes to MGDH_RollBack and the
            // controller, so both see which kind of round this is.
            MGDH_RollBack.Instance.SetBetMenuData(this.initInfo);
            controller.InitByInfo(initInfo);
            
            // The controller gets the current auto-play state. Afterwards the menu takes the
            // controller's value back, unless single maintenance forces auto play off.
            yield return StartCoroutine(controller.WaitInitiate(IsAutoPlay));
            yield return StartCoroutine(controller.RunLoop());
            yield return StartCoroutine(this.FinishGame());

            IsAutoPlay = (m_mainstage.IsSingleMaintain) ? false : controller.IsAutoPlay;

            Destroy(m_MGDHPanel);
            // Cleared so that HandleEvent, RemovePanel and GetController between rounds see no
            // panel.
            m_MGDHPanel = null;

            this.ShowMainStageUI();
        }

        // 大滿貫階段
        while (IsGrandSlamMode)
        {
            // Incremented before each grand slam round. After a normal round that started from
            // zero, the first grand slam round shows 1; after a rollback it continues from the
            // restored level.
            m_GrandSlamContinuousCount++;
            m_GrandSlamCounter.text = string.Format(StringTable_AMFConfig.instance.GetString(1906511), m_GrandSlamContinuousCount.ToString());

            // When isMgStart is true, the grand slam layout and voice come first, followed by a 5
            // s wait before the panel is created.
            if (MGDH_RollBack.Instance.isMgStart())
            {
                SetDaManGuanMode();
                AudioManager.instance.EffectSound_Play(EffectSound.Vo_DMG_A, false, 0, 0.8f);
                yield return new WaitForSeconds(5);
            }
            
            MGDH_Utility.socketUtility.Clean();
            m_MGDHPanel = Instantiate(ResourceCenter.instance.getResource(m_MGDHPanelPrefab, ".prefab", "Prefabs/GamePlayHall/MGDH/")) as GameObject;
            m_MGDHPanel.transform.SetParent(m_GameRoot, false);
            m_MGDHPanel.transform.localScale = new Vector3(1, 1, 1);
            m_MGDHPanel.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, 0);

            this.HideMainStageUI();

            MGDH_Controller controller = m_MGDHPanel.GetComponent<MGDH_Controller>();
            initInfo.isDaManGuan = true; //設定是否為大滿貫遊戲
            MGDH_RollBack.Instance.SetBetMenuData(this.initInfo);

            controller.InitByInfo(initInfo);
            yield return StartCoroutine(controller.WaitInitiate(IsAutoPlay));
            yield return StartCoroutine(controller.RunLoop());
            yield return StartCoroutine(FinishGame());

            IsAutoPlay = (m_mainstage.IsSingleMaintain) ? false : controller.IsAutoPlay;
            Destroy(m_MGDHPanel);
            m_MGDHPanel = null;

            this.ShowMainStageUI();
        }

        // 關閉大滿貫模式的視覺特效
        SetDaManGuanMode();
        msui.SetBackBtnEnbale(true);
        m_IsPlaying = false;
    }

    /// <summary>
    /// Sends the finish request with TIMEOUT_RETURN_LOBBY and waits for S_GAME_FINFISH_BACK. If the
    /// error-code check fails, a system window appears whose buttons lead back to login. The
    /// reply's getMG value sets the mode that controls Begin's loop.
    /// </summary>
    public IEnumerator FinishGame()
    {
        AudioManager.instance.AMB_Change(AMB.Casino_02);
        MGDH_RollBack.Instance.DebugMessage("FinishGame",false);
        CMGDHGameFinishRequest req = new CMGDHGameFinishRequest();
        req.setSeatId(initInfo.seatID);

        MessageHandler.instance.send(MessageTypeID.C_GAME_FINFISH ,req, null, false, ModuleIDType.DYNAMIC, TimeoutState.TIMEOUT_RETURN_LOBBY);
        Debuger.Log("MGDH_Message send C_GAME_FINFISH");

        GameEventArgs res = new GameEventArgs(null, MessageTypeID.S_GAME_FINFISH_BACK);
        yield return StartCoroutine(MGDH_Utility.socketUtility.WaitingServer(res));
        SMGDHGameFinishResponse finishRes = res.data as SMGDHGameFinishResponse;

        if (!MessageErrorCodeManager.instance.CheckReturnSucess(finishRes.getErrorCode().ToString(), MessageBoxPos.Msg))
        {
            MessageBoxUI msg = UIManager.instance.GetUI<MessageBoxUI>(true);
            msg.ShowSystemWindow("Game Finish Error code:" + finishRes.getErrorCode().ToString(),
                                                  MessageBoxType.BOX_OK,
                                                  MessageHandler.instance.ClickBackToLogin,
                                                  null,
                                                  MessageHandler.instance.ClickBackToLogin,
                                                  null, true, null, true, 7f, 548, true);
        }
        Debuger.Log("MGDH_Message Get S_GAME_FINFISH_BACK" + MGDH_Utility.SerializeObject(finishRes));
        // Turning the mode off here also clears the grand slam combo count.
        IsGrandSlamMode = finishRes.getMG();
        User.instance.IsSlamMode = IsGrandSlamMode;
        DMGState = IsGrandSlamMode ? dmg.TRUE : dmg.FALSE;
        AudioManager.instance.BGM_Change(BGM.BGM_MGDH_List, 0.6f, true);
        yield return null;
    }

    /// <summary>
    /// Restores the bet unit count and grand slam level from the server's rollback data, then
    /// recomputes the totals, stake and reward table without sound.
    /// </summary>
    public bool setRollBackData(SMGDHGameRollBackResponse sRollBackData)
    {
        this.betCount = sRollBackData.getBetcount();
        SetBetMoney(false);
        m_GrandSlamContinuousCount = sRollBackData.GetmgLevel();
        return true;
    }

    #region MainstageInterface
    public void LastPage()
    {
    }
    public void BackMainStage()
    {
    }
    /// <summary>
    /// Registers this menu as MainStageUI.GameInterface while it is enabled; OnDisable removes it.
    /// </summary>
    void OnEnable()
    {
        MainStageUI.GameInterface = this;
    }

    void OnDisable()
    {
        MainStageUI.GameInterface = null;
    }

    bool MainStageUI.MainStageInterface.isPlaying()
    {
        return false;
    }
    #endregion
}
/// <summary>
/// Carries the round setup to MGDH_Controller and MGDH_RollBack. Init sets HallType, RoomID and
/// seatID; SetBetMoney sets betCount, BetMoney and DaManGuanMoney; Begin sets isDaManGuan.
/// </summary>
public class MGDHInfo
{
    public int RoomID = 0;
    public int HallType = 0;
    public bool isDaManGuan = false;
    public int betCount = 0;
    public int BetMoney = 0;
    public int DaManGuanMoney = 0;
    public string seatID = string.Empty;
}
/// <summary>
/// Groups the four Text fields of one history row.
/// </summary>
public class DayHistory
{
    public Text Bonus;
    public Text AllSpinCount;
    public Text AllBet;
    public Text AllScore;
}
