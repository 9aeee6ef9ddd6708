/*
 * Runs a single fruit-tray slot machine screen: the player picks a bet, each spin is sent to the
 * server, and the reply is played back on a 3x3 symbol grid. Each reply goes through one chain of
 * effect steps that display jackpots, full-grid wins, partial wins, line wins, bell prizes and
 * free-game rounds in turn. In manual play the chain ends on a Score button; in auto play it
 * scores and starts the next spin by itself. Score and bet fields, the spin-button state index,
 * auto-play counters and the recorded history are shared across these callbacks. Hot keys
 * registered in showUI mirror the buttons, and ReSet returns every piece to the idle state.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using DG.Tweening;
using System.Text;
using System.Linq;
using System;

public class FruitTrayUI : GameUI, MainStageUI.MainStageInterface, IGameController, ItemCardInterface
{

    /// <summary>
    /// Full history list from the server; filled by GetAllRecordData and merged with each finished
    /// spin through MagicRecord.Record_OneDataUpdate.
    /// </summary>
    public SFruitHistoryDataResponse mRecordAllData;

    /// <summary>
    /// Record of the current spin, built from the spin reply in SpinResult and merged into
    /// mRecordAllData once the round is over.
    /// </summary>
    public SFruitHistoryDataResponse mOneRecordData;

    private FruitTraySlotMechine slotMachine;

    private StateGameObject stateBtnSpin;

    /// <summary>
    /// Auto spins left; -1 until an auto-play session sets it. Go through the autoPlayCount
    /// property so the stop-button label stays in step.
    /// </summary>
    private int m_autoPlayCount = -1;

    public bool isAutoPlay;

    /// <summary>
    /// When set, each auto spin calls SpinAllStop as soon as the reply arrives instead of waiting
    /// for the reels.
    /// </summary>
    private bool isAutoPlayAllStop;

    /// <summary>
    /// Total won this spin: the reply's score plus any free-game total. It is zeroed by ReSet and
    /// used for the big-win check and the final score count.
    /// </summary>
    private int score;

    /// <summary>
    /// Running figure shown in TextScore while win steps play. Each step adds its own part, so the
    /// text climbs toward score.
    /// </summary>
    private int scoreTemp;

    private InvokeCoroutineGroutp invokeCoroutineGroup;

    private List<InvokeCoroutine> listInvokeCoroutineTemp = new List<InvokeCoroutine>();

    /// <summary>
    /// Seconds between most effect steps and before the follow-up action in the win chain.
    /// </summary>
    private float playDelay = 0.3f;

    /// <summary>
    /// Auto-play options sent with every spin request; its round value is lowered after each auto
    /// spin.
    /// </summary>
    public FruitOption fruitOption = new FruitOption();

    public int bet;

    private int betMax;

    /// <summary>
    /// Bet saved before a game-card max bet replaces it; -1 means nothing is saved.
    /// resetTempBetCount restores it.
    /// </summary>
    private int tempBetCount = -1;

    private bool isServerCloseAndIneedTest;

    private DateTime dateTimeTemp = DateTime.Now;

    /// <summary>
    /// Writing the count also updates the auto-stop button label, and any value above 99999999
    /// shows as ∞. Example: 100000000 shows ∞, while 25 shows "25".
    /// </summary>
    public int autoPlayCount
    {
        get { return m_autoPlayCount; }
        set
        {
            m_autoPlayCount = value;

            if (m_autoPlayCount > 99999999)
                GetUIComponent<Text>("StateBtnAutoPlay/BtnAutoPlayStop/Text").text = "∞";
            else
                GetUIComponent<Text>("StateBtnAutoPlay/BtnAutoPlayStop/Text").text = m_autoPlayCount.ToString();
        }
    }
    public int TempBetCount
    {
        get { return tempBetCount; }
        set { tempBetCount = value; }
    }

    /// <summary>
    /// True while a score count-down started by Score is running; the count-down's end callback
    /// clears it.
    /// </summary>
    private bool isScoreing;

    private AutoPlayData fruitAutoPlayData;

    /// <summary>
    /// Money and score changes pushed to the main stage when Score runs. Spin clears it, so an
    /// update is never applied twice.
    /// </summary>
    public List<UpdateAttribute> m_dataScoreMoneyUpdate = null;

    /// <summary>
    /// Turns the auto-play dialog's choices into a FruitOption. A limit is copied only when its
    /// flag is on, then the count and all-stop flag are stored. It stops early and resets if the
    /// player cannot cover one spin. Otherwise it spins at once only when no round is running.
    /// </summary>
    public void AutoPlayStart(AutoPlayData autoplaydata)
    {
        fruitAutoPlayData = autoplaydata;

        FruitOption option = new FruitOption();
        if (autoplaydata.isStopRemind)
            option.setRound(autoplaydata.playcount);
        if (autoplaydata.isCoinOver)
            option.setStopMaxMoney(autoplaydata.valueCoinOver);
        if (autoplaydata.isCoinLess)
            option.setStopMinMoney(autoplaydata.valueCoinLess);
        if (autoplaydata.isScoreover)
            option.setBigScoreMoney(autoplaydata.valueScoreover);
        option.setIsfastStop(autoplaydata.isAutoAllStop);
        option.setStopJP(autoplaydata.isJPWinStop);
        option.setIsbounsgame(autoplaydata.isBonousOrFreestop);
        option.setOfflinespin(autoplaydata.isOfflineAutoPlay);

        // Going through the property also puts the remaining count on the stop button.
        autoPlayCount = autoplaydata.playcount;
        isAutoPlayAllStop = autoplaydata.isAutoAllStop;
        GetUIComponent<StateGameObject>("StateBtnAutoPlay").gearsGameObject.Index = 1;
        fruitOption = option;
        // One spin costs bet x 8 lines x 10, e.g. bet 3 needs at least 240 coins. Below that the
        // register screen opens and auto play is not started.
        if (!isServerCloseAndIneedTest && User.instance.userData.CurrentGainRateCoins < bet * 8 * 10)
        {
            MainStageUI mainui = UIManager.instance.GetUI<MainStageUI>();
            mainui.IfNoMoney_Call_RegisterUI();
            ReSet();
            return;
        }
        // Spin runs before isAutoPlay is set, so it puts the buttons in manual mode. The
        // OnAutoPlayMode call below then switches them back.
        if (!IsPlaying())
        {
            Spin();
        }
        isAutoPlay = true;
        mButtonSControl.OnAutoPlayMode();

        UIManager.instance.GetUI<MessageLineUI>().AutopPlayMessage(true);
    }

    public FruitTrayUI() : base(Layer.Last)
    {

    }

    /// <summary>
    /// Starts one paid spin: checks funds, starts the reels and sends the spin request. SpinResult
    /// handles the reply. waitDebit is set so that the next IsScoreUpdate read skips the score
    /// refresh.
    /// </summary>
    private void Spin()
    {
        // Cleared so a Score call before this spin's reply cannot apply the previous spin's money
        // update.
        m_dataScoreMoneyUpdate = null;

        // Same cost rule as AutoPlayStart (bet x 80). Failing it also ends auto play, because this
        // path runs between auto spins.
        if (!isServerCloseAndIneedTest && User.instance.userData.CurrentGainRateCoins < bet * 8 * 10)
        {

            MainStageUI mainui = UIManager.instance.GetUI<MainStageUI>();
            mainui.IfNoMoney_Call_RegisterUI();
            isAutoPlay = false;
            ReSet();
            return;
        }

        // About one spin in five plays the Pig's "Turn" animation, using a uniform roll in [0, 1).
        if (UnityEngine.Random.Range(0f, 1f) < 0.2f)
            GetUIComponent<Animator>("Pig").SetTrigger("Turn");

        slotMachine.TrySpinStart();
        CFruitSpinRequest cs = new CFruitSpinRequest();
        cs.setSeatid(User.instance.seatData.CurrentSeatData.getSeatId());
        cs.setBetcount(bet);
        cs.setHalltype(User.instance.GameType);
        cs.setOption(fruitOption);

        // When a game card is active, its serial number goes with the request. After the send, the
        // card's cancel button is closed.
        if (ItemBoxController.Instance.IsUseGameCard)
        {
            cs.setItemSn(ItemBoxController.Instance.GetGameCardSn);
        }

        GetUIComponent<FlashMachine>("SlotLine").Stop();
        GetUIComponent<FlashMachine>("SlotBox").Stop();
        if (isServerCloseAndIneedTest)
        {
            SpinResultTest();
        }
        else
        {
            // The reply is sent to whichever FruitTrayUI instance UIManager holds, not to a
            // captured this. The request times out after 20 seconds with the TIMEOUT_RETURN_LOBBY
            // handling.
            MessageHandler.instance.send(
                MessageTypeID.C_FRUIT_SPIN,
                MessageTypeID.S_FRUIT_SPIN,
                cs,
                o => UIManager.instance.GetUI<FruitTrayUI>().SpinResult(o),
                null,
                false,
                ModuleIDType.DYNAMIC,
                string.Empty,
                TimeoutState.TIMEOUT_RETURN_LOBBY,
                20f
            );
            if (ItemBoxController.Instance.IsUseGameCard)
            {
                ItemBoxController.Instance.CloseCancelGameCardBtn(true, false);
            }
        }
        // Manual spins show the in-game button set; auto spins keep the auto-play button set.
        if (!isAutoPlay)
            mButtonSControl.OnGameStart();
        else
            mButtonSControl.OnAutoPlayMode();
        waitDebit = true;
        AudioManager.instance.EffectSound_Play(EffectSound.Play_event_start_02, false, 0, 0.8f);
        AudioManager.instance.BGM_Change(BGM.event_empty, 0.8f);
    }

    private void SpinResultTest()
    {
        SFruitSpinResponse s = new SFruitSpinResponse();
        FruitSpinScoreData r = new FruitSpinScoreData();
        s.setResult(r);
        int allCount = 0;
        r.setBell(0);
        r.setCherry(0);
        r.setGranule(new List<FruitGranuleInfo>());
        r.setLine(new List<FruitLineInfo>());
        r.setSymbol(new List<int>());
        r.getSymbol().AddRange(new int[] { 2, 2, 2, 2, 2, 2, 2, 2, 2 });
        r.setScoretype(new List<int>());
        r.getGranule().Add(new FruitGranuleInfo());
        r.getGranule()[0].socre = 10;
        r.getGranule()[0].idx = new List<int>(new int[] { 1 });
        r.getLine().Add(new FruitLineInfo() { line = 1, socre = 10 });
        r.setMinJP(new FruitMinJPInfo());
        r.getMinJP().jpmoney = "10000000";
        r.setFreespin(new FruitFreeSpinResult());
        r.getFreespin().setSpinlist(new List<FruitFeverGameList>());
        r.getFreespin().setTotalscore("10");
        r.setScore("10000020");

        //Free

        r.setFreespin(new FruitFreeSpinResult());
        r.getFreespin().setSpinlist(new List<FruitFeverGameList>());
        r.getFreespin().setTotalscore("20");

        r.getFreespin().getSpinlist().Add(new FruitFeverGameList());

        r.getFreespin().getSpinlist()[0].scoredata = new FruitSpinScoreData();

        r.getFreespin().getSpinlist()[0].scoredata.setBell(0);
        r.getFreespin().getSpinlist()[0].scoredata.setCherry(0);
        r.getFreespin().getSpinlist()[0].scoredata.setGranule(new List<FruitGranuleInfo>());
        r.getFreespin().getSpinlist()[0].scoredata.setLine(new List<FruitLineInfo>());
        r.getFreespin().getSpinlist()[0].scoredata.setSymbol(new List<int>());
        r.getFreespin().getSpinlist()[0].scoredata.getSymbol().AddRange(new int[] { 3, 3, 3, 3, 3, 3, 3, 3, 3 });
        r.getFreespin().getSpinlist()[0].scoredata.setScoretype(new List<int>());
        r.getFreespin().getSpinlist()[0].scoredata.getGranule().Add(new FruitGranuleInfo());
        r.getFreespin().getSpinlist()[0].scoredata.getGranule()[0].socre = 20;
        r.getFreespin().getSpinlist()[0].scoredata.getGranule()[0].idx = new List<int>(new int[] { 1 });
        r.getFreespin().getSpinlist()[0].scoredata.setScore("20");
        SpinResult(s);
    }

    /// <summary>
    /// Reading this has a side effect. The first read after a spin returns false and clears
    /// waitDebit. Later reads return false while a score count-down runs and true otherwise.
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
                return false;
            return true;
        }
    }

    private void BtnLock(bool isLock)
    {
    }

    /// <summary>
    /// Applies the stored money update to the main stage, then counts the score display down. onEnd
    /// runs when the flash ends, and after it the "got score now" sound plays and isScoreing
    /// clears.
    /// </summary>
    private void Score(float speed, Action onEnd)
    {
        AudioManager.instance.EffectSound_Play(EffectSound.Play_event_gotscore, false, 0, 0.8f);
        (StageManager.instance.getStageByType(StageType.STAGE_MAIN) as MainStage).UpdatePlayerAttribute(m_dataScoreMoneyUpdate);

        // The value passed as the starting figure is score, or 0 when a count-down is already
        // running. A second press therefore does not restart from the full amount.
        GetUIComponent<FlashScore>("TextScore").StartFlashByUpdate(isScoreing ? 0 : score, 0, "F0", o =>
        {
            if (onEnd != null) onEnd();
            AudioManager.instance.EffectSound_Play(EffectSound.Play_event_gotscorenow, false, 0, 0.8f);
            isScoreing = false;
        }, null);
        // Set after the flash starts, so the start-value check above sees the state from before
        // this call.
        if (!isScoreing)
            isScoreing = true;
    }

    /// <summary>
    /// A round counts as running when the spin-button state is not idle or Start cannot be clicked.
    /// A zero bet always reads as not playing, which covers the screen before a bet is chosen.
    /// </summary>
    public bool IsPlaying()
    {
        return (stateBtnSpin.gearsGameObject.Index != 0 || !mBtnStart.interactable) && bet != 0;
    }

    /**
        * 外部元件
        */
    public Button mBtnIntroduction;
    public Button mBtnRecord;
    public Button mBtnAutoPlay;
    public Button mBtnAutoPlayStop;
    public Button mBtnBet;
    public Button mBtnMaxBet;
    public Button mBtnScore;
    public Button mBtnStart;
    public Button mBtnAllStop;

    public Button BoardBtn;

    private MachineButtonControl mButtonSControl;

    /// <summary>
    /// Looks up the child buttons and gives their GameObjects to MachineButtonControl, which
    /// switches button sets by game phase. It then wires click handlers that match the hot keys set
    /// in showUI.
    /// </summary>
    public override void init()
    {
        base.init();
        // ReSet calls resetTempBetCount through this interface reference, so it must be set before
        // any reset.
        m_ItemCardInterface = this;
        // Cleared before the lookups below so the cached components come from this instance's
        // hierarchy.
        ClearUIComponent();
        stateBtnSpin = GetUIComponent<StateGameObject>("StateBtnSpin");
        SetBetMax();
        mBtnIntroduction = GetUIComponent<Button>("BtnIntroduction");
        mBtnRecord = GetUIComponent<Button>("BtnRecord");
        mBtnAutoPlay = GetUIComponent<Button>("StateBtnAutoPlay/BtnAutoPlay");
        mBtnAutoPlayStop = GetUIComponent<Button>("StateBtnAutoPlay/BtnAutoPlayStop");
        mBtnBet = GetUIComponent<Button>("BtnBet");
        mBtnMaxBet = GetUIComponent<Button>("BtnBetMax");
        mBtnScore = GetUIComponent<Button>("StateBtnSpin/BtnScore");
        mBtnStart = GetUIComponent<Button>("StateBtnSpin/BtnStart");
        mBtnAllStop = GetUIComponent<Button>("StateBtnSpin/BtnAllStop");
        BoardBtn = GetUIComponent<Button>("BoardBtn");

        // Every button object must be assigned before SetInitialization, which uses them.
        mButtonSControl = new MachineButtonControl();
        mButtonSControl.m_ButtonObj_Start = mBtnStart.gameObject;
        mButtonSControl.m_ButtonObj_AllStop = mBtnAllStop.gameObject;
        mButtonSControl.m_ButtonObj_Score = mBtnScore.gameObject;
        mButtonSControl.m_ButtonObj_Bet = mBtnBet.gameObject;
        mButtonSControl.m_ButtonObj_MaxBet = mBtnMaxBet.gameObject;
        mButtonSControl.m_ButtonObj_AutoPlay = mBtnAutoPlay.gameObject;
        mButtonSControl.m_ButtonObj_AutoPlayStop = mBtnAutoPlayStop.gameObject;

        mButtonSControl.m_ButtonObj_Record = mBtnRecord.gameObject;
        mButtonSControl.m_ButtonObj_Introduction = mBtnIntroduction.gameObject;
        mButtonSControl.m_ButtonObj_BoardBtn = BoardBtn.gameObject;

        mButtonSControl.SetInitialization();

        // Moving the spin state to index 1 first makes IsPlaying report true while the request is
        // in flight.
        EventListener.Get(mBtnStart).Add(() =>
        {
            stateBtnSpin.gearsGameObject.Index = 1;
            Spin();
        }, EventTriggerType.PointerClick);

        // All Stop lands the reels at once and moves the buttons to the score-collect set.
        EventListener.Get(GetUIComponent<GameObject>("StateBtnSpin/BtnAllStop")).Add(() =>
        {
            mButtonSControl.OnShowGetScore();
            slotMachine.SpinAllStop(false);
        }, EventTriggerType.PointerClick);

        // Score collects the win. When its count-down finishes, the machine resets and this spin's
        // record is merged into the history.
        EventListener.Get(GetUIComponent<GameObject>("StateBtnSpin/BtnScore")).Add(() =>
        {
            Score(1, () =>
            {
                ReSet();
                MagicRecord.Record_OneDataUpdate<SFruitHistoryDataResponse, SimpleHistoryData>(ref mOneRecordData, ref mRecordAllData);
            });
        }, EventTriggerType.PointerClick);

        EventListener.Get(GetUIComponent<GameObject>("BtnBet")).Add(e => { BtnBetClick(); }, EventTriggerType.PointerClick);
        EventListener.Get(GetUIComponent<GameObject>("BtnBetMax")).Add(e => { BtnBetMaxClick(); }, EventTriggerType.PointerClick);

        EventListener.Get(mBtnIntroduction).Add(() =>
        {
            UIManager.instance.ShowUI<FruitTrayIntroduction>();
            AudioManager.instance.EffectSound_Play(EffectSound.Play_event_click_02, false, 0, 0.8f);
        }, EventTriggerType.PointerClick);
        EventListener.Get(mBtnRecord).Add(OpenRecord, EventTriggerType.PointerClick);
        // The auto-play dialog gets AutoPlayStart as its callback and 80 x bet as the cost of one
        // spin.
        EventListener.Get(mBtnAutoPlay).Add(() =>
        {
            UIManager.instance.ShowUI<AutoPlayUI>().AutoPlaySetting(AutoPlayStart, (80 * bet));
            AudioManager.instance.EffectSound_Play(EffectSound.Play_event_click_02, false, 0, 0.8f);
        }, EventTriggerType.PointerClick);
        // Only clears the flag and tells the server. The round in progress finishes, and
        // checkAutoPlay then resets instead of spinning again.
        EventListener.Get(mBtnAutoPlayStop).Add(() =>
        {
            isAutoPlay = false;
            GetUIComponent<StateGameObject>("StateBtnAutoPlay").gearsGameObject.Index = 0;
            AudioManager.instance.EffectSound_Play(EffectSound.Play_event_click_02, false, 0, 0.8f);
            MessageHandler.instance.send(MessageTypeID.C_SLOT_COMMON_STOP_AUTO_SPIN_OPTION_REQUEST);
        }, EventTriggerType.PointerClick);
    }

    /// <summary>
    /// Upper bet limit from player level, limited to 1..20: level 0 gives 1, level 7 gives 7, level
    /// 35 gives 20. While the ADVANCED_BET_KEY buff is active, the card's refineLevelBetCount[5]
    /// replaces the result.
    /// </summary>
    private void SetBetMax()
    {
        betMax = User.instance.userData.Level;
        betMax = betMax == 0 ? 1 : betMax;
        betMax = betMax > 20 ? 20 : betMax; //20是上限
        betMax = ItemBoxController.Instance.now_BuffType == BuffCardType.ADVANCED_BET_KEY ? ItemBoxController.Instance.GetItem(BuffCardType.ADVANCED_BET_KEY.ToString()).refineLevelBetCount[5] : betMax;
    }

    /// <summary>
    /// Shows the cached history. When MagicRecord reports it could not show it, the full history is
    /// requested from the server.
    /// </summary>
    private void OpenRecord()
    {
        if (!UIManager.instance.GetUI<MagicRecord>().UpdateDataAndShow(mRecordAllData, (byte)2))
            GetAllRecordData();
        AudioManager.instance.EffectSound_Play(EffectSound.Play_event_click_02, false, 0, 0.8f);
    }
    private enum SpinResultType
    {
        Player,
        Auto,
        Free,
    }
    /// <summary>
    /// Server callback for a spin. It saves the record, stops auto play and resets on a missing or
    /// failed reply, logs the layout, and refreshes the per-bet bell and cherry counts. It then
    /// plays the result in auto or manual mode.
    /// </summary>
    public void SpinResult(object obj)
    {
        SFruitSpinResponse response = obj as SFruitSpinResponse;
        // Runs before the error check, so the record holder gets this reply even when the reply is
        // rejected below.
        MagicRecord.SetOneData<SFruitSpinResponse, SFruitHistoryDataResponse>(response, ref mOneRecordData);
        if (!isServerCloseAndIneedTest)
            if (response == null || !MessageErrorCodeManager.instance.CheckReturnSucess(response.getErrorCode().ToString(), MessageBoxPos.Msg))
            {
                isAutoPlay = false;
                ReSet();
                return;
            }

        FruitSpinScoreData result = response.getResult();

        // Debug text: the symbol values, then the won line numbers, then the cell indices of the
        // first granule group, each line comma-separated.
        string log = string.Empty;
        foreach (int i in response.getResult().getSymbol())
        {
            log += i + ",";
        }
        log += "\n";
        foreach (FruitLineInfo i in response.getResult().getLine())
        {
            log += i.line + ",";
        }
        log += "\n";
        if (response.getResult().getGranule().Count > 0)
        {
            foreach (int i in response.getResult().getGranule()[0].idx)
            {
                log += i + ",";
            }
        }
        // Counts come back as strings, one per bet level; SetBet reads them by bet - 1.
        listBell = new List<int>(result.getBelllist().Select(int.Parse));
        listCherry = new List<int>(result.getCherrylist().Select(int.Parse));
        DebugLog.Instance.AddLog(log);

        scoreTemp = 0;




        // In auto play with all-stop on, the reels are stopped straight away. In manual play the
        // buttons change to the All Stop set so the player can stop them.
        if (isAutoPlay)
        {
            SpinResultShow(result, SpinResultType.Auto);
            if (isAutoPlayAllStop)
                slotMachine.SpinAllStop(isAutoPlayAllStop);
        }
        else
        {
            SpinResultShow(result, SpinResultType.Player);
            mButtonSControl.OnGameStart_AllStop();
        }
    }

    /// <summary>
    /// Plays one result after the reels stop, with a chain of steps run in order by
    /// Series.InvokeSeries. Each step calls its onEnd to go on. Free type is used for each
    /// free-game round and calls onFreeEnd when done, so the outer free-game step can go on.
    /// </summary>
    private void SpinResultShow(FruitSpinScoreData result, SpinResultType type, Action onFreeEnd = null)
    {
        // Free rounds keep the outer score, which already holds the free-game total added below.
        if (type != SpinResultType.Free)
            score = (int)float.Parse(result.getScore());

        bool isJP = result.getScoretype().Contains(1);
        bool isAllGranule = result.getScoretype().Contains(4) || result.getScoretype().Contains(5);
        bool isGranule = result.getGranule().Count > 0;
        bool isLine = result.getLine().Count > 0;
        bool isLinePlay = false;
        bool isBell = result.getMinJP() != null;
        bool isFreeGame = result.getFreespin() != null;

        // Example: base score "30" and free-game total "20" give score 50, so the big-win check
        // and final count use the combined win.
        if (isFreeGame && type != SpinResultType.Free)
            score += (int)float.Parse(result.getFreespin().getTotalscore());

        // A jackpot has its own announcement, so it is never shown as a big win as well.
        bool isBigWin = JPWinUI.HaveBigWin(score, bet * 80) && !isJP;

        // Number of win kinds in this result. Each show step raises scoreTypePlayCountTemp, and
        // the check steps end the chain once the two match. Example: a granule win and a line win
        // give 2, and the chain ends right after the line is shown.
        int scoreTypePlayCount = (isAllGranule ? 1 : 0) + (isGranule ? 1 : 0) + (isLine ? 1 : 0) + (isBell ? 1 : 0) + (isFreeGame ? 1 : 0) + (isJP ? 1 : 0);

        int scoreTypePlayCountTemp = 0;

        // The eight paylines on a 3x3 grid numbered 0..8 by rows: three rows, three columns and
        // two diagonals. A reply's line number n (1-based) selects entry n - 1.
        List<List<int>> listLineData = new List<List<int>>();
        listLineData.Add(new List<int>() { 0, 1, 2 });
        listLineData.Add(new List<int>() { 3, 4, 5 });
        listLineData.Add(new List<int>() { 6, 7, 8 });
        listLineData.Add(new List<int>() { 0, 3, 6 });
        listLineData.Add(new List<int>() { 1, 4, 7 });
        listLineData.Add(new List<int>() { 2, 5, 8 });
        listLineData.Add(new List<int>() { 0, 4, 8 });
        listLineData.Add(new List<int>() { 2, 4, 6 });
        // Cell pairs checked for symbol value 1 in manual play, in the same order as the paylines
        // above.
        List<List<int>> listLineDataCherry = new List<List<int>>();
        listLineDataCherry.Add(new List<int>() { 0, 1 });
        listLineDataCherry.Add(new List<int>() { 3, 4 });
        listLineDataCherry.Add(new List<int>() { 6, 7 });
        listLineDataCherry.Add(new List<int>() { 0, 3 });
        listLineDataCherry.Add(new List<int>() { 1, 4 });
        listLineDataCherry.Add(new List<int>() { 2, 5 });
        listLineDataCherry.Add(new List<int>() { 0, 4 });
        listLineDataCherry.Add(new List<int>() { 6, 4 });


        // Works out which cells should play their symbol animation and starts them. It returns
        // whether any cell lit, which checkHideLine uses to pick how long to wait.
        Func<bool> checkShowLinePlay = () =>
        {
            bool[] linePlay = new bool[9];
            slotMachine.SlotPlay(new bool[9]);
            // Manual play only: a pair's first cell lights when it holds value 1, and its second
            // cell lights too when both hold 1.
            if (type == SpinResultType.Player)
            {
                foreach (List<int> index in listLineDataCherry)
                {
                    if (result.getSymbol()[index[0]] == 1)
                    {
                        linePlay[index[0]] = true;
                    }
                    if (result.getSymbol()[index[0]] == 1 && result.getSymbol()[index[1]] == 1)
                    {
                        linePlay[index[1]] = true;
                    }
                }
            }
            // Any payline whose three cells match lights all three, in every mode.
            foreach (List<int> index in listLineData)
            {
                if (result.getSymbol()[index[0]] == result.getSymbol()[index[1]] && result.getSymbol()[index[0]] == result.getSymbol()[index[2]])
                {
                    foreach (int i in index)
                    {
                        linePlay[i] = true;
                    }
                }
            }
            // Manual play only: server-reported lines light unless one of their cells holds value
            // 1; those cells were handled by the pair check.
            if (type == SpinResultType.Player)
            {
                foreach (FruitLineInfo line in result.getLine())
                {
                    if (result.getSymbol()[listLineData[line.line - 1][0]] == 1 || result.getSymbol()[listLineData[line.line - 1][1]] == 1 || result.getSymbol()[listLineData[line.line - 1][2]] == 1)
                    {
                        continue;
                    }
                    foreach (int i in listLineData[line.line - 1])
                    {
                        linePlay[i] = true;
                    }
                }
            }
            slotMachine.SlotPlay(linePlay);
            // Example: a top row of 4,4,4 lights cells 0, 1 and 2, so the result is true.
            return new List<bool>(linePlay).Contains(true);
        };
        Action clearGranuleAndLineAndPlay = () =>
        {
            GetUIComponent<FlashMachine>("SlotBox").Stop();
            GetUIComponent<FlashMachine>("SlotLine").Stop();
            slotMachine.SymbolPlayAll(false);

        };
        // Refreshes the unbonus count, bell count, free-game count and bonus value from the
        // result. A click sound plays only when the bell or free-game count text changes.
        Action<Action> updateText = onEnd =>
        {
            Action<Text, string> textAction = (text, str) =>
            {
                if (text.text == str)
                {
                    return;
                }
                text.text = str;
                AudioManager.instance.EffectSound_Play(EffectSound.Play_event_bonus_count, false, 0, 0.8f);
            };
            // Counters always refresh from this result, including during free rounds.
            GetUIComponent<Text>("UnbonusCount").text = result.getUnfullCount().ToString();
            textAction(GetUIComponent<Text>("Table/TextBellCount"), result.getBell().ToString());
            textAction(GetUIComponent<Text>("Table/TextFreeGameCount"), result.getCherry().ToString());
            GetUIComponent<Text>("Table/TextBonus").text = result.getMinjpmoney().ToString();
            onEnd();
        };
        // Runs after each auto spin is scored. It takes one round off the count and checks every
        // stop condition the dialog enabled. It merges the record, then either spins again or ends
        // auto play and resets.
        Action checkAutoPlay = () =>
        {
            autoPlayCount--;
            fruitOption.setRound(autoPlayCount);
            // The count goes down by one per spin, so a session started with 3 ends after its
            // third spin. Any one matching condition below also ends it.
            if (autoPlayCount == 0)
            {
                isAutoPlay = false;
            }
            if (fruitAutoPlayData.isScoreover && score > fruitAutoPlayData.valueScoreover)
            {
                isAutoPlay = false;
            }
            if (fruitAutoPlayData.isCoinOver && User.instance.userData.CurrentGainRateCoins > fruitAutoPlayData.valueCoinOver)
            {
                isAutoPlay = false;
            }
            if (fruitAutoPlayData.isCoinLess && User.instance.userData.CurrentGainRateCoins < fruitAutoPlayData.valueCoinLess)
            {
                isAutoPlay = false;
            }
            if (fruitAutoPlayData.isBonousOrFreestop && isAllGranule)
            {
                isAutoPlay = false;
            }
            if (fruitAutoPlayData.isBonousOrFreestop && isFreeGame)
            {
                isAutoPlay = false;
            }
            if (fruitAutoPlayData.isJPWinStop && isJP)
            {
                isAutoPlay = false;
            }

            // The record is merged before the next Spin so each spin goes into history once.
            MagicRecord.Record_OneDataUpdate<SFruitHistoryDataResponse, SimpleHistoryData>(ref mOneRecordData, ref mRecordAllData);
            if (isAutoPlay)
                Spin();
            else
            {
                UIManager.instance.GetUI<MessageLineUI>().AutopPlayMessage(false);
                ReSet();
            }
        };
        // On a big win the spin buttons hide and the cannon effect plays for 1.5 seconds. The
        // score buttons then show under the win popup. When the popup closes, the earlier
        // spin-button state returns and onEnd runs.
        Action<Action> checkShowAndHideBigWin = onEnd =>
        {
            if (isBigWin)
            {
                stateBtnSpin.gameObject.SetActive(false);
                GetUIComponent<GameObject>("cannon").SetActive(true);
                AudioManager.instance.EffectSound_Play(EffectSound.Play_event_canon, false, 0, 0.8f);
                // The earlier state index is read inside the delayed call, so it is the value at
                // the time the popup opens.
                invokeCoroutineGroup.Invoke(1.5f, () =>
                {
                    int indexTemp = stateBtnSpin.gearsGameObject.Index;
                    stateBtnSpin.gearsGameObject.Index = 2;
                    mButtonSControl.OnGameStart_Score();
                    stateBtnSpin.gameObject.SetActive(true);
                    GetUIComponent<GameObject>("cannon").SetActive(false);
                    JPWinUI.ShowWin(score, bet * 80, () =>
                    {
                        // Restores the spin-button state so the following step sees the same phase
                        // as before the popup.
                        stateBtnSpin.gearsGameObject.Index = indexTemp;
                        GetUIComponent<Animator>("Pig").SetTrigger("Laugh");
                        onEnd();
                    });

                });
            }
            else
            {
                onEnd();
            }

        };
        // Auto-play finish check. Once every win kind is shown, it shows any big win, counts the
        // score if above zero, clears the effects and calls checkAutoPlay. Until then it passes to
        // the next step.
        Action<Action> checkAutoScore = onEnd =>
        {
            if (scoreTypePlayCount == scoreTypePlayCountTemp)
            {
                checkShowAndHideBigWin(() =>
                {
                    // A zero score skips the count-down and goes on after playDelay.
                    if (score > 0)
                    {
                        invokeCoroutineGroup.Invoke(0.6f, () =>
                        {
                            Score((score == 0) ? playDelay : 1, () =>
                            {
                                clearGranuleAndLineAndPlay();
                                invokeCoroutineGroup.Invoke(playDelay, checkAutoPlay);
                            });
                        });
                    }
                    else
                    {
                        invokeCoroutineGroup.Invoke(playDelay, () =>
                        {
                            clearGranuleAndLineAndPlay();
                            checkAutoPlay();
                        });
                    }
                });
            }
            else
                onEnd();
        };

        // Manual-play step. With no score type and no free game, the round ends here with a reset
        // and record merge. onEnd is not called, so the chain stops.
        Action<Action> checlPlayerSpinScore = onEnd =>
        {
            // A free game can come with an empty score-type list, so the free game keeps the chain
            // going.
            if (result.getScoretype().Count == 0 && !isFreeGame)
            {
                ReSet();
                MagicRecord.Record_OneDataUpdate<SFruitHistoryDataResponse, SimpleHistoryData>(ref mOneRecordData, ref mRecordAllData);
                return;
            }
            // For a plain win the Score button is offered right away. Bell, free-game and big-win
            // results wait until their effects have played.
            if (!isBell && !isFreeGame && !isBigWin)
            {
                stateBtnSpin.gearsGameObject.Index = 2;
                mButtonSControl.OnGameStart_Score();
            }
            onEnd();

        };
        // Manual-play finish check. Once every counted win kind is shown, it shows any big win and
        // ends on the Score button without calling onEnd. The player's press then runs Score and
        // ReSet.
        Action<Action> checkPlayerSpinNextShow = onEnd =>
        {
            if (scoreTypePlayCount == scoreTypePlayCountTemp)
            {
                checkShowAndHideBigWin(() =>
                {
                    stateBtnSpin.gearsGameObject.Index = 2;
                    mButtonSControl.OnGameStart_Score();
                });
            }
            else
                onEnd();
        };

        // Jackpot step. It hides the spin buttons, fires the cannon, shows the full score, and
        // after 1.5 seconds opens the jackpot popup with the score buttons shown. onEnd runs when
        // the popup closes.
        Action<Action> checkShowAndHideJP = onEnd =>
        {
            if (isJP)
            {
                scoreTypePlayCountTemp++;
                stateBtnSpin.gameObject.SetActive(false);
                GetUIComponent<GameObject>("cannon").SetActive(true);
                AudioManager.instance.EffectSound_Play(EffectSound.Play_event_canon, false, 0, 0.8f);
                // A jackpot shows the whole score at once, and later steps add their parts on top
                // of it.
                scoreTemp = score;
                GetUIComponent<Text>("TextScore").text = scoreTemp.ToString();
                invokeCoroutineGroup.Invoke(1.5f, () =>
                {
                    int indexTemp = stateBtnSpin.gearsGameObject.Index;
                    stateBtnSpin.gearsGameObject.Index = 2;
                    mButtonSControl.OnGameStart_Score();
                    stateBtnSpin.gameObject.SetActive(true);
                    GetUIComponent<GameObject>("cannon").SetActive(false);
                    JPWinUI.ShowWin(WinType.Jackpot, score, () =>
                    {
                        stateBtnSpin.gearsGameObject.Index = indexTemp;
                        onEnd();
                    });
                    AudioManager.instance.EffectSound_Play(EffectSound.Play_event_JP, false, 0, 0.8f);
                });
            }
            else
            {
                onEnd();
            }

        };
        // Full-grid win step. It flashes every cell, adds the full-grid score to the running text,
        // and starts all symbol animations after playDelay.
        Action<Action> checkShowAllGranule = onEnd =>
        {
            if (isAllGranule)
            {
                scoreTypePlayCountTemp++;
                FlashMachine flashMachine = GetUIComponent<FlashMachine>("SlotBox");
                flashMachine.FlashAll(0, float.MaxValue, 0);
                // Example: scoreTemp 0 and a full-grid score of 50 show "50".
                scoreTemp += result.getFull().socre;
                GetUIComponent<Text>("TextScore").text = scoreTemp.ToString();
                AudioManager.instance.EffectSound_Play(EffectSound.Play_event_showall_fruittray, false, 0, 0.8f);
                invokeCoroutineGroup.Invoke(playDelay, () =>
                {
                    slotMachine.SymbolPlayAll(true);
                    onEnd();
                });
            }
            else
            {
                onEnd();
            }
        };
        // Keeps the full-grid effect up for 2.4 seconds, clears it, and goes on after playDelay.
        Action<Action> checkHideAllGranule = onEnd =>
        {
            if (isAllGranule)
            {
                invokeCoroutineGroup.Invoke(2.4f, () =>
                {
                    clearGranuleAndLineAndPlay();
                    invokeCoroutineGroup.Invoke(playDelay, onEnd);
                });
            }
            else
            {
                onEnd();
            }
        };

        // Granule win step. It flashes the first group's cells, adds every group's score to the
        // running text, and after playDelay animates the first group's cells.
        Action<Action> checkShowGranule = onEnd =>
        {
            if (isGranule)
            {
                scoreTypePlayCountTemp++;
                FlashMachine flashMachine = GetUIComponent<FlashMachine>("SlotBox");
                flashMachine.Flash(0, float.MaxValue, 0, result.getGranule()[0].idx.ToArray());
                // All groups count toward the text, though only the first group's cells flash:
                // groups of 10 and 15 show "25".
                foreach (FruitGranuleInfo granuleInfo in result.getGranule())
                {
                    scoreTemp += granuleInfo.socre;
                }
                GetUIComponent<Text>("TextScore").text = scoreTemp.ToString();

                invokeCoroutineGroup.Invoke(playDelay, () =>
                {
                    slotMachine.SlotPlay(result.getGranule()[0].idx.ToArray());
                    onEnd();
                });
            }
            else
            {
                onEnd();
            }

        };
        Action<Action> checkHideGranule = onEnd =>
        {
            if (isGranule)
            {
                invokeCoroutineGroup.Invoke(2.4f, () =>
                {
                    clearGranuleAndLineAndPlay();
                    invokeCoroutineGroup.Invoke(playDelay, onEnd);
                });
            }
            else
            {
                onEnd();
            }
        };

        // Line win step. It flashes each won payline, adds every line's score, and after playDelay
        // runs the cell animation check above.
        Action<Action> checkShowLine = onEnd =>
        {
            if (isLine)
            {
                scoreTypePlayCountTemp++;
                FlashMachine flashMachine = GetUIComponent<FlashMachine>("SlotLine");
                // Line numbers from the reply are 1-based; the flash takes 0-based indices.
                flashMachine.Flash(0, float.MaxValue, float.MaxValue, result.getLine().Select(line => line.line - 1).ToArray());
                foreach (FruitLineInfo lineInfo in result.getLine())
                {
                    scoreTemp += lineInfo.socre;
                }
                GetUIComponent<Text>("TextScore").text = scoreTemp.ToString();
                invokeCoroutineGroup.Invoke(playDelay, () =>
                {
                    isLinePlay = checkShowLinePlay();
                    onEnd();
                });
            }
            else
            {
                onEnd();
            }

        };
        Action<Action> checkHideLine = onEnd =>
        {
            if (isLine)
            {
                // Lines that lit symbol animations stay up 2.4 seconds, otherwise 0.7 seconds.
                // Then the effects clear and the chain goes on after playDelay.
                invokeCoroutineGroup.Invoke(isLinePlay ? 2.4f : 0.7f, () =>
                {
                    clearGranuleAndLineAndPlay();
                    invokeCoroutineGroup.Invoke(playDelay, onEnd);
                });
            }
            else
            {
                onEnd();
            }
        };

        // Bell prize step. It shows the mini-jackpot amount in the FruitJP panel, adds it to the
        // running text, and hides the panel after 3 seconds.
        Action<Action> checkShowAndHideBell = onEnd =>
        {
            if (isBell)
            {
                AudioManager.instance.EffectSound_Play(EffectSound.Play_event_freegame, false, 0, 0.8f);
                scoreTypePlayCountTemp++;
                int index = (int)float.Parse(result.getMinJP().jpmoney);
                GetUIComponent<Text>("FruitJP/Text").text = index.ToString();
                GetUIComponent<GameObject>("FruitJP").SetActive(true);
                scoreTemp += index;
                GetUIComponent<Text>("TextScore").text = scoreTemp.ToString();
                invokeCoroutineGroup.Invoke(3, () =>
                {
                    GetUIComponent<GameObject>("FruitJP").SetActive(false);
                    onEnd();
                });

            }
            else
            {
                onEnd();
            }
        };


        // Free-game step. It shows the FreeGame panel for 3 seconds, dims the slots and runs the
        // free-count animation. Then it plays each free round from the reply in order before
        // restoring the slots and going on.
        Action<Action> checkShowAndHideFreeGame = onEnd =>
        {
            if (isFreeGame)
            {
                AudioManager.instance.EffectSound_Play(EffectSound.Play_event_freegame, false, 0, 0.8f);
                scoreTypePlayCountTemp++;
                GetUIComponent<GameObject>("FreeGame").SetActive(true);
                invokeCoroutineGroup.Invoke(3, () =>
                {
                    slotMachine.SlotToBlack();
                    // Both arguments add fixed offsets to the reply's count and multiplier before
                    // they go to SpinFreeCount.
                    slotMachine.SpinFreeCount(11 + result.getFreespin().getCount(), 8 + result.getFreespin().getMul(), () =>
                    {
                        List<Action<Action>> list = new List<Action<Action>>();
                        foreach (FruitSpinScoreData scoreData in result.getFreespin().getSpinlist().Select(data => data.scoredata))
                        {
                            // Each closure keeps its own copy of the round's data, so each queued
                            // action plays a different round.
                            FruitSpinScoreData fruitSpinScoreDataTemp = scoreData;
                            list.Add(_onEnd =>
                            {
                                slotMachine.TrySpinStart();
                                SpinResultShow(fruitSpinScoreDataTemp, SpinResultType.Free, _onEnd);

                            });
                        }
                        list.Add(_onEnd =>
                        {
                            GetUIComponent<GameObject>("FreeGame").SetActive(false);
                            slotMachine.SlotToWhite();
                            onEnd();
                        });
                        // Free rounds run through nested SpinResultShow calls in Free mode, and
                        // each round's onFreeEnd moves to the next. The last action closes the
                        // free game and calls this step's onEnd.
                        invokeCoroutineGroup.Invoke(1, () => { Series.InvokeSeries(list.ToArray()); });
                    });
                });
            }
            else
            {
                onEnd();
            }
        };

        // Picks the reveal sound. The bar sound plays when any full payline holds value 6, 7 or 8,
        // or three or more cells hold 9. Otherwise the line sound plays. No sound plays with no
        // win kinds or on a full-grid win.
        Action<Action> checkPlayAudio = onEnd =>
        {
            bool isSeven = false;
            foreach (List<int> index in listLineData)
            {//检查7个BAR还是搞怪BAR
                if (result.getSymbol()[index[0]] == result.getSymbol()[index[1]] && result.getSymbol()[index[0]] == result.getSymbol()[index[2]])
                {
                    if (result.getSymbol()[index[0]] == 6 || result.getSymbol()[index[0]] == 7 || result.getSymbol()[index[0]] == 8)
                        isSeven = true;
                }
            }
            // A full-grid win has its own sound in checkShowAllGranule, so it is left out here.
            if (scoreTypePlayCount > 0 && !isAllGranule)
                if (result.getSymbol().Where(seven => seven == 9).Count() >= 3 || isSeven)
                    AudioManager.instance.EffectSound_Play(EffectSound.Play_event_gotBar, false, 0, 0.8f);
                else
                    AudioManager.instance.EffectSound_Play(EffectSound.Play_event_showline_02, false, 0, 0.8f);
            onEnd();
        };

        FruitTraySlotMechine slotMechine = GetUIComponent<FruitTraySlotMechine>("SlotMachine");
        // The chain starts only after the reels have landed on the reply's nine symbols.
        slotMechine.SpinStop(result.getSymbol().ToArray(), () =>
        {
            if (type == SpinResultType.Player)
            {
                // Manual order: sound, counters, the early-exit check, then each win kind's show
                // and hide steps. A finish check follows each show step, and the chain stops at
                // the first one that finds every counted kind shown.
                Series.InvokeSeries(
                    checkPlayAudio,
                    updateText,
                    checlPlayerSpinScore,
                    checkShowAndHideJP,
                    checkPlayerSpinNextShow,
                    checkShowAllGranule,
                    checkPlayerSpinNextShow,
                    checkHideAllGranule,
                    checkShowGranule,
                    checkPlayerSpinNextShow,
                    checkHideGranule,
                    checkShowLine,
                    checkPlayerSpinNextShow,
                    checkHideLine,
                    checkPlayerSpinNextShow,
                    checkShowAndHideBell,
                    checkPlayerSpinNextShow,
                    checkShowAndHideFreeGame,
                    checkPlayerSpinNextShow
                );
            }
            else if (type == SpinResultType.Auto)
            {
                // Auto order is the same, with checkAutoScore in place of the manual checks;
                // whichever finishes the chain leads to scoring and checkAutoPlay.
                Series.InvokeSeries(
                    checkPlayAudio,
                    updateText,
                    checkShowAndHideJP,
                    checkAutoScore,
                    checkShowAllGranule,
                    checkAutoScore,
                    checkHideAllGranule,
                    checkShowGranule,
                    checkAutoScore,
                    checkHideGranule,
                    checkShowLine,
                    checkAutoScore,
                    checkHideLine,
                    checkAutoScore,
                    checkShowAndHideBell,
                    checkAutoScore,
                    checkShowAndHideFreeGame,
                    checkAutoScore
                );
            }
            else if (type == SpinResultType.Free)
            {
                // Free rounds run every step with no finish checks and no jackpot or big-win
                // steps, then hand back through onFreeEnd.
                Series.InvokeSeries(
                    checkPlayAudio,
                    updateText,
                    checkShowAllGranule,
                    checkHideAllGranule,
                    checkShowGranule,
                    checkHideGranule,
                    checkShowLine,
                    checkHideLine,
                    checkShowAndHideBell,
                    checkShowAndHideFreeGame,
                    onEnd =>
                    {
                        onFreeEnd();
                    }
                );
            }
        });
    }

    /// <summary>
    /// Shows a bet on the board: each of the eight lights shows bet x 10 and the total shows bet x
    /// 80. The bell and cherry counts come from the per-bet lists. Example: bet 2 shows 20 on each
    /// light and 160 in total.
    /// </summary>
    public void SetBet(int bet)
    {
        for (int i = 0; i < 8; i++)
        {
            GetUIComponent<Text>(string.Format("SlotLight/Light ({0})/Text", i + 1)).text = (bet * 10).ToString();
        }
        // Reads index bet - 1, so bet must be between 1 and the list length.
        GetUIComponent<Text>("Table/TextBellCount").text = listBell[bet - 1].ToString();
        GetUIComponent<Text>("Table/TextFreeGameCount").text = listCherry[bet - 1].ToString();
        GetUIComponent<Text>("TextBet").text = (bet * 10 * 8).ToString();
        // A positive bet readies the machine; otherwise the first-entry button set is shown.
        if (bet > 0)
        {
            mButtonSControl.OnGamePrepareFinish();
        }
        else
        {
            mButtonSControl.OnFirstEnterGame();
        }
    }

    /// <summary>
    /// Opens the machine with the arguments packed by ShowGame. It registers hot keys, stores this
    /// screen as the main stage's game, runs the caller's callback, and builds the slot and delay
    /// helpers. It then sets the opening layout, resets, applies max bet and fetches history.
    /// </summary>
    public override void showUI(params object[] args)
    {
        base.showUI();
        // Space follows the visible spin-state button: it starts a spin, stops all reels, or
        // collects the score, in that order of preference.
        HotKeyManager.GameHotKey[HotKeyManager.HotKey.Space] = () =>
        {
            if (mBtnStart.gameObject.activeSelf && mBtnStart.interactable)
            {
                stateBtnSpin.gearsGameObject.Index = 1;
                Spin();
            }
            else if (GetUIComponent<GameObject>("StateBtnSpin/BtnAllStop").gameObject.activeSelf && mBtnAllStop.interactable)
            {
                mButtonSControl.OnShowGetScore();
                slotMachine.SpinAllStop(false);
            }
            else if (GetUIComponent<GameObject>("StateBtnSpin/BtnScore").gameObject.activeSelf)
            {
                Score(1, () =>
                {
                    ReSet();
                    MagicRecord.Record_OneDataUpdate<SFruitHistoryDataResponse, SimpleHistoryData>(ref mOneRecordData, ref mRecordAllData);
                });
            }

        };
        // A opens the auto-play dialog, or closes it when it is already the active key; while auto
        // play runs it stops it like the stop button.
        HotKeyManager.GameHotKey[HotKeyManager.HotKey.KeyA] = () =>
        {
            if (mBtnAutoPlay.gameObject.activeSelf && mBtnAutoPlay.interactable)
            {
                if (HotKeyManager.NowUse != HotKeyManager.UseKey.KeyA)
                {
                    UIManager.instance.ShowUI<AutoPlayUI>().AutoPlaySetting(AutoPlayStart, (80 * bet));
                    AudioManager.instance.EffectSound_Play(EffectSound.Play_event_click_02, false, 0, 0.8f);
                }
                else
                {
                    UIManager.instance.GetUI<AutoPlayUI>().esc();
                }
            }
            else if (mBtnAutoPlayStop.gameObject.activeSelf)
            {
                isAutoPlay = false;
                GetUIComponent<StateGameObject>("StateBtnAutoPlay").gearsGameObject.Index = 0;
                mBtnAutoPlay.interactable = true;
                AudioManager.instance.EffectSound_Play(EffectSound.Play_event_click_02, false, 0, 0.8f);
                MessageHandler.instance.send(MessageTypeID.C_SLOT_COMMON_STOP_AUTO_SPIN_OPTION_REQUEST);
            }
        };
        HotKeyManager.GameHotKey[HotKeyManager.HotKey.KeyB] = () =>
        {
            if (mBtnBet.interactable)
            {
                BtnBetClick();
            }
        };
        HotKeyManager.GameHotKey[HotKeyManager.HotKey.KeyH] = () =>
        {
            if (HotKeyManager.NowUse != HotKeyManager.UseKey.KeyH && mBtnRecord.interactable)
            {
                OpenRecord();
            }
        };
        HotKeyManager.GameHotKey[HotKeyManager.HotKey.KeyI] = () =>
        {
            if (HotKeyManager.NowUse == HotKeyManager.UseKey.KeyI)
            {
                UIManager.instance.GetUI<FruitTrayIntroduction>().esc();
            }
            else if (mBtnIntroduction.interactable)
            {
                UIManager.instance.ShowUI<FruitTrayIntroduction>();
                AudioManager.instance.EffectSound_Play(EffectSound.Play_event_click_02, false, 0, 0.8f);
            }
        };
        HotKeyManager.GameHotKey[HotKeyManager.HotKey.KeyM] = () =>
        {
            if (mBtnMaxBet.interactable)
            {
                BtnBetMaxClick();
            }
        };

        // Lets the main stage reach this screen through MainStageInterface; hideUI clears it.
        MainStageUI.GameInterface = this;

        // Argument order matches ShowGame: machine number, unbonus count, bell counts, cherry
        // counts, mini jackpot, symbol layout, callback. The callback runs before slotMachine is
        // assigned below.
        System.Action callback = (System.Action)args[6];

        if (callback != null)
            callback();
        // The delayed-call group runs on the slot machine's component, and ReSet's
        // StopAllCoroutines on the same machine ends its pending calls.
        slotMachine = GetUIComponent<FruitTraySlotMechine>("SlotMachine");
        invokeCoroutineGroup = new InvokeCoroutineGroutp(slotMachine);
        AudioManager.instance.BGM_Change(BGM.event_empty, 0.8f);
        int machineNumber = (int)args[0];
        int unbonusCount = (int)args[1];
        List<string> bellCount = (List<string>)args[2];
        List<string> cherryCount = (List<string>)args[3];

        listBell = new List<int>(bellCount.Select(int.Parse));
        listCherry = new List<int>(cherryCount.Select(int.Parse));

        // Before a bet is chosen, the board shows the last entry of each per-bet list, which is
        // the top bet level.
        int bellCountOrigin = listBell[listBell.Count - 1];
        int cherryCountOrigin = listCherry[listCherry.Count - 1];
        int miniJP = (int)args[4];
        int[] answer = (int[])args[5];

        List<SlotOld> listSlot = slotMachine.listSlot;

        GetUIComponent<Text>("TextIndex").text = machineNumber.ToString();
        GetUIComponent<Text>("UnbonusCount").text = unbonusCount.ToString();
        GetUIComponent<Text>("Table/TextBellCount").text = bellCountOrigin.ToString();
        GetUIComponent<Text>("Table/TextFreeGameCount").text = cherryCountOrigin.ToString();
        GetUIComponent<Text>("Table/TextBonus").text = miniJP.ToString();

        // The layout values are 1-based, so each reel gets its value minus one.
        foreach (SlotOld slot in listSlot)
            slot.Set(new int[] { answer[listSlot.IndexOf(slot)] - 1 });

        // ReSet runs here, after slotMachine is assigned, because it uses the slot machine.
        ReSet();
        // Simulates a click on Max Bet, so the screen opens at the highest allowed bet.
        EventListener.Get(mBtnMaxBet).Invoke(EventTriggerType.PointerClick);
        GetAllRecordData();

    }

    /// <summary>
    /// Moves the bet up by one and wraps past the maximum. Without a game card the limit is
    /// recalculated first.
    /// </summary>
    private void BtnBetClick()
    {
        if (!ItemBoxController.Instance.IsUseGameCard)
            SetBetMax();
        bet++;
        // Example: betMax 5 and bet 5 give bet 6. A notice showing 400 (5 x 10 x 8) appears,
        // because 5 is below the cap of 20, and bet returns to 1.
        if (bet > betMax)
        {
            String outputString = String.Empty;
            if (betMax < 20)
            {
                if (!ItemBoxController.Instance.IsUseGameCard)
                {
                    outputString = StringTable_AMFConfig.instance.GetString(11418);
                }
                else
                    outputString = StringTable_AMFConfig.instance.GetString(8000154);
                int num = betMax * 10 * 8;
                MessageBoxUI messageBoxUI = UIManager.instance.GetUI<MessageBoxUI>();
                outputString = String.Format(outputString, num);
                messageBoxUI.ShowCustomWindow(
                    outputString,
                    MessageBoxType.BOX_Custom_1btn,
                    StringTable_AMFConfig.instance.GetString(51019),
                    String.Empty,
                    null,
                    null,
                    null,
                    null,
                    false,
                    false,
                    null,
                    false,
                    true,
                    true,
                    7
                    );
            }
            // Wrapping to 1 also keeps SetBet's list index in range.
            bet = 1;
        }

        SetBet(bet);
        AudioManager.instance.EffectSound_Play(EffectSound.Play_event_click_02, false, 0, 0.8f);

    }

    /// <summary>
    /// With a game card in use, the card's own maximum goes through Item_BetMaxClick. Otherwise bet
    /// is set to the level-based limit.
    /// </summary>
    public void BtnBetMaxClick()
    {
        if (ItemBoxController.Instance.IsUseGameCard)
            ((ItemCardInterface)this).Item_BetMaxClick(ItemBoxController.Instance.getGameCard_MaxBet);
        else
        {
            SetBetMax();
            bet = betMax;

            SetBet(bet);
            AudioManager.instance.EffectSound_Play(EffectSound.Play_event_click_02, false, 0, 0.8f);
        }
    }

    /// <summary>
    /// Opens the screen asynchronously and cached, packing the values into the argument array that
    /// showUI unpacks by position.
    /// </summary>
    public static void ShowGame(int machineNumber, int unbonusCount, List<string> bellCount, List<string> cherryCount, int miniJP, int[] answer, Action callback)
    {
        UIManager.instance.AsyShowUI<FruitTrayUI>(callback: null, cache: true, args: new object[] { machineNumber, unbonusCount, bellCount, cherryCount, miniJP, answer, callback });
    }

    /// <summary>
    /// Brings the machine back to idle: runs any pending server-close callback, restores a saved
    /// bet, returns the button states, clears panels, effects and running coroutines, and zeroes
    /// the score.
    /// </summary>
    private void ReSet()
    {
        // The callback is cleared before it runs so it runs only once, even if it leads back into
        // ReSet.
        if (ServerHaveClose != null)
        {
            System.Action onClose = ServerHaveClose;
            ServerHaveClose = null;
            onClose();
        }
        // Undoes a game-card max bet when one was applied; it does nothing while tempBetCount is
        // -1.
        m_ItemCardInterface.resetTempBetCount();
        stateBtnSpin.gearsGameObject.Index = 0;
        GetUIComponent<StateGameObject>("StateBtnAutoPlay").gearsGameObject.Index = 0;

        slotMachine.SlotToWhite();
        GetUIComponent<GameObject>("FruitJP").SetActive(false);
        GetUIComponent<GameObject>("FreeGame").SetActive(false);
        slotMachine.StopAllCoroutines();

        GetUIComponent<Text>("TextScore").text = "0".ToString();
        score = 0;
        scoreTemp = 0;
        GetUIComponent<FlashMachine>("SlotLine").Stop();
        GetUIComponent<FlashMachine>("SlotBox").Stop();
        slotMachine.SymbolPlayAll(false);
        mButtonSControl.OnGamePrepareFinish();
    }

    /// <summary>
    /// Detaches from the main stage, resets and hides, then removes this screen's hot keys.
    /// </summary>
    public override void hideUI()
    {
        MainStageUI.GameInterface = null;
        ReSet();
        base.hideUI();
        HotKeyManager.ClearGameHotKey();
    }

    /// <summary>
    /// Marks every event as handled.
    /// </summary>
    public override bool HandleEvent(GameEventArgs evt)
    {
        return true;
    }

    void MainStageUI.MainStageInterface.BackMainStage()
    {
        hideUI();
    }

    bool MainStageUI.MainStageInterface.isPlaying()
    {
        return IsPlaying();
    }

    void MainStageUI.MainStageInterface.LastPage()
    {
    }

    /// <summary>
    /// Set by Spin and cleared by the next IsScoreUpdate read.
    /// </summary>
    public bool waitDebit;

    private bool lockScore;

    #region AutoPlay

    /// <summary>
    /// Callback from the server-close notice, waiting to run at the next ReSet once the current
    /// round ends.
    /// </summary>
    private System.Action ServerHaveClose;
    /// <summary>
    /// Stops auto play. If no round is running, the callback runs at once; otherwise it waits in
    /// ServerHaveClose until ReSet runs it.
    /// </summary>
    void IGameController.OnServerWaitClose(System.Action onGameIdle)
    {
        ServerHaveClose = onGameIdle;
        isAutoPlay = false;
        if (!IsPlaying())
        {
            ServerHaveClose = null;
            onGameIdle();
        }
    }

    #endregion

    #region ItemCardSetting
    /// <summary>
    /// Bell and cherry counts per bet level, first filled in showUI and refreshed from each spin
    /// reply; index bet - 1.
    /// </summary>
    private List<int> listBell;
    private List<int> listCherry;

    ItemCardInterface m_ItemCardInterface;

    /// <summary>
    /// Cost multiplier for one bet unit, the same 80 used in the bet x 80 figures elsewhere.
    /// </summary>
    int ItemCardInterface.m_betCount
    {
        get { return 80; }
    }


    GameObject ItemCardInterface.BetText
    {
        get { return GetUIComponent<GameObject>("TextBet").gameObject; }
    }
    /// <summary>
    /// Restores the bet saved by Item_BetMaxClick and unlocks the bet buttons. A saved 0 becomes 1,
    /// so SetBet's index stays valid.
    /// </summary>
    void ItemCardInterface.resetTempBetCount()
    {
        if (TempBetCount != -1)
        {
            bet = TempBetCount == 0 ? 1 : TempBetCount;
            SetBet(bet);
            tempBetCount = -1;
            mBtnBet.interactable = true;
            mBtnMaxBet.interactable = true;
        }
    }
    /// <summary>
    /// Saves the current bet, raises bet to the card's maximum, and locks Bet and Max Bet until
    /// ReSet restores the saved bet.
    /// </summary>
    void ItemCardInterface.Item_BetMaxClick(int CardBetMax)
    {
        TempBetCount = bet;
        betMax = CardBetMax;
        bet = betMax;
        SetBet(bet);
        mBtnBet.interactable = false;
        mBtnMaxBet.interactable = false;
        AudioManager.instance.EffectSound_Play(EffectSound.Play_event_click_02, false, 0, 0.8f);
    }
    #endregion

    /// <summary>
    /// Requests the full history for this hall and seat, then stores it in reversed order if the
    /// reply passes the error check. The two steps are chained with Series.
    /// </summary>
    public void GetAllRecordData()
    {
        Action<object, Action<object>> getRecord = (obj, onEnd) =>
        {
            SFruitHistoryDataRequest request = new SFruitHistoryDataRequest();
            request.setHalltype(User.instance.GameType);
            request.setSeatid(User.instance.seatData.CurrentSeatData.getSeatId());
            MessageHandler.instance.send(MessageTypeID.C_FRUIT_HISTORY_DATA, MessageTypeID.S_FRUIT_HISTORY_DATA, request, o => onEnd(o), null, true);
        };

        // Final step, so it does not call onEnd. A failed reply leaves the previous history in
        // place.
        Action<object, Action<object>> checkAndApplyRecord = (obj, onEnd) =>
        {
            SFruitHistoryDataResponse dataResponse = obj as SFruitHistoryDataResponse;
            if (MessageErrorCodeManager.instance.CheckReturnSucess(dataResponse.getErrorCode().ToString(), MessageBoxPos.Msg))
            {
                dataResponse.setHistoryReverse();
                dataResponse.setunOpenReverse();
                mRecordAllData = dataResponse;
            }
        };

        // getRecord's reply object becomes checkAndApplyRecord's input.
        Series.InvokeSeries(getRecord, checkAndApplyRecord);
    }

}
