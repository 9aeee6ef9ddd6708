/*
 * Runs the screen for a three-row, five-reel slot game with nine pay lines. It wires the buttons
 * and hotkeys, shows each spin's result, and steps through the stamp, ball and flag bonus
 * sequences. Three state properties (UI staging, slot display and bonus) each arm their own
 * CountTimerLevel1 in their setter, and each timer callback sets the next state, so most of the
 * flow is a chain of setter, timeout, setter. Start asks SangoController.Instance for a spin, and
 * ServerStop reads the outcome from it; the reels' stop callback then moves the display through
 * lines, scatter, jackpot, big win or bonus. Bonus scores build on m_oldscore, and the stamp bonus
 * adds up m_stamp_score over its free spins before multiplying it by m_stamp_multi. Update polls
 * autoplay, the jackpot counters and the stamp free spins every frame.
 */
using DG.Tweening;
using P31RestKit;
using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

// @ 三國誌
public partial class SangoUI : UIBase, IGameController, ItemCardInterface, MainStageUI.MainStageInterface
{
    #region Enum
    /// <summary>
    /// Phases of one spin and its result display. The NowSlotstate setter gives most of these
    /// phases a timer delay and callback; any phase not listed in the setter stops the slot timer.
    /// </summary>
    public enum SlotState
    {
        _None = 0,
        _Rolling_speedup,
        _Rolling_slowdown,
        _Rolling_ready,
        _Rolling_wait,
        _SlotEnd,
        _ShowAllLines,
        _ShowLinesOneByOne_changeani,
        _ShowLinesOneByOne_waitani,
        _ShowBonus,
        _ShowScatter,
        _BigwinScore,
    }
    /// <summary>
    /// Bonus phases. The stamp path runs ChangeScene, Stamp_Wait, Waitend, Message, Autoplay,
    /// WaitResult, Result, End1. Ball and flag run ChangeScene, then their Message and MessageEnd,
    /// then AllEnd once Bonus_BallorFlag_End is called.
    /// </summary>
    public enum BonusState
    {
        _None = 0,
        _Bonus_ChangeScene,// @ 轉場
        _Bonus_Stamp_Wait,// @ 操作章的選擇
        _Bonus_Stamp_Waitend,// @ 倍率已選定，發送結果
        _Bonus_Stamp_Message,// @ 顯示文字
        _Bonus_Stamp_MessageEnd,// @ 文字顯示結束
        _Bonus_Stamp_Enter1,// @ 暫放章結束
        _Bonus_Stamp_Enter2,// @ 章開始旋轉
        _Bonus_Stamp_Autoplay,// @ 自動旋轉狀態
        _Bonus_Stamp_WaitResult,
        _Bonus_Stamp_Result,
        _Bonus_Stamp_End1,
        _Bonus_Stamp_End2,
        _Bonus_Ball_Message,
        _Bonus_Ball_MessageEnd,
        _Bonus_Flag_Message,
        _Bonus_Flag_MessageEnd,
        _Bonus_AllEnd,// 全部結束，包含分數累積也結束
    }
    private const float messagefadein = 0.8f;
    private const float messagefadeout = 1f;
    /// <summary>
    /// Half a second, used by the three UI staging timers and by the enlarging tween of the
    /// highlighted symbol.
    /// </summary>
    private const float fireTime = 0.5f;
    private const float GuanYuHuiDaoTime = 0.8f;
    private const float GuanYuDaXiaoTime = 0.8f;
    /// <summary>
    /// How long all winning lines stay on screen when BigWinIs accepts the round score; the next
    /// constant is used otherwise.
    /// </summary>
    private const float AllLineWithBigWin = 2.5f;
    private const float AllLineWithoutBigWin = 1.5f;
    /// <summary>
    /// Multiples of the total bet that trigger character reactions in SetGetScore. With a total bet
    /// of 180 the thresholds are 900 and 5400.
    /// </summary>
    private const float ScoreFirstStage = 5f;
    private const float ScoreSecondStage = 30f;
    #endregion
    #region Private
    private Transform m_board;
    private Transform m_btnboard;
    private GameObject m_resultboard;
    private GUIGroupControl m_backgroup_gc;
    private GUIGroupControl m_board_gc;
    private GUIGroupControl m_spin_gc;
    private GUIGroupControl m_atuoplay_gc;
    private GUIGroupControl m_frontbonus_gc;
    private Button m_StartBtn;
    private Button m_StopBtn;
    private Button m_ScoreBtn;
    private Button m_MaxBetBtn;
    private Button m_BetBtn;
    private Button m_AutoplayBtn;
    private Button m_AutoplayStopBtn;
    private Button m_PriszeBtn;
    private Button m_IntroductionBtn;
    private bool IsClickAutoPlay;

    /// <summary>
    /// Position in LineResult of the line now highlighted, or -1 for none. It is incremented before
    /// use, so starting from -1 shows entry 0 first.
    /// </summary>
    private int m_showlineindex = -1;
    /// <summary>
    /// Position within m_slotmanager.BonusTargets of the stamp the player picked, matched against
    /// the revealed results in BtnStamp_Select_Result.
    /// </summary>
    private int m_stamp_selectindex = -1;
    /// <summary>
    /// Stamp bonus multiplier; it stays 1 outside the stamp bonus. OpenPieceRect and ServerStop
    /// divide scores by it, so a value of 0 would throw.
    /// </summary>
    private int m_stamp_multi = 1;
    private Transform[] m_Lines;
    private Transform[] m_LineTexts;
    /// <summary>
    /// Highlight overlays indexed [row, column], three rows by five columns, placed over the reel
    /// cells in init.
    /// </summary>
    private GameObject[,] m_Rects;
    /// <summary>
    /// Parent of fourteen multiplier labels (Item1 plus thirteen clones). Child i shows the result
    /// for stamp i.
    /// </summary>
    private GameObject m_StampMulti;
    private SangoAnimation m_animation;
    private SangoAnimation m_jpmation;
    private Animator m_GuanYu_animator;
    private GameObject m_bigitem;
    private GameObject m_bigframe;
    private Image m_bigimage;
    private Animator m_biganimator;
    /// <summary>
    /// Scale read from the prefab in init; ShowTheOnePiece tweens the enlarged symbol from 1 up to
    /// this value.
    /// </summary>
    private float m_bigscale;
    /// <summary>
    /// TimerManager id of the most recent delayed character reaction, kept so GetScore can cancel
    /// it.
    /// </summary>
    private int flagindex;
    /// <summary>
    /// One colour per pay line, indexed by pay-line index. init indexes it with every payLineList
    /// position, so it needs at least as many entries as there are pay lines.
    /// </summary>
    private Color[] LINE_COLOR = {
        new Color(0.000f, 0.706f, 0.098f),
        new Color(1.000f, 0.510f, 0.157f),
        new Color(0.706f, 0.157f, 1.000f),
        new Color(1.000f, 0.000f, 0.176f),
        new Color(1.000f, 0.353f, 0.745f),
        new Color(1.000f, 0.922f, 0.196f),
        new Color(0.470f, 0.314f, 1.000f),
        new Color(0.078f, 0.745f, 1.000f),
        new Color(0.282f, 1.000f, 0.000f),
    };

    private Text m_nobonus_count_text;// 不中獎次數
    private Text m_jp1_text;// jp1金額
    private Text m_jp2_text;// jp2金額
    private Text m_bonusfreecount_text;// 遊戲次數
    private Text m_stampresult01_text;// 總分結果
    private Text m_stampresult02_text;// 總分結果
    private Text m_bet_text;// 下注金額
    private Text m_score_text;// 當前累積得分
    private Text m_autoplaycount_text;// 自動遊戲次數顯示
    private Text m_seatid_text;// 座位號
    private Text m_bigText;
    /// <summary>
    /// Shared local offset given to the reels, grids, enlarged symbol and big-win display so these
    /// overlays sit on the same cells.
    /// </summary>
    private readonly Vector3 baseboardpos = new Vector3(127, -37, 0);
    private SangoSlot m_slotmanager;
    private ESangoUIState m_nowuistate;
    private CountTimerLevel1 m_uitimer;
    private SlotState m_slotstate;
    private CountTimerLevel1 m_slottimer;
    private int m_betcount;// 目前押注倍率
    /// <summary>
    /// Display-only jackpot counters. UpdateJP adds m_addRate1 and m_addRate2 to them once per
    /// interval; nothing here reads them back.
    /// </summary>
    private double m_jp1;// 赢得金额
    private double m_addRate1;// 赢得金额速度
    private double m_jp2;// 赢得金额
    private double m_addRate2;// 赢得金额速度

    /// <summary>
    /// Time carried toward the next jackpot tick; UpdateJP subtracts one interval per tick and
    /// keeps the rest.
    /// </summary>
    private double m_dTime;
    private const double m_JPUpdateInterval = 0.33;
    /// <summary>
    /// Row and column of the symbol now shown enlarged, so AllLineAndRectHide can reveal the reel
    /// symbol beneath it again.
    /// </summary>
    private SlotItemData m_bigitemdata;

    private bool m_nowisbonus = false;
    private BonusState m_bonusstate;
    private CountTimerLevel1 m_bonustimer;
    private long m_oldscore;// @ 舊的得分，Bonus才會使用
    /// <summary>
    /// Also the running stamp total during stamp free spins; every score display, big-win check and
    /// GetScore works from this field.
    /// </summary>
    private long m_nowscore;// @ 現在的得分
    private long m_stamp_score;// @ 章慣遊戲的總分
    /// <summary>
    /// Reel grid saved before stamp free spins begin and restored by Stamp_End1_Timeout.
    /// </summary>
    private GUIRoll_Piece[,] oldtarget;
    #endregion
    #region public
    public SSgjsGameHistoryRecordResult mRecordAllData;
    public SSgjsGameHistoryRecordResult mOneRecordData;
    public MachineButtonControl mButtonSControl;

    public Animator AnimBigWinPlay;
    public Image ImageBigWin;
    public Text TextBigWin;
    public SangoModule m_sangomodel;
    private MainStageUI mainStageUI;
    private FlashScore flashTotalScore;
    /// <summary>
    /// Money update held back until the player collects; only the latest one is kept.
    /// </summary>
    List<UpdateAttribute> m_dataScoreMoneyUpdate;
    /// <summary>
    /// Set by Start so the first money broadcast after a spin request is applied at once; later
    /// broadcasts wait in m_dataScoreMoneyUpdate.
    /// </summary>
    bool m_bSpinMoneyUpdate;
    bool m_bScoreMoneyUpdate;
    /// <summary>
    /// True only while GetScore is applying the deferred update, so code run inside
    /// UpdatePlayerAttribute can tell a collect from a spin update.
    /// </summary>
    public bool IsScoreUpdate { get { return m_bScoreMoneyUpdate; } }
    /// <summary>
    /// Set when leaving, so the collect GetScore performs then plays no sounds.
    /// </summary>
    private bool IsLeaveGetScore = false;
    #endregion

    /// <summary>
    /// Pending close request. It clears itself after running, so it fires at most once per
    /// OnServerWaitClose call.
    /// </summary>
    private Action onServerWaitGameClose;
    private GameObject GuanYu;
    public SangoUI() : base(Layer.Last) { }

    public SangoSlot slotmanager
    {
        get { return m_slotmanager; }
    }

    public bool IsRolling
    {
        get
        {
            return m_slotmanager.IsRolling;
        }
    }

    /// <summary>
    /// Setting a staging state arms m_uitimer with fireTime; every other state, _StageEnd_2
    /// included, stops that timer.
    /// </summary>
    private ESangoUIState NowUIState
    {
        get
        {
            return m_nowuistate;
        }
        set
        {
            m_nowuistate = value;
            switch (m_nowuistate)
            {
                case ESangoUIState._StageReady_1:
                    m_uitimer.ResetTime(fireTime, StageReady_1_Timeout);
                    break;
                case ESangoUIState._StageReady_2:
                    m_uitimer.ResetTime(fireTime, StageReady_2_Timeout);
                    break;
                case ESangoUIState._StageEnd_1:
                    m_uitimer.ResetTime(fireTime, StageEnd_1_Timeout);
                    break;
                default:
                    m_uitimer.Stop();
                    break;
            }

        }
    }

    public ESangoUIState SangoState
    {
        get
        {
            return m_nowuistate;
        }
    }

    /// <summary>
    /// Each assignment resets m_slottimer and its callback, so any pending slot callback is
    /// replaced. _BigwinScore leaves the timer alone; that phase ends through BigWinEndPlayEnd.
    /// </summary>
    public SangoUI.SlotState NowSlotstate
    {
        get
        {
            return m_slotstate;
        }
        set
        {
            m_slotstate = value;
            switch (value)
            {
                case SlotState._Rolling_wait:
                    // Under autoplay the reels start stopping at once; in manual play they keep
                    // spinning 0.6 seconds more first.
                    if (SangoController.Instance.IsAutoplay)
                    {
                        m_slottimer.ResetTime(0f, Rolling_wait_Timeout);
                    }
                    else
                    {
                        m_slottimer.ResetTime(0.6f, Rolling_wait_Timeout);
                    }
                    break;
                case SlotState._SlotEnd:
                    m_slottimer.ResetTime(0.5f, SlotEnd_Timeout);
                    break;
                case SlotState._ShowAllLines:
                    // m_nowscore must already hold this round's score, which ServerStop sets
                    // before the reels finish, because it picks the display time.
                    if (SangoController.Instance.BigWinIs(m_nowscore))
                    {
                        m_slottimer.ResetTime(AllLineWithBigWin, ShowAllLines_TimeOut);
                    }
                    else
                    {
                        m_slottimer.ResetTime(AllLineWithoutBigWin, ShowAllLines_TimeOut);
                    }
                    break;
                case SlotState._BigwinScore:
                    break;
                case SlotState._ShowLinesOneByOne_changeani:
                    m_slottimer.ResetTime(0, ShowLinesOneByOne_changeani_Timeout);
                    break;
                case SlotState._ShowLinesOneByOne_waitani:
                    m_slottimer.ResetTime(2.0f, ShowLinesOneByOne_waitani_Timeout);
                    break;
                case SlotState._ShowBonus:
                    m_slottimer.ResetTime(0.1f, ShowBonus_Timeout);
                    break;
                case SlotState._ShowScatter:
                    m_slottimer.ResetTime(2.0f, ShowScatter_Timwout);
                    break;
                default:
                    m_slottimer.Stop();
                    break;
            }
            DebugLog.Instance.AddSlot_Sango("NowSlotstate:" + m_slotstate);
        }
    }

    public int BetCount
    {
        get
        {
            return m_betcount;
        }
    }

    /// <summary>
    /// States with an empty case (the MessageEnd states and Enter1) leave the timer as it is; those
    /// phases are left through TimerManager events or through calls made from outside this class.
    /// </summary>
    private BonusState NowBonusState
    {
        get
        {
            return m_bonusstate;
        }
        set
        {
            m_bonusstate = value;
            switch (value)
            {
                case BonusState._Bonus_ChangeScene:
                    AudioManager.instance.EffectSound_Play(EffectSound.Play_event_showbonus, false, 0f, 0.8f);
                    m_bonustimer.ResetTime(2.0f, ChangeScene_Timeout);
                    break;
                case BonusState._Bonus_Stamp_Wait:
                    // The timer is armed only when autoplay handles the bonus; Stamp_Wait_Timeout
                    // then picks the first stamp. Otherwise the state waits for a click.
                    if (SangoController.Instance.AutoPlay_BonusPlay())
                        m_bonustimer.ResetTime(1f, Stamp_Wait_Timeout);
                    break;
                case BonusState._Bonus_Stamp_Waitend:
                    m_bonustimer.ResetTime(3f, Stamp_Waitend_Timeout);
                    break;
                case BonusState._Bonus_Stamp_Message:
                    m_bonustimer.ResetTime(0.8f, Stamp_Message_Timeout);
                    break;
                case BonusState._Bonus_Stamp_MessageEnd:
                    break;
                case BonusState._Bonus_Stamp_Enter1:
                    break;
                case BonusState._Bonus_Stamp_Enter2:
                    m_bonustimer.ResetTime(0f, Stamp_Enter2_Timeout);
                    break;
                case BonusState._Bonus_Stamp_Autoplay:
                    // Free spins have no timer; Update_Stamp_Autoplay starts each spin once the
                    // slot state returns to _None.
                    m_bonustimer.Stop();
                    break;
                case BonusState._Bonus_Stamp_WaitResult:
                    m_bonustimer.ResetTime(2f, Bonus_Stamp_WaitResult_TimeOut);
                    break;
                case BonusState._Bonus_Stamp_Result:
                    m_bonustimer.ResetTime(3f, Stamp_Ressult_Timeout);
                    break;
                case BonusState._Bonus_Stamp_End1:
                    m_bonustimer.ResetTime(2f, Stamp_End1_Timeout);
                    break;
                case BonusState._Bonus_Stamp_End2:
                    m_bonustimer.ResetTime(2f, Stamp_End2_Timeout);
                    break;
                case BonusState._Bonus_Ball_Message:
                    m_bonustimer.ResetTime(0.8f, Ball_Message_Timeout);
                    break;
                case BonusState._Bonus_Ball_MessageEnd:
                    break;
                case BonusState._Bonus_Flag_Message:
                    m_bonustimer.ResetTime(0.8f, Flag_Message_Timeout);
                    break;
                case BonusState._Bonus_Flag_MessageEnd:
                    break;
                default:
                    m_bonustimer.Stop();
                    break;
            }
            DebugLog.Instance.AddSlot_Sango("m_bonusstate:" + m_bonusstate);
        }
    }

    /// <summary>
    /// Also true during stamp free spins, so every branch that checks for manual play leaves the
    /// buttons alone while free spins run.
    /// </summary>
    private bool IsAutoplay
    {
        get
        {
            return NowBonusState == BonusState._Bonus_Stamp_Autoplay ||
                SangoController.Instance.IsAutoplay;
        }
    }


    #region init
    /// <summary>
    /// Finds scene children by fixed paths, wires buttons and builds the grids, lines and timers.
    /// The timers are added near the end, so no state setter may run before then, because the
    /// setters use them.
    /// </summary>
    public override void init()
    {
        SangoController.Instance.ResetAutoPlay();
        SangoController.Instance.Sangoui = UIManager.instance.GetUI<SangoUI>();
        Transform tmptran = null;

        m_board = this.UIGameObject.transform.Find("Board");
        m_btnboard = this.UIGameObject.transform.Find("BtnBoard");
        m_resultboard = this.UIGameObject.transform.Find("Board/Bonus_Result").gameObject;
        m_backgroup_gc = this.UIGameObject.transform.Find("BackGround").gameObject.GetComponent<GUIGroupControl>();
        m_board_gc = this.UIGameObject.transform.Find("Board").gameObject.GetComponent<GUIGroupControl>();
        m_spin_gc = this.UIGameObject.transform.Find("BtnBoard/Btn_Spin").gameObject.GetComponent<GUIGroupControl>();
        m_atuoplay_gc = this.UIGameObject.transform.Find("BtnBoard/Btn_Auto").gameObject.GetComponent<GUIGroupControl>();
        m_frontbonus_gc = this.UIGameObject.transform.Find("FrontGround/Bonus").gameObject.GetComponent<GUIGroupControl>();

        // Resets FrontGround to the origin before the bonus message groups under it are used.
        tmptran = this.UIGameObject.transform.Find("FrontGround");tmptran.localPosition = Vector3.zero;
        tmptran = this.UIGameObject.transform.Find("Board/BigItem");

        tmptran.gameObject.SetActive(true);
        tmptran.localPosition = baseboardpos;
        m_bigitem = this.UIGameObject.transform.Find("Board/BigItem/00").gameObject;
        m_bigframe = this.UIGameObject.transform.Find("Board/BigItem/00/Rect/Rectbase").gameObject;
        m_bigimage = this.UIGameObject.transform.Find("Board/BigItem/00/Item").gameObject.GetComponent<Image>();
        m_biganimator = this.UIGameObject.transform.Find("Board/BigItem/00/Item").gameObject.GetComponent<Animator>();
        // Read before any tween touches the scale, because ShowTheOnePiece later sets the scale to
        // 1 and tweens back to this value.
        m_bigscale = m_bigitem.transform.localScale.x;

        // @ 轉動到停止階段，按 stop
        SetButton("BtnBoard/Btn_Spin/Btn_Start", out m_StartBtn, Start, EffectSound.None);
        // Start, Stop and Score sit in one m_spin_gc group; elsewhere index 0 is used when idle, 1
        // while spinning and 2 when a score can be collected.
        SetButton("BtnBoard/Btn_Spin/Btn_Stop", out m_StopBtn, Stop, EffectSound.None);
        SetButton("BtnBoard/Btn_Spin/Btn_Score", out m_ScoreBtn, GetScore, EffectSound.None);

        // Max bet and bet share BetClick, which tells them apart by the GameObject passed in.
        SetButton("BtnBoard/Btn_MaxBet", out m_MaxBetBtn, BetClick, EffectSound.Play_event_click);
        SetButton("BtnBoard/Btn_Bet", out m_BetBtn, BetClick, EffectSound.Play_event_click);
        SetButton("BtnBoard/Btn_Auto/Btn_Play", out m_AutoplayBtn, AutoPlayClick, EffectSound.Play_event_click);
        SetButton("BtnBoard/Btn_Auto/Btn_Stop", out m_AutoplayStopBtn, AutoPlayClick, EffectSound.Play_event_click);
        SetButton("BtnBoard/Btn_Prize", out m_PriszeBtn, SangoController.Instance.HistoryClick, EffectSound.Play_event_click);
        SetButton("BtnBoard/Btn_Introduction", out m_IntroductionBtn, SangoController.Instance.IntroClick, EffectSound.Play_event_click);

        // @ 自動遊戲按鈕動畫初始化
        mButtonSControl = new MachineButtonControl();
        mButtonSControl.m_ButtonObj_AllStop = m_StopBtn.gameObject;
        mButtonSControl.m_ButtonObj_Score = m_ScoreBtn.gameObject;
        mButtonSControl.m_ButtonObj_MaxBet = m_MaxBetBtn.gameObject;
        mButtonSControl.m_ButtonObj_Bet = m_BetBtn.gameObject;
        mButtonSControl.m_ButtonObj_Record = m_PriszeBtn.gameObject;
        mButtonSControl.m_ButtonObj_AutoPlay = m_AutoplayBtn.gameObject;
        mButtonSControl.m_ButtonObj_AutoPlayStop = m_AutoplayStopBtn.gameObject;
        mButtonSControl.m_ButtonObj_Introduction = m_IntroductionBtn.gameObject;
        mButtonSControl.SetInitialization();

        m_nobonus_count_text = this.UIGameObject.transform.Find("Board/Main/Txt_Bonus").gameObject.GetComponent<Text>();
        m_jp1_text = this.UIGameObject.transform.Find("Board/Main/Txt_JP1").gameObject.GetComponent<Text>();
        m_jp2_text = this.UIGameObject.transform.Find("Board/Main/Txt_JP2").gameObject.GetComponent<Text>();
        m_bonusfreecount_text = this.UIGameObject.transform.Find("Board/Bonus/sango_msg_Freegame/Txt_FreeCount").gameObject.GetComponent<Text>();
        m_stampresult01_text = this.UIGameObject.transform.Find("Board/Bonus_Result/ScoreText").gameObject.GetComponent<Text>();
        m_stampresult02_text = this.UIGameObject.transform.Find("Board/Bonus_Result/TotalText").gameObject.GetComponent<Text>();
        m_bet_text = this.UIGameObject.transform.Find("BtnBoard/Txt_BetMoney").gameObject.GetComponent<Text>();
        m_score_text = this.UIGameObject.transform.Find("BtnBoard/Txt_Score").gameObject.GetComponent<Text>();
        m_autoplaycount_text = this.UIGameObject.transform.Find("BtnBoard/Btn_Auto/Btn_Stop/Txt_Autoplay").gameObject.GetComponent<Text>();
        m_seatid_text = this.UIGameObject.transform.Find("BtnBoard/Txt_SeatID").gameObject.GetComponent<Text>();
        m_bigText = this.UIGameObject.transform.Find("Board/BigItem/00/Text").gameObject.GetComponent<Text>();

        AnimBigWinPlay = this.UIGameObject.transform.Find("BigWinUI").GetComponent<Animator>();
        AnimBigWinPlay.transform.localPosition = baseboardpos;
        ImageBigWin = this.UIGameObject.transform.Find("BigWinUI/Sprite").GetComponent<Image>();
        TextBigWin = this.UIGameObject.transform.Find("BigWinUI/Text").GetComponent<Text>();
        m_sangomodel = this.UIGameObject.GetComponent<SangoModule>();
        this.UIGameObject.transform.Find("BigWinUI/Background").DoRotateLoop(10);
        AnimBigWinPlay.gameObject.SetActive(false);

        GuanYu = this.UIGameObject.transform.Find("3DCharacter").gameObject;
        GuanYu.SetActive(false);

        SangoController.Instance.SetData();
        mainStageUI = UIManager.instance.GetUI<MainStageUI>();

        flashTotalScore = m_score_text.GetComponent<FlashScore>();

        {
            m_StampMulti = this.UIGameObject.transform.Find("Board/Bonus_Stamp").gameObject;
            GameObject tmpgameobject = this.UIGameObject.transform.Find("Board/Bonus_Stamp/Item1").gameObject;
            for (int i = 1; i < 14; i++)
            {
                GameObject ss = GameObject.Instantiate(tmpgameobject);
                ss.transform.SetParent(m_StampMulti.transform);
                ss.transform.localPosition = Vector3.zero;
                ss.transform.localScale = Vector3.one;
            }
        }
        #region Rolling
        {
            m_slotmanager = this.UIGameObject.GetComponentInChildren<SangoSlot>();
            m_slotmanager.gameObject.SetActive(true);
            m_slotmanager.transform.localPosition = baseboardpos;
            m_slotmanager.SetData(SangoController.Instance.ControlsName);

            GameObject rectorigin;
            GameObject tmpgameobject;
            rectorigin = this.UIGameObject.transform.Find("Board/Grids").gameObject;
            rectorigin.transform.localPosition = baseboardpos;

            tmpgameobject = this.UIGameObject.transform.Find("Board/Grids/00").gameObject;
            // The template cell becomes [0,0] and the other fourteen are clones under the same
            // parent, each placed with GetSlotPos(i, j) so the overlay matches the reel cell. For
            // example, [2,4] is the fifteenth cell.
            m_Rects = new GameObject[3, 5];
            int tmpcount = 0;
            for (int i = 0; i < 3; i++)
            {
                for (int j = 0; j < 5; j++)
                {
                    if (tmpcount == 0)
                    {
                        m_Rects[i, j] = tmpgameobject;
                    }
                    else
                    {
                        m_Rects[i, j] = GameObject.Instantiate(tmpgameobject);
                        m_Rects[i, j].transform.SetParent(tmpgameobject.transform.parent);
                        m_Rects[i, j].transform.localScale = Vector3.one;
                    }
                    m_Rects[i, j].transform.localPosition = m_slotmanager.GetSlotPos(i, j);
                    tmpcount++;
                }
            }
        }
        #endregion
        #region Lines
        {
            // Line objects are found as L01, L02 and so on from the position plus one; i = 0 gives
            // Board/Line/L01.
            m_Lines = new Transform[SGBasicBin.Instance.payLineList.Count];
            m_LineTexts = new Transform[SGBasicBin.Instance.payLineList.Count];
            for (int i = 0; i < SGBasicBin.Instance.payLineList.Count; i++)
            {
                m_Lines[i] = this.UIGameObject.transform.Find("Board/Line/L0" + (i + 1));
                m_Lines[i].gameObject.SetActive(false);
                // Each line gets its own material, so the colours set below apply to that line
                // alone.
                Material tmpmat = new Material(m_sangomodel.LineShader);
                // The top and bottom edges use the line colour with 0.4 taken off each channel,
                // and the middle uses the full colour, with the blend point set at 0.5.
                Color tmpcolor = new Color(LINE_COLOR[i].r - 0.4f, LINE_COLOR[i].g - 0.4f, LINE_COLOR[i].b - 0.4f);
                tmpmat.SetColor("_ColorTop", tmpcolor);
                tmpmat.SetColor("_ColorMid", LINE_COLOR[i]);
                tmpmat.SetColor("_ColorBot", tmpcolor);
                tmpmat.SetFloat("_Middle", 0.5f);
                // 3000 is Unity's transparent render queue.
                tmpmat.renderQueue = 3000;
                m_Lines[i].gameObject.GetComponent<UIMeshLine>().material = tmpmat;

                m_LineTexts[i] = this.UIGameObject.transform.Find("Board/LineText/L0" + (i + 1));
                m_LineTexts[i].gameObject.SetActive(false);
                m_LineTexts[i].gameObject.GetComponent<Image>().color = LINE_COLOR[i];
            }
        }
        #endregion
        // @ 人物
        if (this.UIGameObject.transform.Find("Character") != null)
        {
            m_animation = this.UIGameObject.transform.Find("Character").GetComponent<SangoAnimation>();
        }
        m_GuanYu_animator = this.UIGameObject.transform.Find("3DCharacter/GuanYu").GetComponent<Animator>();
        m_jpmation = this.UIGameObject.transform.GetComponent<SangoAnimation>();

        // @ 計時器
        m_uitimer = this.UIGameObject.AddComponent<CountTimerLevel1>();
        m_slottimer = this.UIGameObject.AddComponent<CountTimerLevel1>();
        m_bonustimer = this.UIGameObject.AddComponent<CountTimerLevel1>();

        // @ 顯示轉盤初始數據
        SetBetText(m_betcount);
        m_frontbonus_gc.gameObject.SetActive(false);
        m_frontbonus_gc.transform.parent.gameObject.SetActive(true);
        m_StampMulti.gameObject.SetActive(false);
    }
    #endregion
    #region ShowUI & HideUI

    /// <summary>
    /// Registers the game hotkeys each time the UI is shown. Every hotkey acts only when its
    /// on-screen button is interactable, which keeps keys and buttons in the same phase.
    /// </summary>
    public override void showUI()
    {
        GuanYu.SetActive(true);
        IsLeaveGetScore = false;
        base.showUI();
        SangoController.Instance.GetAllRecordData();
        // Space presses whichever of Start, Stop or Score is interactable, checked in that order.
        HotKeyManager.GameHotKey[HotKeyManager.HotKey.Space] = ()=> {
            if (m_StartBtn.interactable)
            {
                Start(null);
            }else if (m_StopBtn.interactable)
            {
                Stop(null);
            }else if(m_ScoreBtn.interactable)
            {
                GetScore(null);
            }
        };
        HotKeyManager.GameHotKey[HotKeyManager.HotKey.KeyA] = () => {
            if (m_AutoplayBtn.interactable)
            {
                // When KeyA is already in use, a second press closes AutoPlayUI through esc
                // instead of clicking autoplay again.
                if (HotKeyManager.NowUse != HotKeyManager.UseKey.KeyA)
                {
                    AutoPlayClick(m_AutoplayBtn.gameObject);
                    AudioManager.instance.EffectSound_Play(EffectSound.Play_event_click, false, 0f, 0.8f);
                }
                else
                {
                    UIManager.instance.GetUI<AutoPlayUI>().esc();
                }
            }
            else if (m_AutoplayStopBtn.interactable && m_AutoplayStopBtn.gameObject.activeSelf)
            {
                AutoPlayClick(m_AutoplayStopBtn.gameObject);
                AudioManager.instance.EffectSound_Play(EffectSound.Play_event_click, false, 0f, 0.8f);
            }
        };
        HotKeyManager.GameHotKey[HotKeyManager.HotKey.KeyB] = () => {
            if (m_BetBtn.interactable)
            {
                BetClick(m_BetBtn.gameObject);
                AudioManager.instance.EffectSound_Play(EffectSound.Play_event_click, false, 0f, 0.8f);
            }
        };
        HotKeyManager.GameHotKey[HotKeyManager.HotKey.KeyH] = () => {
            if (HotKeyManager.NowUse != HotKeyManager.UseKey.KeyH && m_PriszeBtn.interactable)
            {
                SangoController.Instance.HistoryClick(null);
                AudioManager.instance.EffectSound_Play(EffectSound.Play_event_click, false, 0f, 0.8f);
            }
        };
        HotKeyManager.GameHotKey[HotKeyManager.HotKey.KeyI] = () => {
            if (HotKeyManager.NowUse != HotKeyManager.UseKey.KeyI && m_IntroductionBtn.interactable)
            {
                SangoController.Instance.IntroClick(null);
                AudioManager.instance.EffectSound_Play(EffectSound.Play_event_click, false, 0f, 0.8f);
            }
        };
        HotKeyManager.GameHotKey[HotKeyManager.HotKey.KeyM] = () => {
            if (m_MaxBetBtn.interactable)
            {
                BetClick(m_MaxBetBtn.gameObject);
                AudioManager.instance.EffectSound_Play(EffectSound.Play_event_click, false, 0f, 0.8f);
            }
        };
    }
    #endregion

    public override bool HandleEvent(GameEventArgs evt)
    {
        return true;
    }

    /// <summary>
    /// An exception from any of the three per-frame steps is logged and swallowed; the
    /// close-request check sits outside the try, so it still runs that frame.
    /// </summary>
    public override void Update(float dt)
    {
        try
        {
            UpdateAutoplay(dt);
            UpdateJP(dt);
            Update_Stamp_Autoplay();
        }
        catch (Exception ex)
        {
            DebugLog.Instance.AddSlot_Sango(ex.ToString());
            Debuger.LogError(ex.ToString());
        }

        ServerWaitGameCloseUpdate();
    }

    #region button Function
    /// <summary>
    /// Puts the screen back to a fresh game: no bet, so Start stays off; states cleared; overlays
    /// hidden; the last grid redrawn from OldTargetID; then the staged entry begins.
    /// </summary>
    public void ResetData()
    {
        NowSlotstate = SlotState._None;
        NowBonusState = BonusState._None;
        m_jp1 = 0;
        m_jp2 = 0;
        // Random increment per 0.33-second tick. A rate of 0.66 grows the counter by about 2 per
        // second.
        m_addRate1 = UnityEngine.Random.Range(0.33f, 1f);
        m_addRate2 = UnityEngine.Random.Range(0.33f, 1f);
        UpdateJpText1();
        UpdateJpText2();
        m_betcount = 0;
        m_stamp_multi = 1;
        m_stamp_score = 0;
        m_nowisbonus = false;

        SetBonusText(SangoController.Instance.NoBonusCount);
        m_spin_gc.Active(0);
        m_atuoplay_gc.Active(0);
        SetAllButtonState(false);
        mButtonSControl.OnFirstEnterGame();
        ShowAllLines(false);
        CloseAllPieceRect();
        HandleBonus_Stamp_RemoveButtonEnable();
        m_seatid_text.text = User.instance.seatData.CurrentSeatData.getMachineid().ToString();
        SetScoreText(0);
        SetBetText(m_betcount);
        m_board_gc.Active(0);
        m_resultboard.SetActive(false);
        m_slotmanager.RestStopData(SangoController.Instance.OldTargetID);
        m_bigitem.SetActive(false);
        EnterUIEffect();
    }
    /// <summary>
    /// Restores the idle buttons; the bar goes to the first-entry look until a bet has been chosen.
    /// </summary>
    public void RestButtonState()
    {
        m_spin_gc.Active(0);
        SetAllButtonState(true);
        if (m_betcount>0)
        {
            mButtonSControl.OnGamePrepareFinish();
        }
        else
        {
            mButtonSControl.OnFirstEnterGame();
        }
    }
    // @ 文字出現 fadein 完了
    private void StageReady_1_Timeout()
    {
        NowUIState = ESangoUIState._StageReady_2;
        BoardFadeIn();
        AudioManager.instance.BGM_Change(BGM.event_main, 0.5f, true);
    }

    // @ 下方按鈕出現 fadein 完了
    private void StageReady_2_Timeout()
    {
        NowUIState = ESangoUIState._Playing;
        // If the stage finishes after a bonus has fully ended, only the bonus state is cleared and
        // the buttons are left as the bonus flow set them.
        if (NowBonusState == BonusState._Bonus_AllEnd)
        {
            NowBonusState = BonusState._None;
        }
        else
        {
            SetAllButtonState(true);
            mButtonSControl.OnFirstEnterGame();
        }
    }

    // @ 離開UI動畫
    private void StageEnd_1_Timeout()
    {
        SangoController.Instance.UiLeaveOk();
    }

    // @ 離開UI動畫 2
    private void StageEnd_2_Timeout()
    {
        NowUIState = ESangoUIState._None;
    }

    /// <summary>
    /// Only the Start button is changed here, and it stays off while no bet is set, whatever isShow
    /// is.
    /// </summary>
    private void SetAllButtonState(bool isShow)
    {
        m_StartBtn.interactable = isShow && (m_betcount != 0);
    }

    /// <summary>
    /// Reports whether the Start button object is active, not whether it can be pressed.
    /// </summary>
    public bool GetStartButtonState()
    {
        if (m_StartBtn.gameObject.activeSelf) {
            return true;
        } else {
            return false;
        }
    }
    #endregion

    #region Slot Display

    // @ 關掉所有水線跟子停止區
    private void AllLineAndRectHide()
    {
        for (int i = 0; i < m_Lines.Length; i++)
        {
            m_Lines[i].gameObject.SetActive(false);
            m_LineTexts[i].gameObject.SetActive(false);
        }

        for (int i = 0; i < 3; i++)
        {
            for (int j = 0; j < 5; j++)
            {
                m_Rects[i, j].SetActive(false);
            }
        }
        m_bigitem.SetActive(false);
        m_slotmanager.ActiveStopItem(m_bigitemdata.row, m_bigitemdata.column, true);
        // The index is checked against LineResult, which may be null or hold fewer entries than
        // the index.
        if (m_showlineindex != -1 && SangoController.Instance.LineResult != null && m_showlineindex < SangoController.Instance.LineResult.Count)
        {
            OpenPieceRect(SangoController.Instance.LineResult[m_showlineindex], false);
            m_showlineindex = -1;
        }
    }

    // @ 顯示所有水線投注數
    private void ShowBetAllLines(bool value)
    {
        for (int i = 0; i < m_Lines.Length; i++)
        {
            m_Lines[i].gameObject.SetActive(value);
            m_LineTexts[i].gameObject.SetActive(value);
        }
    }

    // @ 把所有線上的投注分數寫上
    private void SetBetAllLines()
    {
        // Each line label shows the bet for one line. A bet count of 3 with betCost 10 shows 30 on
        // each line, for a total of 270.
        for (int i = 0; i < m_Lines.Length; i++)
        {
            m_LineTexts[i].Find("Text").GetComponent<Text>().text = (m_betcount * SangoController.Instance.betCost).ToString();
        }
    }

    // @ 顯示所有中獎水線
    private void ShowAllLines(bool value)
    {
        if (SangoController.Instance.LineResult == null)
        {
            return;
        }
        for (int i = 0; i < SangoController.Instance.LineResult.Count; i++)
        {
            int payLineIndex = SangoController.Instance.LineResult[i].getPayLineIndex();
            if (payLineIndex == -1)
            {
                continue;
            }
            m_Lines[payLineIndex].gameObject.SetActive(value);
            m_LineTexts[payLineIndex].gameObject.SetActive(value);
        }
    }

    // @ 關閉所有格子動畫
    private void CloseAllPieceRect()
    {
        for (int i = 0; i < 3; i++)
        {
            for (int j = 0; j < 5; j++)
            {
                m_Rects[i, j].SetActive(false);
            }
        }
    }

    /// <summary>
    /// Highlights the first paylineout.count reels of one winning line, left to right. Reel 0
    /// becomes the enlarged symbol with the score, and every other reel gets a cell frame and a
    /// symbol animation; the same call with isshow false clears them.
    /// </summary>
    private void OpenPieceRect(GotScorePayLineInfo linedata, bool isshow)
    {
        if (linedata.getPayLineIndex() == -1)
        {
            return;
        }
        Slot5ReelPayLineInfo payline = SGBasicBin.Instance.payLineList[linedata.getPayLineIndex()];
        SlotRegularPayoutInfo paylineout = SGBasicBin.Instance.payoutRateList[linedata.getPayoutIndex()];
        for (int i = 0; i < paylineout.count; i++)
        {
            if (i == 0)
            {
                // The label shows the line score without the stamp multiplier: a line worth 600
                // with multiplier 3 shows 200. Outside the stamp bonus the divisor is 1.
                ShowTheOnePiece(payline.Reel[i], i, linedata.getScore() / m_stamp_multi, isshow);
                continue;
            }
            // payline.Reel[i] is the row crossed on reel i, so the cell is [row, column i].
            m_Rects[payline.Reel[i], i].SetActive(isshow);
            m_Rects[payline.Reel[i], i].transform.Find("Frame").gameObject.SetActive(false);
            m_Rects[payline.Reel[i], i].transform.DOSetFadeInit(255);
            if (isshow) {
                // The frame colour is set now but the frame appears only after 0.5 seconds, and
                // not at all if the UI was hidden meanwhile.
                Image tmpimg = m_Rects[payline.Reel[i], i].transform.Find("Frame").GetComponent<Image>();
                tmpimg.color = LINE_COLOR[linedata.getPayLineIndex()];
                TimerManager.instance.addEvent(0.5f, (a) =>
                {
                    if (IsHide()) {
                        return;
                    }
                    tmpimg.gameObject.SetActive(true);
                }, 1);
            }
            m_slotmanager.PlayAnim(payline.Reel[i], i, isshow);

        }
        m_Lines[linedata.getPayLineIndex()].gameObject.SetActive(isshow);
        m_LineTexts[linedata.getPayLineIndex()].gameObject.SetActive(isshow);
    }

    /// <summary>
    /// Hides the real reel symbol and shows an enlarged copy using its sprite and animator, scaling
    /// from 1 up to m_bigscale in half a second. The frame colour comes from m_showlineindex, so
    /// that field must already point at the line being shown.
    /// </summary>
    private void ShowTheOnePiece(int row, int column,long score, bool isshow)
    {
        GameObject stopitem=m_slotmanager.ActiveStopItem(row, column, !isshow);
        m_bigitem.SetActive(isshow);

        if (isshow)
        {
            int use = SangoController.Instance.LineResult[m_showlineindex].getPayLineIndex();
            Image frameImage = this.UIGameObject.transform.Find("Board/BigItem/00/Rect/Frame").GetComponent<Image>();
            frameImage.color = LINE_COLOR[use];
            frameImage.gameObject.SetActive(false);
            TimerManager.instance.addEvent(0.5f, (a) =>
            {
                if (IsHide()) {
                    return;
                }
                frameImage.gameObject.SetActive(true);
            }, 1);
            m_bigitemdata.row = row;
            m_bigitemdata.column = column;
            int gid = SangoController.Instance.TargetID[row, column].id;
            m_bigitem.transform.localPosition = m_slotmanager.GetSlotPos(row, column);
            m_bigitem.transform.localScale = Vector3.one;
            m_bigitem.transform.DOScale(m_bigscale, fireTime);
            m_bigitem.transform.DOSetFadeInit(255);
            // The base frame shows only for symbol ids of 3 or less.
            m_bigframe.SetActive(gid <= 3);
            m_bigimage.sprite = stopitem.transform.Find("Item").GetComponent<Image>().sprite;
            m_biganimator.runtimeAnimatorController = stopitem.transform.Find("Item").GetComponent<Animator>().runtimeAnimatorController;
            // Jackpot rounds hide the number on the enlarged symbol.
            if (SangoController.Instance.PayOutType == SlotPayoutType.JACKPOT_1 || SangoController.Instance.PayOutType == SlotPayoutType.JACKPOT_2){
                m_bigText.text = string.Empty;
            }
            else {
                m_bigText.text = score.ToString();
            }
            AudioManager.instance.EffectSound_Play(EffectSound.Play_event_fire, false, 0f, 0.8f);
        }
    }

    #endregion

    /// <summary>
    /// Starts a spin when the player can pay for all nine lines or a free stamp spin is owed. A bet
    /// count of 2 with betCost 10 needs 180 coins.
    /// </summary>
    private void Start(GameObject go)
    {
        int needbet = (m_betcount * SangoController.Instance.betCost) * 9;
        // @ 如果金額不夠,跳視窗，判斷是否有免費魔法章遊戲
        if (User.instance.userData.CurrentGainRateCoins < needbet && !SangoController.Instance.StampFree)
        {
            SangoController.Instance.AutoplayCount = 0;
            // When autoplay was started from this screen, the top-up prompt's callback also resets
            // the autoplay button; the flag is cleared so this happens once.
            if (IsClickAutoPlay)
            {
                mainStageUI.IfNoMoney_Call_RegisterUI((tmpbool) =>
                {
                    SetAutoplayBtnStop();
                });

                IsClickAutoPlay = false;
            }
            else {
                mainStageUI.IfNoMoney_Call_RegisterUI(null);
            }
            return;
        }
        ShowBetAllLines(false);
        if (!IsRolling)
        {
            // A bonus won on the previous spin but not yet played runs now instead of a new spin.
            if (m_nowisbonus)
            {
                DebugLog.Instance.AddSlot_Sango("Bonus not end");
                EnterShowBonus();
                return;
            }
            AllLineAndRectHide();
            // @ 不是自動遊戲 發動之後把按鈕關掉，但是自動遊戲不須關閉
            if (!IsAutoplay)
            {
                SetAllButtonState(false);
                m_spin_gc.Active(1);
                mButtonSControl.OnGameStart();
            }
            m_slotmanager.Reset();

            // _Rolling_ready has no timer; the flow continues when the spin reply arrives and the
            // reels start.
            NowSlotstate = SlotState._Rolling_ready;
            // Set before the request so the next money broadcast is applied at once.
            m_bSpinMoneyUpdate = true;
            SangoController.Instance.AskSpinResult();
        }
    }

    /// <summary>
    /// Only while the reels turn: stops them all at once, and onfinsh still moves the display on.
    /// </summary>
    private void Stop(GameObject go)
    {
        if (IsRolling)
        {
            StopAll();
            mButtonSControl.OnShowGetScore();
        }
    }

    public void ServerStart()
    {
        if (m_GuanYu_animator != null)
        {
            m_GuanYu_animator.SetTrigger("Start");
        }
    }

    /// <summary>
    /// Starts the reels one after another; Rolling_start_Timeout runs when they are all turning.
    /// </summary>
    public void SpinSoundandRolling()
    {
        AudioManager.instance.EffectSound_Play(EffectSound.Play_event_putblade, false, 0f, 0.8f);
        m_slotmanager.StartRollOnebyOne(Rolling_start_Timeout);

    }

    /// <summary>
    /// Takes the round's outcome. A bonus is pending when Gamekind is not EVENT_NONE, and
    /// m_nowscore takes Gamescore.
    /// </summary>
    public void ServerStop()
    {
        m_slotmanager.StartRollOnebyOneCallback();
        m_nowisbonus = SangoController.Instance.Gamekind != SGBonusEventType.EVENT_NONE;
        m_nowscore = SangoController.Instance.Gamescore;

        // During free spins the spin score is divided by the multiplier, with integer truncation,
        // and added to the stamp total, so the display shows the total so far. With multiplier 3,
        // a spin of 300 adds 100, and a total of 250 becomes 350.
        if (NowBonusState == BonusState._Bonus_Stamp_Autoplay)
        {
            m_stamp_score += m_nowscore / m_stamp_multi;
            m_nowscore = m_stamp_score;
        }
    }

    /// <summary>
    /// All reels are turning; _Rolling_wait gives a 0 or 0.6 second pause before
    /// Rolling_wait_Timeout stops them.
    /// </summary>
    public void Rolling_start_Timeout(object oo)
    {
        if (!IsAutoplay)
        {
            mButtonSControl.OnGameStart_AllStop();
        }

        NowSlotstate = SlotState._Rolling_wait;
    }

    /// <summary>
    /// AutoPlay_AllStop picks StopRollAll over StopRoll; both report completion to onfinsh.
    /// </summary>
    private void Rolling_wait_Timeout()
    {
        if (SangoController.Instance.AutoPlay_AllStop())
        {
            m_slotmanager.StopRollAll(SangoController.Instance.TargetID, onfinsh);
        }
        else
        {
            m_slotmanager.StopRoll(SangoController.Instance.TargetID, onfinsh);
        }
    }

    private void StopAll()
    {
        m_slotmanager.StopRollAll(SangoController.Instance.TargetID, onfinsh);
    }

    /// <summary>
    /// Reels finished: _SlotEnd waits 0.5 seconds before SlotEnd_Timeout decides what to show.
    /// </summary>
    private void onfinsh(GameObject obj)
    {
        NowSlotstate = SlotState._SlotEnd;
    }

    /// <summary>
    /// Refreshes the no-bonus counter, then splits on Haveline: rounds with no line win go through
    /// EnterNoLine, the rest through EnterShowAllLine.
    /// </summary>
    private void SlotEnd_Timeout()
    {
        SetBonusText(SangoController.Instance.NoBonusCount);
        // @ 不中獎
        if (!SangoController.Instance.Haveline)
        {
            EnterNoLine();
        }
        else
        {
            EnterShowAllLine();
        }
    }

    /// <summary>
    /// 得分動畫
    /// </summary>
    private void SetGetScore(bool enablescore)
    {
        SetScoreText(m_nowscore);
        SangoController.Instance.AutoPlay_CheckScore(m_nowscore);
        if (enablescore){
            m_spin_gc.Active(2);
            mButtonSControl.OnGameStart_Score();
        }
        if (m_GuanYu_animator == null) {
            return;
        }

        int needbet = (m_betcount * SangoController.Instance.betCost) * 9;
        float v1 = needbet * ScoreFirstStage;
        float v2 = needbet * ScoreSecondStage;
        // With a total bet of 180, scores under 900 get no reaction, 900 to 5399 get Win, and 5400
        // or more get Bigwin. If the total bet is 0, both thresholds are 0, so any positive score
        // reaches Bigwin.
        if (m_nowscore <= 0 || m_nowscore < v1)
        {
            return;
        }
        if (m_nowscore >= v1 && m_nowscore < v2) {
            // Played 0.8 seconds later and skipped if the UI is hidden by then; only the id of the
            // last event is kept for GetScore to cancel.
            flagindex = TimerManager.instance.addEvent(0.8f, (_) => {
                if (IsHide()) {
                    return;
                }
                AudioManager.instance.EffectSound_Play(EffectSound.Play_event_attack, false, 0f, 0.8f);
                AudioManager.instance.EffectSound_Play(EffectSound.Play_event_shout, false, 0f, 0.8f);
                m_GuanYu_animator.SetTrigger("Win");
            }, 1);
        }
        if (m_nowscore >= v2 && m_GuanYu_animator != null) {
            flagindex = TimerManager.instance.addEvent(0.8f, (_) => {
                if (IsHide()) {
                    return;
                }
                m_GuanYu_animator.SetTrigger("Bigwin");//大笑
            }, 1);
        }
    }

    // @ 中獎分數歸零，進行下一步遊戲
    private void EnterNoLine()
    {
        if (SangoController.Instance.PayOutType == SlotPayoutType.JACKPOT_1 || SangoController.Instance.PayOutType == SlotPayoutType.JACKPOT_2)
        {
            EnterJPScore();
            return;
        }
        if (m_nowisbonus)
        {
            EnterShowBonus();
            return;
        }
        if(SangoController.Instance.PayOutType== SlotPayoutType.SCATTER)
        {
            SetGetScore(!IsAutoplay);
            EnterShowScatter();
            return;
        }
        if (NowBonusState != BonusState._Bonus_Stamp_Autoplay && m_nowscore != 0)
        {
            Debuger.LogError("有分數但沒做事情");
        }
        GetScoreReturn(null);
    }

    /// <summary>
    /// The state is set before the lines appear so the setter picks the display time from
    /// m_nowscore.
    /// </summary>
    private void EnterShowAllLine()
    {
        NowSlotstate = SlotState._ShowAllLines;
        ShowAllLines(true); // @ 秀出所有線
        if (SangoController.Instance.PayOutType == SlotPayoutType.JACKPOT_1 || SangoController.Instance.PayOutType == SlotPayoutType.JACKPOT_2)
        {
            // In a manual jackpot round the score button is shown and the bar goes to its score
            // look; under autoplay only the score text changes.
            if (!IsAutoplay)
            {
                SetGetScore(true);
                mButtonSControl.OnShowGetScore();
            }
            else
            {
                SetGetScore(false);
            }
        }
        else if (m_nowisbonus)
        {
            // With a bonus pending the score button stays off, because the bonus plays before any
            // collect.
            AudioManager.instance.EffectSound_Play(EffectSound.Play_event_win, false, 0f, 0.8f);
            SetGetScore(false);
        }
        else
        {
            AudioManager.instance.EffectSound_Play(EffectSound.Play_event_win, false, 0f, 0.8f);
            SetGetScore(!IsAutoplay);
        }
    }

    // @ 告知所有旋轉已完成，UI結束旋轉停止中
    private void ShowAllLines_TimeOut()
    {
        m_showlineindex = -1;
        ShowAllLines(false);
        if (SangoController.Instance.PayOutType == SlotPayoutType.JACKPOT_1 || SangoController.Instance.PayOutType == SlotPayoutType.JACKPOT_2)
        {
            EnterJPScore();
            return;
        }
        if (m_nowisbonus)
        {
            EnterShowBonus();
            return;
        }
        if (SangoController.Instance.PayOutType == SlotPayoutType.SCATTER)
        {
            SetGetScore(!IsAutoplay);
            EnterShowScatter();
            return;
        }

        if (NowBonusState != BonusState._Bonus_Stamp_Autoplay && 
            SangoController.Instance.BigWinIs(m_nowscore))
        {
            BigWinStart(m_oldscore, m_nowscore);
        }
        else
        {
            EnterShowLineOneByOne();
        }
    }

    #region EnterShowJPScore

    /// <summary>
    /// The jackpot animation calls JPScore_Timeout when done, which restores the main music and
    /// continues to the per-line display.
    /// </summary>
    private void EnterJPScore()
    {
        SangoController.Instance.AutoPlay_CheckJp();
        m_jpmation.PlayJPWIN(m_nowscore.ToString(), JPScore_Timeout);
        AudioManager.instance.EffectSound_Play(EffectSound.Play_event_JP, false, 0f, 0.8f);
    }

    private void JPScore_Timeout(object oo)
    {
        AudioManager.instance.BGM_Change(BGM.event_main, 0.5f, true);
        EnterShowLineOneByOne();
    }

    private void BigwinScore_Timeout()
    {
        BigWinClose();
    }
    #endregion
    #region ShowLinesOneByOne

    /// <summary>
    /// Does nothing for a zero score, leaving the slot state as it is.
    /// </summary>
    private void EnterShowLineOneByOne()
    {
        if (m_nowscore != 0)
        {
            if (!IsAutoplay)
            {
                mButtonSControl.OnGameStart_Score();
            }

            // Called directly instead of through the timer, so the first line appears at once.
            ShowLinesOneByOne_changeani_Timeout();
        }
    }

    /// <summary>
    /// Steps to the next winning line. Past the end, autoplay collects (or, during free spins, ends
    /// the round without a collect), while manual play wraps to 0 so the lines cycle until the
    /// player collects.
    /// </summary>
    private void ShowLinesOneByOne_changeani_Timeout()
    {
        
        m_showlineindex++;
        if (m_showlineindex >= SangoController.Instance.LineResult.Count)
        {
            if (IsAutoplay)
            {
                if (NowBonusState == BonusState._Bonus_Stamp_Autoplay)
                {
                    GetScoreReturn(null);
                }
                else
                {
                    GetScore(null);
                }

                return;
            }
            else
            {
                m_showlineindex = 0;
            }
        }

        if (m_showlineindex >= 0 && m_showlineindex < SangoController.Instance.LineResult.Count)
        {
            // @ auto play 下所有得分會一起出來
            if (IsAutoplay && m_showlineindex == 1)
            {
                if (NowBonusState == BonusState._Bonus_Stamp_Autoplay)
                {
                    GetScoreReturn(null);
                }else{
                    GetScore(null);

                }

                return;
            }
            int nowpayline = SangoController.Instance.LineResult[m_showlineindex].getPayLineIndex();

            DebugLog.Instance.AddSlot_Sango("line" + nowpayline);
            OpenPieceRect(SangoController.Instance.LineResult[m_showlineindex], true);
            // The line stays 2 seconds; ShowLinesOneByOne_waitani_Timeout then clears it and the
            // 0-second changeani timer moves to the next one.
            NowSlotstate = SlotState._ShowLinesOneByOne_waitani;
        }
    }

    private void ShowLinesOneByOne_waitani_Timeout()
    {
        if (m_showlineindex != -1 && m_showlineindex < SangoController.Instance.LineResult.Count)
        {
            int nowpayline = SangoController.Instance.LineResult[m_showlineindex].getPayLineIndex();
            NowSlotstate = SlotState._ShowLinesOneByOne_changeani;
            // Lines already cleared, for example by AllLineAndRectHide during a collect, are not
            // cleared again.
            if (nowpayline != -1 && m_Lines[nowpayline].gameObject.activeSelf) {
                OpenPieceRect(SangoController.Instance.LineResult[m_showlineindex], false);
            }
        }
    }
    #endregion
    #region EnterShowBonus
    /// <summary>
    /// Stops the line display and hides every overlay; after 0.1 seconds ShowBonus_Timeout starts
    /// the bonus intro.
    /// </summary>
    private void EnterShowBonus()
    {
        NowSlotstate = SlotState._ShowBonus;
        SangoController.Instance.AutoPlay_CheckBonus();
        AllLineAndRectHide();
        switch (SangoController.Instance.Gamekind)
        {
            case SGBonusEventType.EVENT_BONUS_GAME_STAMP:
                break;
            case SGBonusEventType.EVENT_BONUS_GAME_BALL:
                break;
            case SGBonusEventType.EVENT_BONUS_GAME_FLAG:
                break;
        }
    }
    /// <summary>
    /// Clears the slot state so autoplay won't start a spin, then starts the bonus intro.
    /// </summary>
    private void ShowBonus_Timeout()
    {
        NowSlotstate = SlotState._None;
        HandleBonusChangeSceneStart();

    }
    #endregion
    #region ShowScatter
    /// <summary>
    /// Scatter symbols stay highlighted for 2 seconds, then ShowScatter_Timwout goes to a big win
    /// or the per-line display.
    /// </summary>
    private void EnterShowScatter()
    {
        NowSlotstate = SlotState._ShowScatter;
        m_slotmanager.ShowScatter(true);
    }

    private void ShowScatter_Timwout()
    {
        m_slotmanager.ShowScatter(false);

        if (NowBonusState != BonusState._Bonus_Stamp_Autoplay && 
            SangoController.Instance.BigWinIs(m_nowscore))
        {
            BigWinStart(m_oldscore, m_nowscore);
        }
        else
        {
            EnterShowLineOneByOne();
        }
    }
    #endregion
    #region StageGetScore
    /// <summary>
    /// 拿分按鈕
    /// </summary>
    private void GetScore(GameObject go)
    {
        BigWinClose();
        if (flashTotalScore != null)
        {
            if (flashTotalScore.IsFlashing)
            {

                if (!IsLeaveGetScore)
                {
                    AudioManager.instance.EffectSound_Play(EffectSound.Play_event_gotscorenow, false, 0f, 0.8f);
                }
                // @ 如果按的時候還在閃動 停止拿分動畫
                flashTotalScore.StopFlash();
                SetScoreText(0);
                TimerManager.instance.removeEvent(flagindex);
            }
            else
            {
                if (m_nowscore != 0)
                {
                    if (!IsLeaveGetScore)
                    {
                        AudioManager.instance.EffectSound_Play(EffectSound.Play_event_gotscore, false, 0f, 0.8f);
                    }
                    float tmpint = m_nowscore;
                    // Counts from the score down to 0, formatted with no decimals; GetScoreReturn
                    // runs from the completion callback.
                    flashTotalScore.StartFlashByUpdate(tmpint, 0.0, "F0", (obj)=> {
                        GetScoreReturn(obj);
                        if (!IsLeaveGetScore)
                        {
                            AudioManager.instance.EffectSound_Play(EffectSound.Play_event_gotscorenow, false, 0f, 0.8f);
                        }
                    });
                }
                else
                {
                    // @ 原先在播的分數動畫停止
                    flashTotalScore.StopFlash();
                    SetScoreText(0);
                    GetScoreReturn(null);
                }
            }

            // A money update held back since the spin is applied now, with IsScoreUpdate true only
            // for the length of that call; with none held, the money flash on the main stage is
            // stopped.
            if (m_dataScoreMoneyUpdate != null)
            {
                m_bScoreMoneyUpdate = true;
                (StageManager.instance.getStageByType(StageType.STAGE_MAIN) as MainStage).UpdatePlayerAttribute(m_dataScoreMoneyUpdate);
                m_dataScoreMoneyUpdate = null;
                m_bScoreMoneyUpdate = false;
            }
            else
            {
                mainStageUI.StopFlashMoney();
            }
        }
    }
    /// <summary>
    /// Ends a round. It records history unless this was a free stamp spin, restores the buttons in
    /// manual play, and clears the score display except during free spins. The final _None slot
    /// state is what lets UpdateAutoplay or Update_Stamp_Autoplay start the next spin.
    /// </summary>
    private void GetScoreReturn(object obj)
    {
        if (!SangoController.Instance.StampFree)
        {
            MagicRecord.Record_OneDataUpdate<SSgjsGameHistoryRecordResult, SgjsStasticPerDay>(ref mOneRecordData, ref mRecordAllData);
        }
        BigWinClose();
        if (!IsAutoplay)
        {
            m_spin_gc.Active(0);
            SetAllButtonState(true);
            mButtonSControl.OnGamePrepareFinish();
        }
        if (NowBonusState != BonusState._Bonus_Stamp_Autoplay)
        {
            SetScoreText(0);
        }

        switch (NowBonusState)
        {
            // A finished bonus returns to _None here; after the stamp bonus the state is still
            // _Bonus_Stamp_End1, because Stamp_End2_Timeout is called directly rather than through
            // the setter.
            case BonusState._Bonus_AllEnd:
            case BonusState._Bonus_Stamp_End1:
                NowBonusState = BonusState._None;
                break;
        }

        AllLineAndRectHide();
        NowSlotstate = SlotState._None;
    }

    // @ 更新金錢
    public void MoneyUpdateByBroadcase(List<UpdateAttribute> data) {
        if (m_bSpinMoneyUpdate)
        {
            (StageManager.instance.getStageByType(StageType.STAGE_MAIN) as MainStage).UpdatePlayerAttribute(data);
            m_bSpinMoneyUpdate = false;
        }
        else
        {
            m_dataScoreMoneyUpdate = data;
        }
    }
    #endregion
    #region Bet
    /// <summary>
    /// Max bet jumps straight to the configured maximum; the bet button steps the count up and
    /// wraps back to 1 past that maximum. In either case Start becomes pressable and every line
    /// shows its bet.
    /// </summary>
    private void BetClick(GameObject go)
    {
        if (go == m_MaxBetBtn.gameObject)
        {
            m_betcount = SGBasicBin_AMFConfig.instance.GetMaxBetCount();
        }
        else
        {
            m_betcount++;
            if (m_betcount > SGBasicBin_AMFConfig.instance.GetMaxBetCount())
            {
                // When the configured maximum is below SGBasicBin's betCountMax, a message shows
                // the highest total bet. With a configured maximum of 5 and betCost 10, stepping
                // from 5 shows 450 and resets to 1.
                if (m_betcount - 1 < SGBasicBin.Instance.betCountMax)
                {
                    MessageBoxUI tmpui = UIManager.instance.GetUI<MessageBoxUI>();
                    string tmpstr = StringTable_AMFConfig.instance.GetString(11418);
                    int v = SGBasicBin_AMFConfig.instance.GetMaxBetCount() * SangoController.Instance.betCost*9;
                    tmpstr = string.Format(tmpstr, v);

                    tmpui.ShowCustomWindow(tmpstr, MessageBoxType.BOX_Custom_1btn, StringTable_AMFConfig.instance.GetString(51019));
                }
                m_betcount = 1;
            }
        }

        // Start is enabled whatever the player's coins; Start itself checks the balance.
        m_StartBtn.interactable = true;
        mButtonSControl.OnGamePrepareFinish();
        SetBetAllLines();
        ShowBetAllLines(true);
        SetBetText(m_betcount);
    }

    /// <summary>
    /// Also stores the count. The label shows the total over nine lines, so a count of 2 with
    /// betCost 10 shows 180.
    /// </summary>
    public void SetBetText(int value)
    {
        m_betcount = value;
        long value2 = value * SangoController.Instance.betCost * 9;
        m_bet_text.text = value2.ToString();
    }

    public void SetScoreText(long value)
    {
        m_score_text.text = value.ToString();
    }

    /// <summary>
    /// Fixed-step ticker that runs at most one tick per call. A dt of 0.5 ticks once and carries
    /// 0.17 seconds to the next call.
    /// </summary>
    public void UpdateJP(float dt)
    {
        m_dTime += dt;
        if (m_dTime >= m_JPUpdateInterval)
        {
            m_dTime -= m_JPUpdateInterval;
            m_jp1 += m_addRate1;
            m_jp1_text.text = m_jp1.ToString("#0.00");
            m_jp2 += m_addRate2;
            m_jp2_text.text = m_jp2.ToString("#0.00");
        }
    }

    public void SetBonusText(long value)
    {
        m_nobonus_count_text.text = value.ToString();
    }

    #endregion
    #region AutoPlay


    /// <summary>
    /// Marks that autoplay started from this screen, so a failed Start can reset the autoplay
    /// button through the top-up prompt.
    /// </summary>
    public void AutoPlayClick(GameObject go){
        SangoController.Instance.AutoPlayClick(go);
        IsClickAutoPlay = true;
    }

    public void SetAutoPlayText(int value)
    {
        // int.MaxValue means no fixed count and shows string-table text instead of a number.
        if (value == int.MaxValue)
        {
            m_autoplaycount_text.text = StringTable_AMFConfig.instance.GetString(42104);
        }
        else {
            m_autoplaycount_text.text = value.ToString();
        }
    }

    /// <summary>
    /// If the score button is showing and usable when autoplay starts, the pending score is
    /// collected at once so autoplay can begin.
    /// </summary>
    public void SetAutoplayBtnStart()
    {
        // @ 關閉左方按鈕
        SetAllButtonState(false);
        mButtonSControl.OnAutoPlayMode();
        // @ 把得分按鈕變不能按
        m_atuoplay_gc.Active(1);

        if (m_spin_gc.ActiveIndex == 2 && m_ScoreBtn.interactable)
        {
            GetScore(null);
        }
    }

    /// <summary>
    /// Gives control back to the player according to the current slot phase, because autoplay had
    /// left the buttons alone.
    /// </summary>
    public void SetAutoplayBtnStop() {
        m_atuoplay_gc.Active(0);
        if (NowSlotstate == SlotState._None)
        {
            UIManager.instance.ShowUI<MessageLineUI>().AutopPlayMessage(false);
            SetAllButtonState(true);
            mButtonSControl.OnGamePrepareFinish();
            m_spin_gc.Active(0);
            NowSlotstate = SlotState._None;
        }
        else if (NowSlotstate == SlotState._Rolling_ready)
        {
            UIManager.instance.ShowUI<MessageLineUI>().AutopPlayMessage(true);
            SetAllButtonState(true);
            mButtonSControl.OnGameStart();

            m_spin_gc.Active(0);
            NowSlotstate = SlotState._None;
        }
        else if (NowSlotstate == SlotState._ShowAllLines)
        {
            // Jackpot rounds show the score button but keep it and autoplay off; with a bonus
            // pending only the score button stays off.
            if (SangoController.Instance.PayOutType == SlotPayoutType.JACKPOT_1 || SangoController.Instance.PayOutType == SlotPayoutType.JACKPOT_2)
            {
                m_spin_gc.Active(2);
                m_ScoreBtn.interactable = false;
                m_AutoplayBtn.interactable = false;
            }
            else if (m_nowisbonus)
            {
                m_spin_gc.Active(2);
                m_ScoreBtn.interactable = false;
            }
            else
            {
                m_spin_gc.Active(2);
            }
        }
        else if (NowSlotstate == SlotState._ShowScatter ||
                 NowSlotstate == SlotState._ShowLinesOneByOne_changeani ||
                 NowSlotstate == SlotState._ShowLinesOneByOne_waitani || 
                 NowSlotstate == SlotState._BigwinScore)
        {
            m_spin_gc.Active(2);
        }
        else if (NowSlotstate == SlotState._Rolling_wait || NowSlotstate == SlotState._SlotEnd)
        {
        }
        else
        {
            if (SangoController.Instance.PayOutType != SlotPayoutType.NORMAL) {
                Debuger.LogError("Unexcept PayOutType: " + SangoController.Instance.PayOutType);
            } else {
                Debuger.LogWarning("Unexcept NowSlotstate: " + NowSlotstate);
            }
        }

        // While a score can be collected, autoplay cannot be restarted.
        if (m_spin_gc.ActiveIndex == 2 && m_ScoreBtn.interactable)
        {
            m_AutoplayBtn.interactable = false;
        }
    }

    /// <summary>
    /// Starts the next autoplay spin only when the slot is idle, the reels have stopped and no
    /// bonus is running.
    /// </summary>
    private void UpdateAutoplay(float dt)
    {
        if (SangoController.Instance.IsAutoplay && NowSlotstate == SlotState._None && !m_slotmanager.IsRolling && NowBonusState == BonusState._None)
        {
            Start(null);
        }
    }
    #endregion
    #region Bonus

    /// <summary>
    /// Masks the reels and turns off normal play for the 2-second scene change, but leaves the
    /// introduction button usable.
    /// </summary>
    private void HandleBonusChangeSceneStart()
    {
        SetBonusText(SangoController.Instance.NoBonusCount);
        NowBonusState = BonusState._Bonus_ChangeScene;
        m_slotmanager.ShowAllMask(true);
        SetAllButtonState(false);
        mButtonSControl.OnBonusGameMode();
        m_IntroductionBtn.interactable = true;
    }

    /// <summary>
    /// Chooses the bonus game from the Gamekind read in ServerStop.
    /// </summary>
    private void ChangeScene_Timeout()
    {
        switch (SangoController.Instance.Gamekind)
        {
            case SGBonusEventType.EVENT_BONUS_GAME_STAMP:
                HandleBonus_Stamp_AddButton();
                break;
            case SGBonusEventType.EVENT_BONUS_GAME_BALL:
                HandleBonus_Ball();
                break;
            case SGBonusEventType.EVENT_BONUS_GAME_FLAG:
                HandleBonus_Flag();
                break;
        }
    }

    /// <summary>
    /// Finishes any bonus with m_nowscore already holding the total. A zero total under autoplay
    /// ends the round at once; otherwise it shows the score and goes to a big win or the per-line
    /// display.
    /// </summary>
    private void HandleBonusEnd()
    {
        m_nowisbonus = false;
        if (IsAutoplay)
        {
            mButtonSControl.OnAutoPlayMode();
            if (m_nowscore == 0)
            {
                EnterShowLineOneByOne();
                GetScoreReturn(null);
                return;
            }
            SetGetScore(false);
        }
        else
        {
            // In manual play the score button is offered, and a zero total is collected
            // immediately.
            SetGetScore(true);
            if (m_nowscore == 0)
            {
                GetScore(null);
            }
        }
        if (SangoController.Instance.BigWinIs(m_nowscore))
        {
            BigWinStart(m_oldscore, m_nowscore);
        }
        else
        {
            EnterShowLineOneByOne();
        }
    }

    /// <summary>
    /// Ball and flag results add to the score saved before the bonus: 120 before plus a 500 bonus
    /// gives 620.
    /// </summary>
    public void Bonus_BallorFlag_End(long bonusscore)
    {
        m_nowscore = m_oldscore + bonusscore;
        m_slotmanager.ShowAllMask(false);
        NowBonusState = BonusState._Bonus_AllEnd;
        HandleBonusEnd();
        NowUIState = ESangoUIState._Playing;
        AudioManager.instance.BGM_Change(BGM.event_main, 0.5f, true);
    }
    #endregion
    #region BonusStamp
    /// <summary>
    /// When autoplay plays the bonus, the Stamp_Wait timer picks for the player; otherwise each
    /// stamp gets its choice mark and a click handler.
    /// </summary>
    private void HandleBonus_Stamp_AddButton()
    {
        NowBonusState = BonusState._Bonus_Stamp_Wait;
        if (SangoController.Instance.AutoPlay_BonusPlay()) {
            return;
        }
        foreach (GameObject len in m_slotmanager.BonusTargets)
        {
            len.transform.Find("Choice").gameObject.SetActive(true);
            AddButtonEvent(len, BtnStamp_SelectClick, EffectSound.Play_event_freegame_choose);
           
        }
    }

    /// <summary>
    /// Uses the same autoplay check as the add step, so handlers added for manual play are the ones
    /// removed.
    /// </summary>
    private void HandleBonus_Stamp_RemoveButtonEnable()
    {
        if (SangoController.Instance.AutoPlay_BonusPlay())
        {
            return;
        }
        foreach (GameObject len in m_slotmanager.BonusTargets)
        {
            len.transform.Find("Choice").gameObject.SetActive(false);
            DelButtonEvent(len);
        }
    }

    /// <summary>
    /// The stamp's param goes to the server, and its list position is kept to find the player's
    /// stamp in the reply.
    /// </summary>
    private void BtnStamp_SelectClick(GameObject go)
    {
        int index = go.GetComponent<GUIRoll_Data>().param;
        m_stamp_selectindex = m_slotmanager.BonusTargets.IndexOf(go);
        SangoController.Instance.Server_Bonus_Stamp(index);
    }

    /// <summary>
    /// Shows every stamp's multiplier from the reply. The picked stamp drops 20 units into place
    /// and sets m_stamp_multi; the others fade in disabled. For example, with rates 2, 5 and 3 and
    /// the second stamp picked, the multiplier becomes 5 and its label reads *5.
    /// </summary>
    public void BtnStamp_Select_Result(List<int> value)
    {
        NowBonusState = BonusState._Bonus_Stamp_Waitend;
        // Cleared here so Start won't enter the bonus again during the free spins.
        m_nowisbonus = false;
        m_StampMulti.SetActive(true);
        m_stamp_multi = 1;
        GameObject tmploop;
        for (int i = 0; i < value.Count; i++)
        {
            tmploop = m_StampMulti.transform.GetChild(i).gameObject;
            tmploop.gameObject.SetActive(true);
            if (tmploop == null)
            {
                continue;
            }
            int paytableIndex = SGBasicBin.Instance.getStampSymbolList()[value[i]].getMultipleRate();
            Vector3 basePos = m_slotmanager.GetTargetsPos(i, Vector3.zero);

            if (i == m_stamp_selectindex)
            {
                tmploop.GetComponent<Button>().interactable = true;
                basePos.y += 20;
                tmploop.transform.localPosition = basePos;
                tmploop.transform.DOLocalMoveY(basePos.y - 20, 1);
                m_stamp_multi = paytableIndex;
            }
            else
            {
                tmploop.GetComponent<Button>().interactable = false;
                tmploop.transform.localPosition = basePos;
                tmploop.transform.DOShow(1);
            }
            tmploop.GetComponent<Text>().text = "*" + paytableIndex;

            if (i == m_stamp_selectindex)
            {
                m_stamp_multi = SGBasicBin.Instance.getStampSymbolList()[value[i]].getMultipleRate();
            }
        }
        // Hides the labels left over from a previous result with more stamps.
        for (int i = value.Count; i < m_StampMulti.transform.childCount; i++)
        {
            tmploop = m_StampMulti.transform.GetChild(i).gameObject;
            tmploop.gameObject.SetActive(false);
        }
        HandleBonus_Stamp_RemoveButtonEnable();
        AudioManager.instance.EffectSound_Play(EffectSound.Play_event_freegame_multiple, false, 0f, 0.8f);
    }

    public void SetStampFreeCountText(int value)
    {
        m_bonusfreecount_text.text = value.ToString();
    }

    /// <summary>
    /// 自動遊戲轉盤控制
    /// </summary>
    private void Update_Stamp_Autoplay()
    {
        if (NowBonusState != BonusState._Bonus_Stamp_Autoplay)
        {
            return;
        }
        if (NowSlotstate == SlotState._None)
        {
            if (SangoController.Instance.StampFreeCount <= 0)
            {
                // @ 結束
                WaitShowStampResult();
            }
            else
            {
                Start(null);
            }
        }
    }

    private void WaitShowStampResult()
    {
        NowBonusState = BonusState._Bonus_Stamp_WaitResult;
    }

    private void Bonus_Stamp_WaitResult_TimeOut()
    {
        ShowStampResult();
    }

    /// <summary>
    /// Shows the stamp total and its product; a total of 350 with multiplier 3 reads 350*3 and
    /// =1050. The final score is set 3 seconds later.
    /// </summary>
    private void ShowStampResult()
    {
        NowBonusState = BonusState._Bonus_Stamp_Result;
        m_resultboard.SetActive(true);
        m_resultboard.transform.DOSetFadeInit(255);
        m_stampresult01_text.text = m_stamp_score + "*" + m_stamp_multi;
        m_stampresult02_text.text = "=" + (m_stamp_score * m_stamp_multi);
        AudioManager.instance.EffectSound_Play(EffectSound.Play_event_clearing_word, false, 0f, 0.8f);
    }


    /// <summary>
    /// Autoplay picks the first stamp.
    /// </summary>
    private void Stamp_Wait_Timeout()
    {
        BtnStamp_SelectClick(m_slotmanager.BonusTargets[0]);
    }

    private void Stamp_Waitend_Timeout()
    {
        NowBonusState = BonusState._Bonus_Stamp_Message;
        BonusMessageOn(0);
    }

    /// <summary>
    /// A second after the message timer ends, it closes the message and multipliers, saves the
    /// pre-bonus score, clears the score display, keeps the current grid for later, and starts the
    /// free spins directly.
    /// </summary>
    private void Stamp_Message_Timeout()
    {
        TimerManager.instance.addEvent(1, (a) =>
        {
            BonusMessageOff(0);
            m_StampMulti.SetActive(false);
            m_slotmanager.ShowAllMask(false);
            m_oldscore = m_nowscore;
            SetScoreText(0);
            m_board_gc.Active(1);
            m_frontbonus_gc.gameObject.SetActive(false);
            oldtarget = SangoController.Instance.TargetID;
            Stamp_Enter2_Timeout();
        }, 1);
    }

    private void Stamp_Enter2_Timeout()
    {
        NowBonusState = BonusState._Bonus_Stamp_Autoplay;
        m_stamp_score = 0;
    }

    /// <summary>
    /// The final score is the pre-bonus score plus the multiplied stamp total: 120 plus 350 times 3
    /// gives 1170.
    /// </summary>
    private void Stamp_Ressult_Timeout()
    {
        NowBonusState = BonusState._Bonus_Stamp_End1;
        m_nowscore = m_oldscore + m_stamp_score * m_stamp_multi;
    }

    /// <summary>
    /// Closes the result, restores the board groups and the saved grid, and finishes at once
    /// through Stamp_End2_Timeout instead of the End2 timer.
    /// </summary>
    private void Stamp_End1_Timeout()
    {
        m_resultboard.SetActive(false);
        m_backgroup_gc.Active(0);
        m_board_gc.Active(0);
        
        SangoController.Instance.StampEnd();
        m_slotmanager.RestStopData(oldtarget);
        this.Stamp_End2_Timeout();
    }

    private void Stamp_End2_Timeout()
    {
        // Reset before HandleBonusEnd so line scores shown afterwards are no longer divided.
        m_stamp_multi = 1;
        HandleBonusEnd();
    }

    #endregion

    #region BonusBall
    /// <summary>
    /// Message index 1 is the ball intro; its timer calls Ball_Message_Timeout after 0.8 seconds.
    /// </summary>
    private void HandleBonus_Ball()
    {
        NowBonusState = BonusState._Bonus_Ball_Message;
        BonusMessageOn(1);
    }

    /// <summary>
    /// Saves the score before the bonus, then a second later closes the message and hands play to
    /// the controller's ball game; the result returns through Bonus_BallorFlag_End.
    /// </summary>
    private void Ball_Message_Timeout()
    {
        NowBonusState = BonusState._Bonus_Ball_MessageEnd;
        m_oldscore = m_nowscore;
        TimerManager.instance.addEvent(1, (a) =>
        {
            BonusMessageOff(1);
            SangoController.Instance.EnterBonusBall();
        }, 1);
    }


    #endregion

    #region BonusFlag
    /// <summary>
    /// Message index 2 is the flag intro.
    /// </summary>
    private void HandleBonus_Flag()
    {
        NowBonusState = BonusState._Bonus_Flag_Message;
        BonusMessageOn(2);
    }

    /// <summary>
    /// Same as the ball path, but hands off to the flag game.
    /// </summary>
    private void Flag_Message_Timeout()
    {
        NowBonusState = BonusState._Bonus_Flag_MessageEnd;
        m_oldscore = m_nowscore;
        TimerManager.instance.addEvent(1, (a) =>
        {
            BonusMessageOff(2);
            SangoController.Instance.EnterBonusFlag();
        }, 1);
    }

    #endregion

    #region FadeIn & FadeOut

    /// <summary>
    /// The state is set first so m_uitimer.WaitTime already holds the half-second used by every
    /// tween below. The board starts 100 units low and transparent and slides in at stage two; the
    /// button bar slides up from 200 units low now.
    /// </summary>
    public void EnterUIEffect()
    {
        NowUIState = ESangoUIState._StageReady_1;
        m_board.DOSetFadeInit(0);
        m_backgroup_gc.transform.DOSetFadeInit(0);
        if (m_GuanYu_animator != null) {
            m_GuanYu_animator.transform.DOSetFadeInit(0);
            m_GuanYu_animator.transform.DOFadeIn(m_uitimer.WaitTime);
        }
        
        
        m_board.localPosition = new Vector3(0, -100, 0);
        m_btnboard.localPosition = new Vector3(0, -200, 0);
        m_btnboard.DOLocalMoveY(0, m_uitimer.WaitTime);
        m_backgroup_gc.transform.DOFadeIn(m_uitimer.WaitTime);
    }

    // @ 離開轉盤UI
    public void Leave()
    {
        IsLeaveGetScore = true;
        GetScore(null);
        BigWinClose();
        AllLineAndRectHide();
        NowSlotstate = SlotState._None;
    }

    // @ 一離開轉盤介面就將內部ui淡出
    public void LeaveUIEffect_1()
    {
        NowUIState = ESangoUIState._StageEnd_1;
    }

    // @ 離開轉盤UI
    public void LeaveUIEffect_2()
    {
        IsLeaveGetScore = true;
        GetScore(null);
        NowUIState = ESangoUIState._StageEnd_2;
        
    }

    public void BoardFadeIn()
    {
        m_board.DOLocalMoveY(0, m_uitimer.WaitTime);
        m_board.DOFadeIn(m_uitimer.WaitTime);

    }

    private void BoardFadeOut()
    {
        m_board.DOLocalMoveY(-100, m_uitimer.WaitTime);
        m_board.DOFadeOut(m_uitimer.WaitTime);
    }

    // @ Stamp Flag Ball 會使用到
    private void BonusMessageOn(int index)
    {
        m_frontbonus_gc.gameObject.SetActive(true);
        GameObject tmpgo =  m_frontbonus_gc.Active(index);
        tmpgo.transform.localPosition = Vector3.zero;
        tmpgo.transform.DOSetFadeInit(255);
        tmpgo.transform.DoFilleMountOut(m_bonustimer.WaitTime);
        if (index == 2) {
            HotKeyManager.CloseSystemHotKey = true;
        }
        AudioManager.instance.EffectSound_Play(EffectSound.Play_event_bonus, false, 0f, 0.8f);
    }

    private void BonusMessageOff(int index)
    {
        m_frontbonus_gc.gameObject.SetActive(false);
    }

    #endregion
    #region Animation

    /// <summary>
    /// Returns 0 when there is no animator or no clip with that name.
    /// </summary>
    private float GetAnimationLength(Animator anim, string sClipName)
    {
        if (anim != null)
        {
            var ac = anim.runtimeAnimatorController;
            AnimationClip[] acs = ac.animationClips;
            foreach (AnimationClip c in acs)
            {
                if (c.name == sClipName) {
                    return c.length;
                }
            }
        }
        return 0;
    }

    /// <summary>
    /// Hands the rounds's score to the controller's count-up and maps its tier to a WinType for
    /// JPWinUI. When the display ends, BigWinEndPlayEnd carries on. The score is cast to int for
    /// the display.
    /// </summary>
    public void BigWinStart(long oScore, long iScore)
    {
        NowSlotstate = SlotState._BigwinScore;

        SangoController.Instance.SetFromToScore(oScore, iScore);
        WinType tmpwin = WinType.BigWin;
        switch (SangoController.Instance.BigWinGetType(iScore))
        {
            case BigWinType.BIG_WIN:
                tmpwin = WinType.BigWin;
                break;
            case BigWinType.SUPER_WIN:
                tmpwin = WinType.SuperWin;
                break;
            case BigWinType.MEGA_WIN:
                tmpwin = WinType.MegaWin;
                break;
            case BigWinType.EPIC_WIN:
                tmpwin = WinType.EpicWin;
                break;
            default:
                return ;
        }
        JPWinUI.ShowWin(tmpwin, (int)iScore,BigWinEndPlayEnd);
        
        AudioManager.instance.EffectSound_Play(EffectSound.Play_event_Bigwin, false, 0f, 0.8f);
    }

    public void BigWinEndPlay()
    {
        AnimBigWinPlay.Play("BigWinEnd");
    }

    /// <summary>
    /// Goes on to the line display only if the round has not already ended through a collect, which
    /// sets _None.
    /// </summary>
    public void BigWinEndPlayEnd()
    {
        TextBigWin.text = "0";
        if(NowSlotstate != SlotState._None) {
            EnterShowLineOneByOne();
        }
    }

    /// <summary>
    /// Sprite slots 1 to 4 hold the four tiers in rising order.
    /// </summary>
    public void BigWinPlay(BigWinType type)
    {
        switch (type)
        {
            case BigWinType.BIG_WIN:
                ImageBigWin.sprite = m_sangomodel.SpriteBigWin[1];
                break;
            case BigWinType.SUPER_WIN:
                ImageBigWin.sprite = m_sangomodel.SpriteBigWin[2];
                break;
            case BigWinType.MEGA_WIN:
                ImageBigWin.sprite = m_sangomodel.SpriteBigWin[3];
                break;
            case BigWinType.EPIC_WIN:
                ImageBigWin.sprite = m_sangomodel.SpriteBigWin[4];
                break;
        }
        AnimBigWinPlay.Play("BigWin", 0, 0);
    }

    /// <summary>
    /// Returns the switch clip's length so the caller can wait for it; 0 if the clip is not found.
    /// </summary>
    public float BigWinSwitch()
    {
        AnimBigWinPlay.Play("BigWinSwitch");
        return GetAnimationLength(AnimBigWinPlay, "BigWinSwitch");
    }

    /// <summary>
    /// Does nothing when the big-win display is already hidden.
    /// </summary>
    public void BigWinClose()
    {
        if (this.AnimBigWinPlay.gameObject.activeSelf)
        {
            BigWinEndPlay();
            AnimBigWinPlay.gameObject.SetActive(false);
        }
    }

    private void BigWinTextSet(int iScore)
    {
    }
    #endregion

    public void GuanYuLaugh()
    {
        AudioManager.instance.EffectSound_Play(EffectSound.Play_event_laugh, false, 0f, 0.8f);
    }

    /// <summary>
    /// Runs every frame while a close request waits. It stops autoplay if it is on, then runs the
    /// request once the slot is idle or paused between lines.
    /// </summary>
    public void ServerWaitGameCloseUpdate()
    {
        if (onServerWaitGameClose == null) {
            return;
        }
        if (this.m_AutoplayStopBtn.interactable)
        {
            SangoController.Instance.AutoPlay_Stop("Server Wait Close And Stop Auto Play.");
            UIManager.instance.GetUI<SangoUI>().mButtonSControl.OnGamePrepareFinish();
        }
        if (SangoController.Instance.Sangoui.NowSlotstate == SlotState._None || 
            SangoController.Instance.Sangoui.NowSlotstate == SlotState._ShowLinesOneByOne_waitani)
        {
            onServerWaitGameClose();
        }
    }

    /// <summary>
    /// Wraps the callback so it clears itself after one run. Without autoplay, if the ball or flag
    /// game is on screen, it runs at once.
    /// </summary>
    public void OnServerWaitClose(System.Action onGameIsIdle)
    {
        onServerWaitGameClose = () =>
        {
            onGameIsIdle();
            onServerWaitGameClose = null;
        };

        if (!SangoController.Instance.IsAutoplay)
        {
            // @ 主要是防止再魔法章,小瑪莉等等轉的時候把機器關電下來
            if (UIManager.instance.IsUIExistAndActive<SangoBallUI>() ||
                UIManager.instance.IsUIExistAndActive<SangoFlagUI>())
            {
                onServerWaitGameClose();
            }
        }
    }

    public GameObject BetText { get{ return this.m_bet_text.gameObject; } }

    /// <summary>
    /// True while a slot phase is running and any of the three game screens is shown.
    /// </summary>
    public bool isPlaying()
    {
        return (UIManager.instance.IsUIExistAndActive<SangoBallUI>() ||
            UIManager.instance.IsUIExistAndActive<SangoFlagUI>()||
            UIManager.instance.IsUIExistAndActive<SangoUI>()) && (NowSlotstate != SlotState._None);
    }
}
