/*
 * Drives the screen for one slot machine game. It caches the panel's buttons and texts, wires them
 * and keyboard shortcuts to handlers, and turns game states from the LNSNSlotMachine into button
 * faces and button states. The bet lives in slotMachine.gameData as a count of 100-coin units,
 * capped by player level, a buff card or a game card. A game card's bet replaces the saved bet in
 * TempBetCount, and ReSet restores it. A score payout, or a return to NOT_STARTED, ends in ReSet,
 * which also runs any close callback left pending by OnServerWaitClose. Play history is fetched
 * from the server in two chained steps and shown in the MagicRecord panel.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class LnsnUI : GameUI, MainStageUI.MainStageInterface, IGameController, ItemCardInterface
{
    /// <summary>
    /// Full history stored by Record_GetAllHistoryData when tureData is true; OpenRecord hands it
    /// to MagicRecord.
    /// </summary>
    public SLNSNHistoryDataResponse mRecordHistoryData = null;
    /// <summary>
    /// One-day history stored when tureData is false; ReSet passes it, by ref and together with
    /// mRecordHistoryData, to MagicRecord.Record_OneDataUpdate.
    /// </summary>
    public SLNSNHistoryDataResponse mOneRecordHistoryData = null;
    public LNSNSlotMachine slotMachine;//機台
    private StateGameObject stateBtnSpin = null;//下方Spin Pannel
    private StateGameObject stateBtnAutoPlay = null;//下方Auto Pannel
    private Button btnStart = null;//下方Spin Button
    private Button btnAllStop = null;//下方Spin Button
    private Button btnScore = null;//下方Spin Button

    private Button btnBet = null;//下方Bet Button
    private Button btnMaxBet = null;//下方Bet Button

    private Button btnAutoPlay = null;//下方Auto Button   
    private Button btnAutoPlayStop = null;//下方Auto Button
    /// <summary>
    /// Backing field for autoPlayCount; it is -1 until auto play is first set up.
    /// </summary>
    int m_autoPlayCount = -1;
    private Button btnOpenRecord = null;//下方Record Button
    private Button btnIntroduction = null;//下方Introduction Button
    /// <summary>
    /// Passed to MainStage.UpdatePlayerAttribute each time Score runs.
    /// </summary>
    public List<UpdateAttribute> m_dataScoreMoneyUpdate = new List<UpdateAttribute>();

    //底部Bet&Score的文字
    public readonly int ONE_BET_MONEY = 100;
    /// <summary>
    /// InitProperties and the level branch of the bet handlers cap BetMax at 20; BtnBetClick also
    /// skips its limit message once BetMax has reached this value.
    /// </summary>
    public readonly int MAX_BET_COUNT = 20;
    private Text betMoneyText = null;
    private Text spinScoreText = null;
    private bool isAutoPlayAllStop = false;
    public int score = 0;
    public int scoreTemp = 0;
    public bool waitDebit = false;//機台會更新兩次Score1.開始轉動扣除Score:WaitSocre=ture 2.Score回傳0
    /// <summary>
    /// Reading this has a side effect. The first read after waitDebit is set clears the flag and
    /// returns false, so exactly one score update is skipped. After that it stays false for as long
    /// as a Score flash is running.
    /// </summary>
    public bool IsScoreUpdate
    {
        get
        {
            if (waitDebit)
            {
                waitDebit = false;
                return false;
            }
            if (isScoreing)
            {
                return false;
            }
            return true;
        }
    }
    private bool lockScore = false;
    /// <summary>
    /// True from a Score call until its flash animation's end callback; Score uses it to start a
    /// repeated flash from 0.
    /// </summary>
    private bool isScoreing = false;
    /// <summary>
    /// Callback stored by OnServerWaitClose while a spin is in progress; ReSet runs it once.
    /// </summary>
    private System.Action ServerHaveClose;
    /// <summary>
    /// Setting this also updates the auto-play stop button label. Any value above 99,999,999 shows
    /// ∞, as with the int.MaxValue that ResetAll writes.
    /// </summary>
    public int autoPlayCount
    {
        set
        {
            m_autoPlayCount = value;
            if (m_autoPlayCount > 99999999)
                GetUIComponent<Text>("StateBtnAutoPlay/BtnAutoPlayStop/Text").text = "∞";
            else
                GetUIComponent<Text>("StateBtnAutoPlay/BtnAutoPlayStop/Text").text = m_autoPlayCount.ToString();
        }
        get
        {
            return m_autoPlayCount;
        }
    }
    /// <summary>
    /// The panel is created on the last UI layer.
    /// </summary>
    public LnsnUI() : base(Layer.Last)
    {

    }

    /// <summary>
    /// Holds the machine's button states; this class calls one of its On... methods on each state
    /// change, and InitButton creates it.
    /// </summary>
    private MachineButtonControl mButtonSControl;   //按鍵狀態

    /// <summary>
    /// args must be, in order, an int shown as the machine number, an int shown as the unbonus
    /// count, an int[] and a List&lt;LNSNDragonInfo&gt;, the order ShowGame passes them in; any
    /// other type fails at its cast.
    /// </summary>
    public override void showUI(params object[] args)
    {
        base.showUI();
        // Set before Init because the bet, introduction and auto-play paths only accept input in
        // NOT_STARTED.
        slotMachine.gameData.state = LNSN_Game_State.NOT_STARTED;
        int m = (int)args[0];     //機台號碼
        int b = (int)args[1];      //大獎缺少次數
        int[] a = (int[])args[2]; //題庫
        List<LNSNDragonInfo> p_list_dargon = (List<LNSNDragonInfo>)args[3]; //神龍資訊
        slotMachine.Init(this, a, p_list_dargon);       //初始化機台
        GetUIComponent<Text>("MachineNumber").text = m.ToString();
        GetUIComponent<Text>("UnfullCount_Image/UnbonusCount").text = b.ToString();
        Record_GetAllHistoryData(true);//紀錄先拿一次讓他第一次點開即有資料
                                       //快速鍵
        HotKeyManager.GameHotKey[HotKeyManager.HotKey.Space] = () =>
        {
            // Space acts on the face the spin panel shows: index 0 starts and index 1 stops all
            // reels. If that face's button is disabled, or another face is shown, Space scores
            // when the score button is enabled.
            if (stateBtnSpin.gearsGameObject.Index == 0 && btnStart.interactable)
                BtnStartClick();
            else if (stateBtnSpin.gearsGameObject.Index == 1 && btnAllStop.interactable)
                BtnAllStopClick();
            else if (btnScore.interactable)
                BtnScoreClick();
        };
        // A toggles the auto-play dialog: when the dialog holds the hotkey (NowUse is KeyA) it is
        // closed through esc, otherwise it is opened. When the auto-play button is disabled and
        // the stop button is enabled, A stops auto play instead.
        HotKeyManager.GameHotKey[HotKeyManager.HotKey.KeyA] = () =>
        {

            if (btnAutoPlay.interactable)
            {
                if (HotKeyManager.NowUse == HotKeyManager.UseKey.KeyA)
                {
                    UIManager.instance.GetUI<AutoPlayUI>(true).esc();


                }
                else
                {
                    BtnAutoPlayClick();

                }
            }

            else if (btnAutoPlayStop.interactable)
                BtnAutoPlayStopClick();
        };
        // Bet hotkeys, here and for M below, are only accepted while the machine is NOT_STARTED.
        HotKeyManager.GameHotKey[HotKeyManager.HotKey.KeyB] = () =>
        {
            if (slotMachine.gameData.state == LNSN_Game_State.NOT_STARTED)
                BtnBetClick();
        };
        HotKeyManager.GameHotKey[HotKeyManager.HotKey.KeyM] = () =>
        {
            if (slotMachine.gameData.state == LNSN_Game_State.NOT_STARTED)
                BtnBetMaxClick();
        };
        HotKeyManager.GameHotKey[HotKeyManager.HotKey.KeyI] = () =>
        {
            if (slotMachine.gameData.state == LNSN_Game_State.NOT_STARTED)
            {
                if (HotKeyManager.NowUse == HotKeyManager.UseKey.KeyI)
                {
                    UIManager.instance.GetUI<LnsnIntroduction>(true).OnPressedESC();

                }
                else
                {
                    BtnIntroductionClick();

                }
            }
        };
        //打開紀錄
        HotKeyManager.GameHotKey[HotKeyManager.HotKey.KeyH] = () =>
        {
            // H is gated on the record button state that mButtonSControl holds.
            if (mButtonSControl.ButtonS.Record.interactable)
            {
                //Record也是使用另外一組Esc所以當KeyH和KeyA不相同時.Record才可以開啟,相反亦是.
                if (!UIManager.instance.IsUIExistAndActive<MagicRecord>() && HotKeyManager.NowUse != HotKeyManager.UseKey.KeyH)
                    OpenRecord();
            }
        };
    }

    /// <summary>
    /// Order matters: m_ItemCardInterface must be set and InitButton must run before
    /// InitProperties, because InitProperties calls ReSet, which uses the spin panels,
    /// mButtonSControl and m_ItemCardInterface.
    /// </summary>
    public override void init()
    {
        m_ItemCardInterface = this;     //遊戲卡面板資料註冊
        ClearUIComponent();     //clear ui component.
        InitButton();           //初始化按鈕
        InitProperties();       //初始化屬性
        base.init();
    }

    /// <summary>
    /// Looks up each component only while its field is still null. It then registers the click
    /// handlers and builds a MachineButtonControl bound to UIGameObject in its first-entry state.
    /// </summary>
    private void InitButton()
    {
        //StateBtnSpin
        if (stateBtnSpin == null)
        {
            stateBtnSpin = GetUIComponent<StateGameObject>("StateBtnSpin");
        }

        //StateBtnAutoPlay
        if (stateBtnAutoPlay == null)
        {
            stateBtnAutoPlay = GetUIComponent<StateGameObject>("StateBtnAutoPlay");
        }

        //文字
        if (betMoneyText == null)
        {
            betMoneyText = GetUIComponent<Text>("TextBet");
        }

        if (spinScoreText == null)
        {
            spinScoreText = GetUIComponent<Text>("TextScore");
        }

        //btnStart
        if (btnStart == null)
        {
            btnStart = GetUIComponent<Button>("StateBtnSpin/BtnStart");
        }

        //btnAllStop
        if (btnAllStop == null)
        {
            btnAllStop = GetUIComponent<Button>("StateBtnSpin/BtnAllStop");
        }

        //btnScore
        if (btnScore == null)
        {
            btnScore = GetUIComponent<Button>("StateBtnSpin/BtnScore");
        }


        //btnBet
        if (btnBet == null)
        {
            btnBet = GetUIComponent<Button>("BtnBet");
        }

        //btnMaxBet
        if (btnMaxBet == null)
        {
            btnMaxBet = GetUIComponent<Button>("BtnBetMax");
        }

        //btnAutoPlay
        if (btnAutoPlay == null)
        {
            btnAutoPlay = GetUIComponent<Button>("StateBtnAutoPlay/BtnAutoPlay");
        }

        //btnAutoPlayStop
        if (btnAutoPlayStop == null)
        {
            btnAutoPlayStop = GetUIComponent<Button>("StateBtnAutoPlay/BtnAutoPlayStop");
        }

        //btnOpenRecord
        if (btnOpenRecord == null)
        {
            btnOpenRecord = GetUIComponent<Button>("BtnRecord");
        }

        //btnIntroduction
        if (btnIntroduction == null)
        {
            btnIntroduction = GetUIComponent<Button>("BtnIntroduction");
        }

        EventListener.Get(btnStart).Add(BtnStartClick);
        EventListener.Get(btnAllStop).Add(BtnAllStopClick);
        EventListener.Get(btnScore).Add(BtnScoreClick);
        EventListener.Get(btnBet).Add(BtnBetClick);
        EventListener.Get(btnMaxBet).Add(BtnBetMaxClick);
        EventListener.Get(btnAutoPlay).Add(BtnAutoPlayClick);
        EventListener.Get(btnAutoPlayStop).Add(BtnAutoPlayStopClick);
        EventListener.Get(btnOpenRecord).Add(OpenRecord);
        EventListener.Get(btnIntroduction).Add(BtnIntroductionClick);

        mButtonSControl = new MachineButtonControl();
        mButtonSControl.InitPathToCatchObj(UIGameObject);
        mButtonSControl.OnFirstEnterGame();

    }

    private void InitProperties()
    {
        // When the slot machine has no game data, it takes the LNSNGameData on the UI object.
        if (slotMachine == null)
        {
            slotMachine = GetUIComponent<LNSNSlotMachine>("SlotMachineGroup/SlotMachine");
            if (slotMachine.gameData == null)
            {
                slotMachine.gameData = UIGameObject.transform.GetComponent<LNSNGameData>();
            }
        }
        // Lets the slot machine push its state changes into ChangeUIState.
        slotMachine.Update_LNSN_UI += ChangeUIState;
        ReSet();
        mButtonSControl.OnFirstEnterGame();
        // BetMax comes from the player level, raised to 1 when it is 0 and capped at
        // MAX_BET_COUNT: level 0 gives 1, level 7 gives 7, and level 35 gives 20.
        slotMachine.gameData.BetMax = User.instance.userData.Level;
        slotMachine.gameData.BetMax = slotMachine.gameData.BetMax == 0 ? 1 : slotMachine.gameData.BetMax;
        slotMachine.gameData.BetMax = slotMachine.gameData.BetMax > MAX_BET_COUNT ? MAX_BET_COUNT : slotMachine.gameData.BetMax;
        // The bet starts at zero, so SetBetMoney keeps the first-entry button state and shows 0.
        slotMachine.gameData.BetCount = 0;
        SetBetMoney(slotMachine.gameData.BetCount);
    }

    private void SetBetMoney(int bet)
    {
        // The button state is chosen from gameData.BetCount, not from the bet argument.
        if (slotMachine.gameData.BetCount > 0)
            mButtonSControl.OnGamePrepareFinish();
        else
            mButtonSControl.OnFirstEnterGame();
        // The text shows the bet times ONE_BET_MONEY, so a bet of 3 shows 300.
        betMoneyText.text = (bet * ONE_BET_MONEY).ToString();
    }

    #region SPIN

    private void BtnStartClick()
    {
        // CheckBet is asked first, and StartSpin then checks the player's coins.
        if (slotMachine.CheckBet())
            StartSpin();
    }
    /// <summary>
    /// Sets the same enabled state on all nine cached buttons.
    /// </summary>
    void SetAllButtonState(bool interactive)
    {
        btnBet.interactable = interactive;
        btnStart.interactable = interactive;
        btnScore.interactable = interactive;
        btnMaxBet.interactable = interactive;
        btnAllStop.interactable = interactive;
        btnAutoPlay.interactable = interactive;

        btnOpenRecord.interactable = interactive;
        btnIntroduction.interactable = interactive;
        btnAutoPlayStop.interactable = interactive;
    }

    private void BtnAllStopClick()
    {
        // The button state is switched first, then the machine's current state is told to stop all
        // reels.
        ChangeUIState(LNSN_Game_State.STOP_ALL_SLOT);
        StopAllSpin();
    }

    private void StopAllSpin()
    {
        slotMachine.currentState.StopAllSpin();
    }

    private void BtnScoreClick()
    {
        // ReSet is the end callback, so the machine goes back to idle only after the score flash
        // finishes.
        Score(ReSet);
    }

    /// <summary>
    /// Returns the last value given to SetScore, not gameData.Score.
    /// </summary>
    public int GetScore() { return scoreTemp; }

    public void SetScore(int s)
    {
        scoreTemp = s;
        spinScoreText.text = s.ToString();
    }

    public void SetFinalScoreText(string spinAllScore)
    {
        spinScoreText.text = spinAllScore;
    }

    /// <summary>
    /// 取分跳字更新
    /// </summary>
    /// <param name="onEnd"></param>
    public void Score(Action onEnd = null)
    {
        // Plays the got-score sound and applies m_dataScoreMoneyUpdate to the player through
        // MainStage before the score text starts flashing.
        AudioManager.instance.EffectSound_Play(EffectSound.Play_event_gotscore);
        (StageManager.instance.getStageByType(StageType.STAGE_MAIN) as MainStage).UpdatePlayerAttribute(m_dataScoreMoneyUpdate);
        // The flash starts from the game score, or from 0 when isScoreing shows a flash already
        // running. Its end callback runs onEnd, stops the dragon win sound, clears isScoreing and
        // resets the drama controller.
        GetUIComponent<FlashScore>("TextScore").StartFlashByUpdate((isScoreing) ? 0 : slotMachine.currentState.GameData.Score, 0, "F0", (o) =>
        {
            if (onEnd != null)
            {
                onEnd();
            }
            AudioManager.instance.EffectSound_Stop(EffectSound.Play_event_Dragon_Win);

            AudioManager.instance.EffectSound_Play(EffectSound.Play_event_gotscorenow);
            isScoreing = false;
            slotMachine.currentState.DramaController.ResetSelf();
        }, null);
        // Set after StartFlashByUpdate, so the start value above still reads the old flag.
        if (!isScoreing)
            isScoreing = true;
    }

    #endregion

    #region BET

    private void BtnBetClick()
    {
        // BetMax is recomputed on each click. With a game card in use it is the card's limit.
        // Otherwise it is 1 for level 0 or below, index 5 of refineLevelBetCount while
        // ADVANCED_BET_KEY is the active buff, and the level capped at 20 in all other cases.
        if (!ItemBoxController.Instance.IsUseGameCard)
        {
            slotMachine.gameData.BetMax = User.instance.userData.Level <= 0 ? 1 : (ItemBoxController.Instance.now_BuffType == BuffCardType.ADVANCED_BET_KEY ? ItemBoxController.Instance.GetItem(BuffCardType.ADVANCED_BET_KEY.ToString()).refineLevelBetCount[5] : User.instance.userData.Level < 20 ? User.instance.userData.Level : 20);
        }
        else
        {
            slotMachine.gameData.BetMax = ItemBoxController.Instance.getGameCard_MaxBet;
        }

        // Each click adds one unit, and passing BetMax wraps back to 1. With BetMax 5 and BetCount
        // 5, the count becomes 6, a message with 500 is shown because 5 < 20, and the bet goes
        // back to 1. At BetMax 20 it wraps without a message.
        slotMachine.gameData.BetCount++;

        if (slotMachine.gameData.BetCount > slotMachine.gameData.BetMax)
        {
            if (slotMachine.gameData.BetMax < MAX_BET_COUNT)
            {
                var MessageUI = UIManager.instance.GetUI<MessageBoxUI>(true);
                string s = string.Empty;

                // The message text differs with and without a game card; both are formatted with
                // the cap in coins.
                if (!ItemBoxController.Instance.IsUseGameCard)
                {
                    s = StringTable_AMFConfig.instance.GetString(11418);

                }
                else
                {
                    s = StringTable_AMFConfig.instance.GetString(8000154);

                }

                int uptobet = slotMachine.gameData.BetMax * ONE_BET_MONEY;
                s = string.Format(s, uptobet);
                MessageUI.ShowCustomWindow(s, MessageBoxType.BOX_Custom_1btn, StringTable_AMFConfig.instance.GetString(51019), string.Empty);
            }
            slotMachine.gameData.BetCount = 1;
        }

        SetBetMoney(slotMachine.gameData.BetCount);
        AudioManager.instance.EffectSound_Play(EffectSound.Play_event_click);
    }

    public void BtnBetMaxClick()
    {
        // With a game card, the card's limit is applied through Item_BetMaxClick, which also saves
        // the current bet for ReSet to restore.
        if (ItemBoxController.Instance.IsUseGameCard)
        {
            (this as ItemCardInterface).Item_BetMaxClick(ItemBoxController.Instance.getGameCard_MaxBet);
            return;
        }


        slotMachine.gameData.BetMax = User.instance.userData.Level <= 0 ? 1 : (ItemBoxController.Instance.now_BuffType == BuffCardType.ADVANCED_BET_KEY ? ItemBoxController.Instance.GetItem(BuffCardType.ADVANCED_BET_KEY.ToString()).refineLevelBetCount[5] : User.instance.userData.Level < 20 ? User.instance.userData.Level : 20);
        // Jumps straight to the cap: at level 12 without a buff, BetCount becomes 12 and 1200 is
        // shown.
        slotMachine.gameData.BetCount = slotMachine.gameData.BetMax;
        SetBetMoney(slotMachine.gameData.BetCount);
        AudioManager.instance.EffectSound_Play(EffectSound.Play_event_click);
    }

    #endregion

    #region AutoPlay按鈕

    private void BtnAutoPlayClick()
    {
        UIManager.instance.ShowUI<AutoPlayUI>();
        // AutoPlayStart is the dialog's callback, and the current bet is passed in coins.
        UIManager.instance.GetUI<AutoPlayUI>(true).AutoPlaySetting(AutoPlayStart, slotMachine.gameData.BetCount * ONE_BET_MONEY, false, true);
        AudioManager.instance.EffectSound_Play(EffectSound.Play_event_click);
    }

    public void AutoPlayStart(AutoPlayData p_autoplaydata)
    {
        // Auto play is only accepted while the machine is idle; otherwise the dialog's choices are
        // dropped.
        if (slotMachine.gameData.state == LNSN_Game_State.NOT_STARTED)
        {
            //將自動玩的數值傳遞給AutoPlay
            slotMachine.gameData.AutoPlayData = new LNSNAutoPlayData
            {
                betcount = p_autoplaydata.betcount,
                playcount = p_autoplaydata.playcount,
                isAutoAllStop = p_autoplaydata.isAutoAllStop,
                isOfflineAutoPlay = p_autoplaydata.isOfflineAutoPlay,
                isBonousOrFreestop = p_autoplaydata.isBonousOrFreestop,
                isCoinLess = p_autoplaydata.isCoinLess,
                isCoinOver = p_autoplaydata.isCoinOver,
                isJPWinStop = p_autoplaydata.isJPWinStop,
                isScoreover = p_autoplaydata.isScoreover,
                valueCoinLess = p_autoplaydata.valueCoinLess,
                valueCoinOver = p_autoplaydata.valueCoinOver,
                valueScoreover = p_autoplaydata.valueScoreover,
                IsAutoPlay = true
            };
            // ChangeUIState's BONUS_GAME case checks this flag, together with the option, to end
            // auto play.
            slotMachine.gameData.isWaitingBonus = slotMachine.gameData.AutoPlayData.isBonousOrFreestop;
            autoPlayCount = p_autoplaydata.playcount;
            // Both panels switch to face 1, and the first spin is requested, only if the player
            // can cover the bet.
            if (CheckPlayerCoinEnough())
            {
                stateBtnSpin.gearsGameObject.Index = 1;
                stateBtnAutoPlay.gearsGameObject.Index = 1;
                //對話匡要求在此顯示
                UIManager.instance.ShowUI<MessageLineUI>().AutopPlayMessage(true);
                slotMachine.CheckCanStartSpin();
                mButtonSControl.OnAutoPlayMode();
            }
        }
    }
    private void BtnAutoPlayStopClick()
    {

        // Replacing AutoPlayData with a fresh instance discards every option that AutoPlayStart
        // copied in.
        slotMachine.gameData.AutoPlayData = new LNSNAutoPlayData();
        stateBtnAutoPlay.gearsGameObject.Index = 0;
        // During a spin, the current state is applied again so the buttons are set for play
        // without auto play.
        if (slotMachine.gameData.state != LNSN_Game_State.NOT_STARTED)
            ChangeUIState(slotMachine.gameData.state);
        AudioManager.instance.EffectSound_Play(EffectSound.Play_event_click);
        UIManager.instance.ShowUI<MessageLineUI>().AutopPlayMessage(false);
        // The server is also told to stop its auto spin option.
        MessageHandler.instance.send(MessageTypeID.C_SLOT_COMMON_STOP_AUTO_SPIN_OPTION_REQUEST);
    }


    #endregion

    private void BtnIntroductionClick()
    {
        UIManager.instance.ShowUI<LnsnIntroduction>();
        AudioManager.instance.EffectSound_Play(EffectSound.Play_event_click);
    }


    #region 歷史紀錄
    public void OpenRecord()
    {
        // When MagicRecord does not accept the stored history, the full history is fetched with
        // openHistory true, and that fetch's success path calls OpenRecord again.
        if (!UIManager.instance.GetUI<MagicRecord>(true).UpdateDataAndShow(mRecordHistoryData, 1))
        {
            Record_GetAllHistoryData(true, true);
        }
        AudioManager.instance.EffectSound_Play(EffectSound.Play_event_click);
    }

    #endregion

    private void StartSpin()
    {
        if (CheckPlayerCoinEnough())
        {
            // STARTED is set before the machine is asked to spin, so the all-stop face is already
            // shown.
            ChangeUIState(LNSN_Game_State.STARTED);
            slotMachine.CheckCanStartSpin();
        }

    }

    #region (UI管理區)
    public bool CheckPlayerCoinEnough()
    {
        // The coin check is skipped when isNeedTestResult is set. Otherwise the player needs
        // BetCount times 100 coins (3 units need 300), and a player who is short gets
        // MainStageUI's no-money prompt.
        if (!slotMachine.gameData.isNeedTestResult && User.instance.userData.CurrentGainRateCoins < slotMachine.gameData.BetCount * ONE_BET_MONEY)
        {
            MainStageUI ui = UIManager.instance.GetUI<MainStageUI>();
            ui.IfNoMoney_Call_RegisterUI();
            return false;
        }
        return true;
    }
    /// <summary>
    /// 檢查遊戲狀態改變UI
    /// </summary>
    /// <param name="p_state">傳遞遊戲狀態</param>
    public void ChangeUIState(LNSN_Game_State p_state)
    {
        // Called by the buttons and by the slot machine through Update_LNSN_UI. It stores the
        // state, then sets the spin panel face (0 start, 1 all stop, 2 score) and the button state
        // for that state.
        slotMachine.gameData.state = p_state;
        switch (p_state)
        {
            case LNSN_Game_State.NOT_STARTED:
                //遊戲尚未開始
                ReSet();
                break;
            case LNSN_Game_State.STARTED:
                //遊戲進行中
                //切換按鍵到 ALLSTOP
                stateBtnSpin.gearsGameObject.Index = 1;
                mButtonSControl.OnGameStart();
                break;
            case LNSN_Game_State.RECEIVE_RESPONSE:
                //已經收到Response結果
                if (slotMachine.gameData.AutoPlayData.IsAutoPlay || slotMachine.currentState.isDragon || slotMachine.gameData.IsBonus)
                {
                    //bonus or freestop 以及神龍
                    mButtonSControl.OnAutoPlayMode();
                }
                else
                {
                    mButtonSControl.OnGameStart_AllStop();
                }
                break;
            case LNSN_Game_State.STOP_ALL_SLOT:
                mButtonSControl.OnAutoPlayMode();
                break;
            case LNSN_Game_State.BONUS_GAME:
                //需要取消autoplay
                if (slotMachine.gameData.AutoPlayData.IsAutoPlay && slotMachine.gameData.AutoPlayData.isBonousOrFreestop && slotMachine.gameData.isWaitingBonus)
                {
                    slotMachine.gameData.AutoPlayData.IsAutoPlay = false;
                    stateBtnAutoPlay.gearsGameObject.Index = 0;
                    mButtonSControl.OnBonusGameMode();
                }

                break;
            case LNSN_Game_State.GetSCORE:
                //按下score
                if (slotMachine.gameData.AutoPlayData.IsAutoPlay)
                {
                    stateBtnSpin.gearsGameObject.Index = 2;
                    mButtonSControl.OnAutoPlayMode();

                }
                else
                {
                    //若沒autoplay -->顯示score
                    //轉成Score
                    stateBtnSpin.gearsGameObject.Index = 2;
                    stateBtnAutoPlay.gearsGameObject.Index = 0;
                    mButtonSControl.OnGameStart_Score();
                }
                break;
            case LNSN_Game_State.SHOW_RESULT:
                //等待所有動畫播完，但分數已經開始跳在score
                stateBtnSpin.gearsGameObject.Index = 2;
                btnAllStop.interactable = false;
                btnScore.interactable = false;

                break;
        }
    }

    /// <summary>
    /// 更新小轉倒數次數
    /// </summary>
    /// <param name="count">小轉倒數次數</param>
    public void SetUnbonusCount(int count)
    {
        //更新數字
        GetUIComponent<Text>("UnfullCount_Image/UnbonusCount").text = count.ToString();
    }
    public void ReSet()
    {
        // If the server asked for a pause while a spin was in progress, the stored callback runs
        // here, when the machine returns to idle. It is cleared before it runs, so it runs only
        // once.
        if (ServerHaveClose != null)
        {
            System.Action onClose = ServerHaveClose;
            ServerHaveClose = null;
            onClose();
        }
        // Returns the machine to idle: scores are cleared and both panels go to face 0.
        slotMachine.gameData.state = LNSN_Game_State.NOT_STARTED;
        slotMachine.gameData.Score = 0;
        slotMachine.gameData.TempScore = 0;
        mButtonSControl.OnGamePrepareFinish();
        stateBtnSpin.gearsGameObject.Index = 0;
        stateBtnAutoPlay.gearsGameObject.Index = 0;
        // Both fields are reached through the LnsnUI that UIManager returns, not through this
        // directly.
        MagicRecord.Record_OneDataUpdate<SLNSNHistoryDataResponse, LNSNDayHistory>(ref UIManager.instance.GetUI<LnsnUI>().mOneRecordHistoryData, ref UIManager.instance.GetUI<LnsnUI>().mRecordHistoryData);
        GetUIComponent<Text>("TextScore").text = "0".ToString();
        // Restores a bet that a game card replaced, when one was saved.
        m_ItemCardInterface.resetTempBetCount();
    }
    #endregion

    /// <summary>
    /// Full teardown for hideUI. Unlike ReSet, it zeroes the bet, shows ∞ through an int.MaxValue
    /// auto-play count, resets all game data and stops the slot machine's coroutines.
    /// </summary>
    private void ResetAll()
    {
        stateBtnSpin.gearsGameObject.Index = 0;
        stateBtnAutoPlay.gearsGameObject.Index = 0;
        mButtonSControl.OnFirstEnterGame();
        autoPlayCount = 2147483647;
        slotMachine.gameData.BetCount = 0;
        slotMachine.gameData.Score = 0;
        slotMachine.gameData.TempScore = 0;
        spinScoreText.text = "0".ToString();
        betMoneyText.text = "0".ToString();
        slotMachine.gameData.ResetGameData();
        slotMachine.StopAllCoroutines();
    }

    public override void hideUI()
    {
        // Hotkeys, Esc handlers and the GameInterface registration are removed before ResetAll
        // clears the machine.
        slotMachine.gameData.state = LNSN_Game_State.NOT_STARTED;
        HotKeyManager.ClearGameHotKey();
        HotKeyManager.Escmanger.Clear();
        MainStageUI.GameInterface = null;
        ResetAll();
        base.hideUI();
    }


    /// <summary>
    /// machineNumber, unbonusCount, answer and dragon arrive in showUI as args[0] to args[3]. Once
    /// the UI is loaded it is registered as MainStageUI.GameInterface, and then callback runs.
    /// </summary>
    public static void ShowGame(int machineNumber, int unbonusCount, int[] answer, List<LNSNDragonInfo> dragon, Action callback)
    {
        UIManager.instance.AsyShowUI<LnsnUI>((uiBase) =>
        {
            MainStageUI.GameInterface = uiBase as LnsnUI;

            if (callback != null)
            {
                callback();
            }
        }, true, machineNumber, unbonusCount, answer, dragon);
    }

    /// <summary>
    /// 返回上一個
    /// </summary>
    public void BackMainStage()
    {
        hideUI();
    }
    public bool isPlaying()
    {
        // True when the spin panel is off its start face or the start button is disabled, and a
        // bet is set; with BetCount 0 it is never true.
        return (stateBtnSpin.gearsGameObject.Index != 0 || !GetUIComponent<Button>("StateBtnSpin/BtnStart").interactable) && slotMachine.gameData.BetCount != 0;
    }

    void IGameController.OnServerWaitClose(System.Action onGameIdle)
    {
        // Auto play is switched off. If nothing is playing, the callback runs at once; otherwise
        // it waits in ServerHaveClose until ReSet runs it.
        ServerHaveClose = onGameIdle;
        slotMachine.gameData.AutoPlayData.IsAutoPlay = false;
        if (!isPlaying())
        {
            ServerHaveClose = null;
            onGameIdle();
        }
    }


    /// <summary>
    /// Set to this in init, so that ReSet can reach the explicit interface members below.
    /// </summary>
    ItemCardInterface m_ItemCardInterface;
#region 遊戲卡介面實作
    int ItemCardInterface.m_betCount
    {
        get
        {
            // Returns the coin value of one bet unit, 100, not the current count.
            return ONE_BET_MONEY;
        }
    }
    GameObject ItemCardInterface.BetText
    {
        get
        {
            return betMoneyText.gameObject;
        }
    }
    void ItemCardInterface.resetTempBetCount()
    {
        // TempBetCount -1 means no bet is saved. A saved value is restored, with 0 becoming 1,
        // then cleared, and the bet buttons are enabled again.
        if (slotMachine.gameData.TempBetCount != -1)
        {
            slotMachine.gameData.BetCount = (slotMachine.gameData.TempBetCount == 0 ? 1 : slotMachine.gameData.TempBetCount);
            SetBetMoney(slotMachine.gameData.BetCount);
            slotMachine.gameData.TempBetCount = -1;
            btnBet.interactable = true;
            btnMaxBet.interactable = true;
        }
    }
    void ItemCardInterface.Item_BetMaxClick(int CardBetMax)
    {
        // Only the first card click saves the bet. With BetCount 4 and a card limit of 10, 4 is
        // stored and 10 is set; a second click keeps 4, and ReSet restores 4. The bet buttons stay
        // disabled until then.
        if (slotMachine.gameData.TempBetCount == -1)
            slotMachine.gameData.TempBetCount = slotMachine.gameData.BetCount;
        slotMachine.gameData.BetMax = CardBetMax;
        slotMachine.gameData.BetCount = slotMachine.gameData.BetMax;
        SetBetMoney(slotMachine.gameData.BetCount);
        btnBet.interactable = false;
        btnMaxBet.interactable = false;
        AudioManager.instance.EffectSound_Play(EffectSound.Play_event_click);
    }
#endregion


    public void LastPage()
    {

    }


    #region  Message Function
    /// <summary>
    /// 全部資料(五日)(全部資料拿到後再抓最後一天資料)
    /// </summary>
    /// <param name="tureData">T全部/F一天</param>
    /// <param name="openHistory">開啟紀錄畫面</param>
    public void Record_GetAllHistoryData(bool tureData = true, bool openHistory = false, Action callBack = null)
    {
        // First step: sends the history request for the user's hall type and current seat, then
        // passes the S_LNSN_HISTORY_DATA reply to onEnd.
        Action<object, Action<object>> a = (obj, onEnd) =>
        {
            var message = new SlotBasicGameMessageRequest();
            message.setHalltype(User.instance.GameType);
            message.setSeatid(User.instance.seatData.CurrentSeatData.getSeatId());
            MessageHandler.instance.send(MessageTypeID.C_LNSN_HISTORY_DATA, MessageTypeID.S_LNSN_HISTORY_DATA, message, (_o) =>
            {
                onEnd(_o);
            });
        };
        Action<object, Action<object>> b = (obj, onEnd) =>
        {
            // Second step: gets that reply. On a success code it replaces the full or the one-day
            // field, opens the record panel when asked, and runs callBack; on failure nothing is
            // stored and callBack does not run.
            SLNSNHistoryDataResponse message = obj as SLNSNHistoryDataResponse;
            if (MessageErrorCodeManager.instance.CheckReturnSucess(message.getErrorCode().ToString()))
            {
                if (tureData)//更新全部
                {
                    mRecordHistoryData = message;
                    if (openHistory) OpenRecord();
                }
                else//更新一天
                {
                    mOneRecordHistoryData = message;
                }
                if (callBack != null) callBack();
            }
        };
        Series.InvokeSeries(a, b);
    }
    #endregion

    public override bool HandleEvent(GameEventArgs evt)
    {
        // Reports every event as handled without acting on it.
        return true;
    }
}
