/*
 * Runs the slot-machine game screen. It binds buttons and hot keys to bet, spin, stop, score,
 * auto-play, record and help actions, and ChangeUIState turns each game state the machine reports
 * into a MachineButtonControl layout. showUI takes the seat-verify response, fetches win history,
 * starts the reels with the starting symbols and builds pay-line geometry from config. Bets live
 * on the shared slotMachine.GameData as BetCount capped by BetMax; an item card can raise the cap,
 * saving the prior bet in TempBetCount so ReSet can restore it. Score counts the win down, ends
 * the round, then merges the latest spin into the cached history.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using DG.Tweening;
using Newtonsoft.Json;
using Object = UnityEngine.Object;

public class YzwzUI : GameUI, MainStageUI.MainStageInterface, IGameController, ItemCardInterface
{
    #region Record History Data
    /// <summary>
    /// Full history from the server, cached after the first successful fetch;
    /// Record_OpenHistoryPage shows it without asking again. It stays null until a fetch succeeds.
    /// </summary>
    SYZWZHistoryDataResponse mRecordHistoryData = null;
    /// <summary>
    /// GetOneDataFromSpin fills this from a spin response, and Record_OneDataUpdate merges it by
    /// reference into mRecordHistoryData.
    /// </summary>
    SYZWZHistoryDataResponse mOneRecordHistoryData = null; // 最新單次中獎資料
    #endregion

    /// <summary>
    /// Public so a scene can assign it; InitProperties looks it up under SlotMachineGroup only
    /// while it is still null.
    /// </summary>
    public YzwzSlotMachine slotMachine;

    /// <summary>
    /// gearsGameObject.Index picks the visible spin-button group: the Space hot key treats 0 as
    /// start and 1 as all-stop, and ChangeUIState uses 2 for the scoring states.
    /// </summary>
    private StateGameObject stateBtnSpin;
    /// <summary>
    /// Index 0 shows the auto-play button and 1 the auto-play stop button, matching how
    /// AutoPlayStart and BtnAutoPlayStopClick set it.
    /// </summary>
    private StateGameObject stateBtnAutoPlay;
    private Button btnStart;
    private Button btnAllStop;
    private Button btnScore;
    private Button btnBet;
    private Button btnMaxBet;
    private Button btnAutoPlay;
    private Button btnAutoPlayStop;
    private Button btnOpenRecord;
    private Button btnIntroduction;
    private Button BoardBtn;
    /// <summary>
    /// Built in InitButton with every button's GameObject; its On... calls are the only way this
    /// class switches whole button layouts between phases.
    /// </summary>
    private MachineButtonControl m_ButtonSControl;

    public Image sword_img;
    public Image kingArthur_img;

    /// <summary>
    /// When left empty, InitProperties fills it with the sword image's material at 0 and the King
    /// Arthur image's material at 1.
    /// </summary>
    public Material[] flash_mat;

    private Text betMoneyText;
    private Text spinScoreText;

    /// <summary>
    /// Starts at -1; ResetAll assigns int.MaxValue, which the setter renders as the infinity sign.
    /// </summary>
    private int m_autoPlayCount = -1;
    /// <summary>
    /// 自動遊戲的數量數值，負值為無限
    /// </summary>
    public int autoPlayCount
    {
        get
        { return m_autoPlayCount; }
        set
        {
            m_autoPlayCount = value;
            // Only values above 99,999,999, such as the int.MaxValue from ResetAll, render as ∞;
            // every other value, negatives included, is written out as its number.
            if (m_autoPlayCount > 99999999)
            {
                this.GetUIComponent<Text>("StateBtnAutoPlay/BtnAutoPlayStop/Text").text = ("∞");
            }
            else
            {
                this.GetUIComponent<Text>("StateBtnAutoPlay/BtnAutoPlayStop/Text").text = (m_autoPlayCount.ToString());
            }
        } 
    }
    
    public BookWindows introductionBook;

    //啟動延遲Debit
    public bool waitDebit = false;
    //是否正在倒分
    private bool isScoreing = false;

    /// <summary>
    /// The getter has a side effect: if waitDebit is set, the first read returns false and clears
    /// it, so the next read can return true. While a score count-down runs it returns false;
    /// otherwise true.
    /// </summary>
    public bool IsScoreUpdate
    {
        get
        {
            if (waitDebit == true)
            {
                waitDebit = false;
                return false;
            }

            if (isScoreing == true)
            {
                return false;
            }

            return true;
        }
    }

    //防倒分重入
    bool lockScore = false;

    /// <summary>
    /// Holds the bet count last passed to SetBetMoney, not the money; money is this times
    /// ONE_BET_MONEY.
    /// </summary>
    public int bet;
    /// <summary>
    /// Money per bet step; a BetCount of 5 is shown and checked as 500.
    /// </summary>
    public readonly int ONE_BET_MONEY = 100;
    /// <summary>
    /// Upper bound for level-based BetMax; with a level of 35, InitProperties and the bet buttons
    /// cap BetMax at 20.
    /// </summary>
    public readonly int MAX_BET_COUNT = 20;

    /// <summary>
    /// Callback held by OnServerWaitClose when the server asks to close mid-round; ReSet runs it
    /// once when the round returns to its start.
    /// </summary>
    System.Action ServerHaveClose;

    //道具卡介面
    ItemCardInterface m_ItemCardInterface;
    /// <summary>
    /// Handed to UpdatePlayerAttribute when Score pays out, then set to null by the count-down
    /// callback, so the next payout passes null unless something assigns it again.
    /// </summary>
    public List<UpdateAttribute> m_dataScoreMoneyUpdate = new List<UpdateAttribute>();

    /// <summary>
    /// Registers the screen on Layer.Last with the base GameUI.
    /// </summary>
    public YzwzUI() : base(Layer.Last)
    {
    }

    #region UI Functions

    //關於畫面顯示相關請用介面插入, 不要用延遲或是使用記數器判斷
    public override void showUI(params object[] args)
    {
        // args[0] must be a SlotGameDoSeatVerifyResponse, as ShowGame supplies; an empty args
        // throws IndexOutOfRangeException and another type throws InvalidCastException.
        SlotGameDoSeatVerifyResponse p_serverData = (SlotGameDoSeatVerifyResponse)args[0];
        
        base.showUI();
        
        // History is refetched on every show, but Record_GetAllHistoryData skips the request while
        // the record window is open.
        Record_GetAllHistoryData();
        // Makes this UI MainStageUI's active game; hideUI sets it back to null.
        MainStageUI.GameInterface = UIManager.instance.GetUI<YzwzUI>();

        // The buff type from the seat response steers BetMax in BtnBetClick and BtnBetMaxClick.
        ItemBoxController.Instance.SetNowBuffType(p_serverData.getUseItemId());
        slotMachine.GameData.State = YZWZ_Game_State.NOT_STARTED;

        int p_machineNumber = User.instance.seatData.CurrentSeatData.getMachineid();
        // The unfull count from the server is shown under UnfullCount_Image before any spin.
        int p_attackerTime = p_serverData.getUnfull();

        this.slotMachine.Init(this, p_serverData.getSymbol().ToArray());
        this.GetUIComponent<Text>("MachineNumber").text = p_machineNumber.ToString();
        this.GetUIComponent<Text>("UnfullCount_Image/UnfullCount").text = p_attackerTime.ToString();
        // Line geometry reads slotMachine.ReferencePoints, so it runs after the machine is
        // initialized.
        this.InitLineData();

        #region KeyBinding
        // KeyCode.Space
        HotKeyManager.GameHotKey[HotKeyManager.HotKey.Space] = () =>
        {
            // One key performs the current phase's main action; checking both the gear index and
            // interactable keeps Space from triggering a hidden or disabled button.
            if (stateBtnSpin.gearsGameObject.Index == 0 && btnStart.interactable == true)
            {
                BtnStartClick();
            }
            else if (stateBtnSpin.gearsGameObject.Index == 1 && btnAllStop.interactable == true)
            {
                BtnAllStopClick();
            }
            else if (btnScore.interactable == true)
            {
                BtnScoreClick();
            }
        };
        // KeyCode.A
        HotKeyManager.GameHotKey[HotKeyManager.HotKey.KeyA] = () =>
        {
            // A toggles auto-play: it opens the setup when the start button is enabled, otherwise
            // stops a running auto-play.
            if (btnAutoPlay.interactable == true)
            {
                BtnAutoPlayClick();
            }
            else if (btnAutoPlayStop.interactable == true)
            {
                BtnAutoPlayStopClick();
            }
        };
        // KeyCode.B
        HotKeyManager.GameHotKey[HotKeyManager.HotKey.KeyB] = () =>
        {
            // Bet changes are allowed only between rounds, matching the on-screen bet buttons
            // being off during play.
            if (slotMachine.GameData.State == YZWZ_Game_State.NOT_STARTED)
            {
                BtnBetClick();
            }
        };
        // KeyCode.M
        HotKeyManager.GameHotKey[HotKeyManager.HotKey.KeyM] = () =>
        {
            if (slotMachine.GameData.State == YZWZ_Game_State.NOT_STARTED)
            {
                BtnBetMaxClick();
            }
        };
        // KeyCode.I
        HotKeyManager.GameHotKey[HotKeyManager.HotKey.KeyI] = () =>
        {
            // Help opens only between rounds; otherwise the key is ignored.
            if (slotMachine.GameData.State != YZWZ_Game_State.NOT_STARTED)
            {
                return;
            }

            BtnIntroductionClick();
        };
        // KeyCode.H
        HotKeyManager.GameHotKey[HotKeyManager.HotKey.KeyH] = () =>
        {
            // H is ignored while HotKeyManager reports KeyH as already in use; otherwise it opens
            // history only when the record button is enabled.
            if (HotKeyManager.NowUse == HotKeyManager.UseKey.KeyH)
            {
                return;
            }
            else if (m_ButtonSControl.ButtonS.Record.interactable == true)
            {
                OpenRecord();
            }
        };
        #endregion
    }

    /// <summary>
    /// Builds pay-line geometry from config. Each line has six points; each point is a
    /// ReferencePoints index plus an X/Y offset, with m_finalPos = center + offset. For example,
    /// index 3 with offsets (10, -5) gives ReferencePoints[3] + (10, -5, 0). The RGB fields become
    /// the line colour and the result replaces slotMachine.DrawLineData.
    /// </summary>
    private void InitLineData()
    {
        DrawLineData __normalData = new DrawLineData();


        Dictionary<int, YZWZLinePosData> __wwwText = Yzwz_AMFConfig.instance.GetAllLinePosData();
        for (int i = 0; i < __wwwText.Count; i++)
        {
            // Line data is keyed from 1, hence i + 1; a gap in the ids throws KeyNotFoundException
            // before the lines run out.
            YZWZLinePosData datas = __wwwText[(i + 1)];

            LineData __lineData = new LineData();
            PointData __pointData = new PointData();

            int __index;
            float __pos_Adj_X;
            float __pos_Adj_Y;

            __index = datas.getPos1();
            __pos_Adj_X = datas.getPos1_Adj_X();
            __pos_Adj_Y = datas.getPos1_Adj_Y();

            // The config index must be a valid ReferencePoints index or this lookup throws.
            __pointData.m_centerPos = slotMachine.ReferencePoints[__index];
            __pointData.m_offsetPos = new Vector3(__pos_Adj_X, __pos_Adj_Y, 0f);
            __pointData.m_finalPos = __pointData.m_centerPos + __pointData.m_offsetPos;

            __lineData.m_pointsIndex.Add(__index);
            __lineData.m_points.Add(__pointData);

            __pointData = new PointData();
            __index = datas.getPos2();
            __pos_Adj_X = datas.getPos2_Adj_X();
            __pos_Adj_Y = datas.getPos2_Adj_Y();

            __pointData.m_centerPos = slotMachine.ReferencePoints[__index];
            __pointData.m_offsetPos = new Vector3(__pos_Adj_X, __pos_Adj_Y, 0f);
            __pointData.m_finalPos = __pointData.m_centerPos + __pointData.m_offsetPos;

            __lineData.m_pointsIndex.Add(__index);
            __lineData.m_points.Add(__pointData);

            __pointData = new PointData();
            __index = datas.getPos3();
            __pos_Adj_X = datas.getPos3_Adj_X();
            __pos_Adj_Y = datas.getPos3_Adj_Y();

            __pointData.m_centerPos = slotMachine.ReferencePoints[__index];
            __pointData.m_offsetPos = new Vector3(__pos_Adj_X, __pos_Adj_Y, 0f);
            __pointData.m_finalPos = __pointData.m_centerPos + __pointData.m_offsetPos;

            __lineData.m_pointsIndex.Add(__index);
            __lineData.m_points.Add(__pointData);

            __pointData = new PointData();
            __index = datas.getPos4();
            __pos_Adj_X = datas.getPos4_Adj_X();
            __pos_Adj_Y = datas.getPos4_Adj_Y();

            __pointData.m_centerPos = slotMachine.ReferencePoints[__index];
            __pointData.m_offsetPos = new Vector3(__pos_Adj_X, __pos_Adj_Y, 0f);
            __pointData.m_finalPos = __pointData.m_centerPos + __pointData.m_offsetPos;

            __lineData.m_pointsIndex.Add(__index);
            __lineData.m_points.Add(__pointData);

            __pointData = new PointData();
            __index = datas.getPos5();
            __pos_Adj_X = datas.getPos5_Adj_X();
            __pos_Adj_Y = datas.getPos5_Adj_Y();

            __pointData.m_centerPos = slotMachine.ReferencePoints[__index];
            __pointData.m_offsetPos = new Vector3(__pos_Adj_X, __pos_Adj_Y, 0f);
            __pointData.m_finalPos = __pointData.m_centerPos + __pointData.m_offsetPos;

            __lineData.m_pointsIndex.Add(__index);
            __lineData.m_points.Add(__pointData);

            __pointData = new PointData();
            __index = datas.getPos6();
            __pos_Adj_X = datas.getPos6_Adj_X();
            __pos_Adj_Y = datas.getPos6_Adj_Y();

            __pointData.m_centerPos = slotMachine.ReferencePoints[__index];
            __pointData.m_offsetPos = new Vector3(__pos_Adj_X, __pos_Adj_Y, 0f);
            __pointData.m_finalPos = __pointData.m_centerPos + __pointData.m_offsetPos;

            __lineData.m_pointsIndex.Add(__index);
            __lineData.m_points.Add(__pointData);

            int r = datas.getR();
            int g = datas.getG();
            int b = datas.getB();
            // Config colours are 0–255 bytes scaled to Unity's 0–1 range; r=255, g=128, b=0
            // becomes (1, 0.502, 0).
            __lineData.m_color = new Color(r / 255f, g / 255f, b / 255f);

            string name = "Line_" + datas.getId().ToString().Trim();
            __normalData.Lines.Add(name, __lineData);
        }
        // The whole set is replaced at once, so the machine never sees a half-built line list.
        this.slotMachine.DrawLineData = __normalData;
    }

    /// <summary>
    /// Parses tab-separated line data from a WWW download: column 0 is the id, then index/X/Y
    /// triplets, and the last three columns are R, G, B. With 1 id + 6 triplets + 3 colours = 22
    /// fields, j runs 1, 4, …, 16 and stops at 19, reading six points.
    /// </summary>
    private void LineDataCallback(WWW p_www)
    {
        if (p_www == null)
        {
            Debuger.LogError("Class : YzwzUI & Function : LineDataCallback & WWW is null.");
            return;
        }

        Debuger.Log("YzwzUI : LineDataCallback" + "\n" + p_www.text);

        string[] wwwText = p_www.text.Split('\n');
        DrawLineData __normalData = new DrawLineData();
        for (int i = 0; i < wwwText.Length; i++)
        {
            string oneLineData = wwwText[i];
            // Blank rows, such as after a trailing newline, are skipped and do not become lines.
            if (oneLineData == string.Empty)
            {
                Debuger.Log("第 " + i + "行為空白");
                continue;
            }

            List<string> oneLineDatas = new List<string>(oneLineData.Split('\t'));
            string name = "Line_" + oneLineDatas[0].Trim();
            LineData __lineData = new LineData();
            for (int j = 1; j < oneLineDatas.Count - 3; j += 3)
            {
                PointData __pointData = new PointData();

                int __index = 0;
                // A bad field drops only this point; the line is still kept with its remaining
                // points.
                if (int.TryParse(oneLineDatas[j], out __index) == false)
                {
                    Debuger.Log("第" + i + "線 - 第" + j + "個資料 int 轉型失敗");
                    continue;
                }
                float __pos_Adj_X = 0f;
                if (float.TryParse(oneLineDatas[j + 1], out __pos_Adj_X) == false)
                {
                    Debuger.Log("第" + i + "線 - 第" + (j + 1) + "個資料 float 轉型失敗");
                    continue;
                }
                float __pos_Adj_Y = 0f;
                if (float.TryParse(oneLineDatas[j + 2], out __pos_Adj_Y) == false)
                {
                    Debuger.Log("第" + i + "線 - 第" + (j + 2) + "個資料 float 轉型失敗");
                    continue;
                }

                __pointData.m_centerPos = this.slotMachine.ReferencePoints[__index];
                __pointData.m_offsetPos = new Vector3(__pos_Adj_X, __pos_Adj_Y, 0f);
                __pointData.m_finalPos = __pointData.m_centerPos + __pointData.m_offsetPos;

                __lineData.m_pointsIndex.Add(__index);
                __lineData.m_points.Add(__pointData);
            }

            // Colour is read from the last three columns however many point fields the row has.
            int p_colorIndex = (oneLineDatas.Count - 3);
            int p_r = 255;
            int p_g = 255;
            int p_b = 255;
            // A row whose colour fails to parse is dropped entirely, along with any points already
            // parsed for it.
            if (int.TryParse(oneLineDatas[p_colorIndex], out p_r) == false)
            {
                Debuger.Log("第" + i + "線 - 第" + (p_colorIndex) + "個資料 int 轉型失敗");
                continue;
            }
            if (int.TryParse(oneLineDatas[p_colorIndex + 1], out p_g) == false)
            {
                Debuger.Log("第" + i + "線 - 第" + (p_colorIndex) + "個資料 int 轉型失敗");
                continue;
            }
            if (int.TryParse(oneLineDatas[p_colorIndex + 2], out p_b) == false)
            {
                Debuger.Log("第" + i + "線 - 第" + (p_colorIndex) + "個資料 int 轉型失敗");
                continue;
            }
            __lineData.m_color = new Color((p_r / 255f), (p_g / 255f), (p_b / 255f));
            __normalData.Lines.Add(name, __lineData);
        }
        this.slotMachine.DrawLineData = __normalData;
    }


    /// <summary>
    /// Sets the item-card interface to this object before anything calls ReSet, which uses it;
    /// buttons come before properties because InitProperties calls ReSet and m_ButtonSControl.
    /// </summary>
    public override void init()
    {
        m_ItemCardInterface = this;
        float __loadTime = Time.time;
        ClearUIComponent();

        InitButton();
        InitProperties();

        base.init();
    }

    /// <summary>
    /// Looks up each button and text only while its field is null, but adds the click listeners and
    /// builds a new MachineButtonControl on every call.
    /// </summary>
    private void InitButton()
    {
        if (stateBtnSpin == null)
        {
            stateBtnSpin = this.GetUIComponent<StateGameObject>("StateBtnSpin");
        }

        if (stateBtnAutoPlay == null)
        {
            stateBtnAutoPlay = this.GetUIComponent<StateGameObject>("StateBtnAutoPlay");
        }

        if (betMoneyText == null)
        {
            betMoneyText = this.GetUIComponent<Text>("TextBet");
        }

        if (spinScoreText == null)
        {
            spinScoreText = this.GetUIComponent<Text>("TextScore");
        }

        if (btnStart == null)
        {
            btnStart = this.GetUIComponent<Button>("StateBtnSpin/BtnStart");
        }

        if (btnAllStop == null)
        {
            btnAllStop = this.GetUIComponent<Button>("StateBtnSpin/BtnAllStop");
        }

        if (btnScore == null)
        {
            btnScore = this.GetUIComponent<Button>("StateBtnSpin/BtnScore");
        }

        if (btnBet == null)
        {
            btnBet = this.GetUIComponent<Button>("BtnBet");
        }

        if (btnMaxBet == null)
        {
            btnMaxBet = this.GetUIComponent<Button>("BtnBetMax");
        }

        if (btnAutoPlay == null)
        {
            btnAutoPlay = this.GetUIComponent<Button>("StateBtnAutoPlay/BtnAutoPlay");
        }

        if (btnAutoPlayStop == null)
        {
            btnAutoPlayStop = this.GetUIComponent<Button>("StateBtnAutoPlay/BtnAutoPlayStop");
        }

        if (btnOpenRecord == null)
        {
			btnOpenRecord = this.GetUIComponent<Button>("BtnRecord");
        }

        if (btnIntroduction == null)
        {
			btnIntroduction = this.GetUIComponent<Button>("BtnIntroduction");
        }

        if (BoardBtn == null)
        {
            BoardBtn = this.GetUIComponent<Button>("BoardBtn");
        }

        // Event

        EventListener.Get(btnStart).Add(BtnStartClick, EventTriggerType.PointerClick);
        EventListener.Get(btnAllStop).Add(BtnAllStopClick, EventTriggerType.PointerClick);
        EventListener.Get(btnScore).Add(BtnScoreClick, EventTriggerType.PointerClick);

        EventListener.Get(btnBet).Add(BtnBetClick, EventTriggerType.PointerClick);
        EventListener.Get(btnMaxBet).Add(BtnBetMaxClick, EventTriggerType.PointerClick);

        EventListener.Get(btnAutoPlay).Add(BtnAutoPlayClick, EventTriggerType.PointerClick);
        EventListener.Get(btnAutoPlayStop).Add(BtnAutoPlayStopClick, EventTriggerType.PointerClick);

       
        EventListener.Get(btnOpenRecord).Add(OpenRecord, EventTriggerType.PointerClick);

        EventListener.Get(btnIntroduction).Add(BtnIntroductionClick, EventTriggerType.PointerClick);
        

        // SetInitialization runs only after every button object is assigned.
        m_ButtonSControl = new MachineButtonControl();
        m_ButtonSControl.m_ButtonObj_Start = btnStart.gameObject;
        m_ButtonSControl.m_ButtonObj_AllStop = btnAllStop.gameObject;
        m_ButtonSControl.m_ButtonObj_Score = btnScore.gameObject;
        m_ButtonSControl.m_ButtonObj_Bet = btnBet.gameObject;
        m_ButtonSControl.m_ButtonObj_MaxBet = btnMaxBet.gameObject;
        m_ButtonSControl.m_ButtonObj_AutoPlay = btnAutoPlay.gameObject;
        m_ButtonSControl.m_ButtonObj_AutoPlayStop = btnAutoPlayStop.gameObject;

        m_ButtonSControl.m_ButtonObj_Record = btnOpenRecord.gameObject;
        m_ButtonSControl.m_ButtonObj_Introduction = btnIntroduction.gameObject;

        m_ButtonSControl.m_ButtonObj_BoardBtn = BoardBtn.gameObject;
        m_ButtonSControl.SetInitialization();
    }

    /// <summary>
    /// Resolves the slot machine, its game data, bonus objects and help book, then resets the round
    /// and sets the bet limits. GameData falls back to the component on the UI root object when the
    /// machine has none.
    /// </summary>
    private void InitProperties()
    {
        #region Find Game Components

        if (slotMachine == null)
        {
            slotMachine = this.GetUIComponent<YzwzSlotMachine>("SlotMachineGroup/SlotMachine");
            if (slotMachine.GameData == null)
            {
                slotMachine.GameData = this.UIGameObject.transform.GetComponent<YzwzGameData>();
            }
        }

        if (slotMachine.bonusGameOnPause_obj == null)
        {
            slotMachine.bonusGameOnPause_obj = this.GetUIComponent<GameObject>("BonusGame_OnPause");
        }

        if (slotMachine.bonusGameOnPause_txt == null)
        {
            slotMachine.bonusGameOnPause_txt = this.GetUIComponent<Text>("BonusGame_OnPause/Text");
        }

        if (slotMachine.bonusUI == null)
        {
            slotMachine.bonusUI = this.GetUIComponent<YzwzBonusUI>("BonusUI");
        }

        if (introductionBook == null)
        {
            introductionBook = this.GetUIComponent<BookWindows>("YzwzIntroduction");
        }
        #endregion

        #region Init properties
        // Needs slotMachine, the state buttons and m_ItemCardInterface already set, which init and
        // InitButton ensure.
        ReSet();

        m_ButtonSControl.OnFirstEnterGame();

        // BetMax is the user level clamped to 1..MAX_BET_COUNT: level 0 gives 1, level 7 gives 7,
        // level 35 gives 20.
        slotMachine.GameData.BetMax = (int)User.instance.userData.Level;
        slotMachine.GameData.BetMax = (slotMachine.GameData.BetMax == 0) ? 1 : slotMachine.GameData.BetMax;
        slotMachine.GameData.BetMax = (slotMachine.GameData.BetMax > MAX_BET_COUNT) ? MAX_BET_COUNT : slotMachine.GameData.BetMax;

        // The bet starts at zero, so BtnStartClick ignores Start until a bet is chosen.
        slotMachine.GameData.BetCount = 0;
        SetBetMoney(slotMachine.GameData.BetCount);

        if (sword_img == null)
        {
            sword_img = this.GetUIComponent<Image>("Character/Sword_Group/Sword");
        }

        if (kingArthur_img == null)
        {
            kingArthur_img = this.GetUIComponent<Image>("Character/King_Arthur_Group/King_Arthur");
        }

        if (flash_mat == null || flash_mat.Length == 0)
        {
            flash_mat = new Material[2];
            flash_mat[0] = sword_img.material;
            flash_mat[1] = kingArthur_img.material;
        }
        #endregion

    }

    /// <summary>
    /// Shows the bet as money (3 gives "300") and picks the layout from GameData.BetCount, not
    /// p_bet: any positive bet enables the ready-to-spin layout, zero keeps the first-entry layout.
    /// </summary>
    private void SetBetMoney(int p_bet)
    {
        bet = p_bet;
        if (slotMachine.GameData.BetCount > 0)
        {
            m_ButtonSControl.OnGamePrepareFinish();
        }
        else
        {
            m_ButtonSControl.OnFirstEnterGame();
        }
		
		betMoneyText.text = (p_bet * ONE_BET_MONEY).ToString();
    }

    private void BtnStartClick()
    {
        // A zero bet is ignored here, so Start never spins without a bet.
        if (slotMachine.GameData.BetCount != 0)
        {
            StartSpin();
        }
    }

    private void BtnAllStopClick()
    {
        // The state changes first so the button layout switches before the reels are told to stop.
        ChangeUIState(YZWZ_Game_State.STOP_ALL_SLOT);
        StopAllSpin();
    }

    private void StopAllSpin()
    {
        slotMachine.m_currentState.StopAllSpin();
    }

    private void BtnScoreClick()
    {
        // After the payout count-down, the round resets and the ready-to-spin layout returns.
        Score(() => 
        {
            ReSet();
            m_ButtonSControl.OnGamePrepareFinish();
        });
    }

    public void SetScore(int s)
    {
        spinScoreText.text = s.ToString();
    }

    public void SetFinalScoreText(string spinAllScore)
    {
        spinScoreText.text = spinAllScore;
    }

    /// <summary>
    /// Paying out takes two calls while lines are still drawing: the first only sets
    /// IsDrawLineToEnd, shows the get-score layout and returns. The next call stops the win sounds,
    /// applies attribute updates and counts the score text down to 0. When the count-down ends it
    /// closes the round state, runs onEnd and then records the spin.
    /// </summary>
    public void Score(System.Action onEnd)
    {
        if (slotMachine.GameData.adjustData.IsDrawLineToEnd == false)
        {
            slotMachine.GameData.adjustData.IsDrawLineToEnd = true;
            m_ButtonSControl.OnShowGetScore();
            return;
        }

        AudioManager.instance.EffectSound_Stop(EffectSound.Play_event_Bigwin);
        AudioManager.instance.EffectSound_Stop(EffectSound.Play_UI_Normal_Link);
        AudioManager.instance.EffectSound_Play(EffectSound.Play_event_gotscore, false, 0f, 0.8f);

        ((MainStage)StageManager.instance.getStageByType(StageType.STAGE_MAIN)).UpdatePlayerAttribute(m_dataScoreMoneyUpdate);
        // While a count-down already runs, the start value is 0; otherwise it is the round's
        // score. "F0" shows whole numbers only.
        this.GetUIComponent<FlashScore>("TextScore").StartFlashByUpdate((isScoreing == true ? 0 : slotMachine.m_currentState.GameData.Score),  0, "F0", (o) => 
        {
            slotMachine.m_currentState.End();
            if (onEnd != null)
            {
                onEnd();
                // The spin is merged into history only when a caller passed onEnd.
                Record_OneDataUpdate();
            }

            AudioManager.instance.EffectSound_Play(EffectSound.Play_event_gotscorenow, false, 0f, 0.8f);
            this.isScoreing = false;
            m_dataScoreMoneyUpdate = null;//清空
        });
        // The flag is set after the count-down starts so the first call counts from the full
        // score.
        if (this.isScoreing == false)
        {
            this.isScoreing = true;
        }

    }

    /// <summary>
    /// BetMax is recomputed on each press: with a game card it is the card's maximum; otherwise
    /// level 0 or below gives 1, the advanced bet-key buff gives refineLevelBetCount[5], and any
    /// other level is capped at 20. Each press adds one; passing BetMax wraps the count back to 1.
    /// </summary>
    private void BtnBetClick()
    {
        if (ItemBoxController.Instance.IsUseGameCard == false)
        {
            slotMachine.GameData.BetMax = (int)User.instance.userData.Level <= 0 ? 1 : (int)ItemBoxController.Instance.now_BuffType == (int)BuffCardType.ADVANCED_BET_KEY ? ItemBoxController.Instance.GetItem(BuffCardType.ADVANCED_BET_KEY.ToString()).refineLevelBetCount[5] : ((int)User.instance.userData.Level < 20 ? (int)User.instance.userData.Level : 20);
        }
        else
        {
            slotMachine.GameData.BetMax = ItemBoxController.Instance.getGameCard_MaxBet;
        }

        slotMachine.GameData.BetCount += 1;
        if (slotMachine.GameData.BetCount > slotMachine.GameData.BetMax)
        {
            // The limit message appears only when BetMax is below MAX_BET_COUNT; at the 20 cap the
            // count wraps silently.
            if (slotMachine.GameData.BetMax < MAX_BET_COUNT)
            {
                MessageBoxUI messageBox = UIManager.instance.GetUI<MessageBoxUI>();
                string temp_str = String.Empty;

                if (ItemBoxController.Instance.IsUseGameCard == false)
                {
                    temp_str = StringTable_AMFConfig.instance.GetString(11418);
                }
                else
                {
                    temp_str = StringTable_AMFConfig.instance.GetString(8000154);
                }

                // The limit is shown as money: a BetMax of 5 formats 500 into the message.
                int p_BetMax = slotMachine.GameData.BetMax * ONE_BET_MONEY;
                temp_str = string.Format(temp_str, p_BetMax);

                messageBox.ShowCustomWindow(temp_str, MessageBoxType.BOX_Custom_1btn, StringTable_AMFConfig.instance.GetString(51019), string.Empty);
            }
            slotMachine.GameData.BetCount = 1;
        }

        SetBetMoney(slotMachine.GameData.BetCount);
        AudioManager.instance.EffectSound_Play(EffectSound.Play_UI_BET, false, 0f, 0.8f);
    }

    /// <summary>
    /// With a game card the card path sets the bet and saves the prior one; otherwise BetMax is
    /// recomputed the same way as in BtnBetClick and the bet jumps straight to it.
    /// </summary>
    public void BtnBetMaxClick()
    {
        if (ItemBoxController.Instance.IsUseGameCard == true)
        {
            ((ItemCardInterface)this).Item_BetMaxClick(ItemBoxController.Instance.getGameCard_MaxBet);
            return;
        }

        slotMachine.GameData.BetMax = (int)User.instance.userData.Level <= 0 ? 1 : (int)ItemBoxController.Instance.now_BuffType == (int)BuffCardType.ADVANCED_BET_KEY ? ItemBoxController.Instance.GetItem(BuffCardType.ADVANCED_BET_KEY.ToString()).refineLevelBetCount[5] : ((int)User.instance.userData.Level < 20 ? (int)User.instance.userData.Level : 20);
        slotMachine.GameData.BetCount = slotMachine.GameData.BetMax;
        SetBetMoney(slotMachine.GameData.BetCount);
        AudioManager.instance.EffectSound_Play(EffectSound.Play_UI_BET, false, 0f, 0.8f);
    }

    private void BtnAutoPlayClick()
    {
        // If the A hot key already owns the auto-play panel, pressing again closes it instead of
        // opening another.
        if (HotKeyManager.NowUse == HotKeyManager.UseKey.KeyA)
        {
            UIManager.instance.GetUI<AutoPlayUI>().esc();
        }
        else
        {
            // The panel is told the current bet in money and calls AutoPlayStart back with the
            // player's choices.
            UIManager.instance.ShowUI<AutoPlayUI>().AutoPlaySetting(AutoPlayStart, slotMachine.GameData.BetCount * ONE_BET_MONEY);
        }
        AudioManager.instance.EffectSound_Play(EffectSound.Play_UI_BET, false, 0f, 0.8f);
    }

    /// <summary>
    /// Starts auto-play only from NOT_STARTED. Both button groups switch to index 1 and the
    /// auto-play layout; if coins fall short of the bet, the indices and layout revert and no spin
    /// starts.
    /// </summary>
    public void AutoPlayStart(AutoPlayData p_autoplaydata)
    {
        if (slotMachine.GameData.State != YZWZ_Game_State.NOT_STARTED)
        {
            return;
        }

        // The Newtonsoft serialize/deserialize round trip gives the game its own copy, so later
        // edits to the panel's object do not affect a running auto-play.
        AutoPlayData t_AutoPlayData = JsonConvert.DeserializeObject<AutoPlayData>(JsonConvert.SerializeObject(p_autoplaydata));
        Debuger.Log("Autoplay count : " + p_autoplaydata.playcount);
        slotMachine.GameData.AutoPlayData = t_AutoPlayData;
        slotMachine.GameData.IsAutoPlay = true;

        // ChangeUIState reads this in BONUS_GAME_ONPAUSE to end auto-play at a bonus.
        slotMachine.GameData.IsWaitingBonus = t_AutoPlayData.isBonousOrFreestop;

        autoPlayCount = t_AutoPlayData.playcount;

        stateBtnSpin.gearsGameObject.Index = 1;
        stateBtnAutoPlay.gearsGameObject.Index = 1;
        m_ButtonSControl.OnAutoPlayMode();
        if (CheckPlayerCoinEnough() == true)
        {
            if (slotMachine.GameData.State == YZWZ_Game_State.NOT_STARTED  //可自動遊戲才開啟
               || slotMachine.GameData.State == YZWZ_Game_State.GetSCORE)
            {
                UIManager.instance.GetUI<MessageLineUI>().AutopPlayMessage(true);
                slotMachine.CheckBeforeStartSpin();
            }
        }
        else
        {
            stateBtnSpin.gearsGameObject.Index = 0;
            stateBtnAutoPlay.gearsGameObject.Index = 0;
            m_ButtonSControl.OnGamePrepareFinish();
        }
    }

    /// <summary>
    /// Replaces the auto-play data with an empty object, flags auto-play off and tells the server.
    /// Mid-round, it reruns ChangeUIState with the current state so the layout switches to its
    /// manual form.
    /// </summary>
    private void BtnAutoPlayStopClick()
    {
        slotMachine.GameData.AutoPlayData = new AutoPlayData();
        slotMachine.GameData.IsAutoPlay = false;
        stateBtnAutoPlay.gearsGameObject.Index = 0;

        if (slotMachine.GameData.State != YZWZ_Game_State.NOT_STARTED)
        {
            ChangeUIState(slotMachine.GameData.State);
        }

        AudioManager.instance.EffectSound_Play(EffectSound.Play_UI_BET, false, 0f, 0.8f);
        UIManager.instance.GetUI<MessageLineUI>().AutopPlayMessage(false);

        MessageHandler.instance.send(MessageTypeID.C_SLOT_COMMON_STOP_AUTO_SPIN_OPTION_REQUEST, null, null, false, ModuleIDType.DYNAMIC, TimeoutState.TIMEOUT_NONE);
    }

    /// <summary>
    /// 點擊符石說明按鈕
    /// </summary>
    private void BtnIntroductionClick()
    {
        // The same button opens the book or, if it is already open, leaves the current page
        // through EscPage.
        if (introductionBook.gameObject.activeSelf == false)
            introductionBook.gameObject.SetActive(true);
        else
            introductionBook.EscPage();

        AudioManager.instance.EffectSound_Play(EffectSound.Play_UI_BET, false, 0f, 0.8f);
    }

    private void OpenRecord()
    {
        Record_OpenHistoryPage();
        AudioManager.instance.EffectSound_Play(EffectSound.Play_UI_BET, false, 0f, 0.8f);
    }

    private void StartSpin()
    {
        // The reels start only after the coin check passes; otherwise CheckPlayerCoinEnough has
        // already arranged the no-money prompt.
        if (CheckPlayerCoinEnough() == true)
        {
            slotMachine.CheckBeforeStartSpin();
        }
    }

    /// <summary>
    /// Skipped when IsNeedTestResult is set. Otherwise it compares CurrentGainRateCoins with
    /// BetCount × 100: 250 coins with a bet of 3 needs 300, so it returns false and asks
    /// MainStageUI for the no-money prompt, whose callback ends auto-play and resets the round.
    /// </summary>
    public bool CheckPlayerCoinEnough()
    {
        if(slotMachine.GameData.IsNeedTestResult == false)
        {
            if (User.instance.userData.CurrentGainRateCoins < slotMachine.GameData.BetCount * ONE_BET_MONEY)
            {
                MainStageUI __tempMainStageUI = UIManager.instance.GetUI<MainStageUI>();
                __tempMainStageUI.IfNoMoney_Call_RegisterUI((object temp) =>
                {
                    slotMachine.GameData.IsAutoPlay = false;
                    ReSet();
                    m_ButtonSControl.OnGamePrepareFinish();
                });

                return false;
            }
        }

        return true;
    }

    /// <summary>
    /// Saves the state on the shared game data before changing the layout, so other readers see it
    /// at once.
    /// </summary>
    public void ChangeUIState(YZWZ_Game_State p_state)
    {
        slotMachine.GameData.State = p_state;
        switch (p_state)
        {
            case YZWZ_Game_State.NOT_STARTED:
                ReSet();
                m_ButtonSControl.OnGamePrepareFinish();
                break;

            case YZWZ_Game_State.STARTED:
                stateBtnSpin.gearsGameObject.Index = 1;
                if (slotMachine.GameData.IsAutoPlay == true)
                {
                    m_ButtonSControl.OnAutoPlayMode();
                }
                else
                {
                    m_ButtonSControl.OnGameStart();
                }
                break;

            case YZWZ_Game_State.RECEIVE_RESPONSE:
                if (slotMachine.GameData.IsAutoPlay == true)
                {
                    m_ButtonSControl.OnAutoPlayMode();
                }
                else if (slotMachine.GameData.IsBonus == true)
                {
                    m_ButtonSControl.OnBonusGameMode();
                }
                else
                {
                    m_ButtonSControl.OnGameStart_AllStop();
                }
                break;

            // Stopping all reels uses the auto-play layout even in manual play, which keeps the
            // player from pressing again while reels stop.
            case YZWZ_Game_State.STOP_ALL_SLOT:
                m_ButtonSControl.OnAutoPlayMode();
                break;

            case YZWZ_Game_State.BONUS_GAME_ONPAUSE:
                // Auto-play ends at a bonus pause only when all three flags are set; otherwise
                // this state changes nothing.
                if (   slotMachine.GameData.IsAutoPlay == true
                    && slotMachine.GameData.AutoPlayData.isBonousOrFreestop == true
                    && slotMachine.GameData.IsWaitingBonus == true)
                {
                    slotMachine.GameData.IsAutoPlay = false;
                    stateBtnAutoPlay.gearsGameObject.Index = 0;
                    m_ButtonSControl.OnBonusGameMode();
                }
                break;
                
            case YZWZ_Game_State.GetSCORE:
                if (slotMachine.GameData.IsAutoPlay == true)
                {
                    // Auto-play keeps its own layout while scoring; manual play also switches the
                    // auto-play group back to its start button.
                    stateBtnSpin.gearsGameObject.Index = 2;
                    m_ButtonSControl.OnAutoPlayMode();
                }
                else
                {
                    stateBtnSpin.gearsGameObject.Index = 2;
                    stateBtnAutoPlay.gearsGameObject.Index = 0;
                    m_ButtonSControl.OnGameStart_Score();
                }
                break;

            case YZWZ_Game_State.Get_SCORE_NOT:
                stateBtnSpin.gearsGameObject.Index = 2;
                m_ButtonSControl.OnShowGetScore();
                
                break;

            // The result is shown with all-stop and score disabled directly on the buttons, not
            // through MachineButtonControl.
            case YZWZ_Game_State.SHOW_RESULT:
                stateBtnSpin.gearsGameObject.Index = 2;
                btnAllStop.interactable = false;
                btnScore.interactable = false;
                
                break;

            default:
                break;
        }
    }

    public void SetUnfullCount(string p_type, int p_count)
    {
        // Only "NORMAL" takes the string-table title; any other type shows the literal "FREE
        // GAME".
        this.GetUIComponent<UnityEngine.UI.Text>("UnfullCount_Image/Title").text = (p_type == "NORMAL" ? StringTable_AMFConfig.instance.GetString(1906702) : "FREE GAME");
        this.GetUIComponent<Text>("UnfullCount_Image/UnfullCount").text = p_count.ToString();
    }

    /// <summary>
    /// Returns the round to its start: runs any pending server-close callback once, zeroes the
    /// score, shows the start buttons and restores a bet saved by an item card.
    /// </summary>
    public void ReSet()
    {
        //只要重新轉就會重置
        if (ServerHaveClose != null)
        {
            // The field is cleared before the call so a callback that leads back into ReSet cannot
            // run it twice.
            System.Action onClose = ServerHaveClose;
            ServerHaveClose = null;
            onClose();
        }

        slotMachine.GameData.State = YZWZ_Game_State.NOT_STARTED;
        slotMachine.GameData.Score = 0;
        slotMachine.GameData.TempScore = 0;

        stateBtnSpin.gearsGameObject.Index = 0;
        stateBtnAutoPlay.gearsGameObject.Index = 0;

        this.GetUIComponent<Text>("TextScore").text = (0).ToString();

        m_ItemCardInterface.resetTempBetCount();
}

    /// <summary>
    /// Fuller reset used when the screen hides: the bet returns to zero, the auto-play count is set
    /// to int.MaxValue and both texts show 0. It also resets the game data and stops the slot
    /// machine's coroutines.
    /// </summary>
    private void ResetAll()
    {
        stateBtnSpin.gearsGameObject.Index = 0;
        stateBtnAutoPlay.gearsGameObject.Index = 0;

        m_ButtonSControl.OnFirstEnterGame();

        autoPlayCount = int.MaxValue;

        slotMachine.GameData.BetCount = 0;

        slotMachine.GameData.Score = 0;
        slotMachine.GameData.TempScore = 0;

        spinScoreText.text = (0).ToString();
        betMoneyText.text = (0).ToString();

        slotMachine.GameData.ResetGameData();
        slotMachine.StopAllCoroutines();
    }

    /// <summary>
    /// Hot keys and the game interface are released before ResetAll so no key or main-stage call
    /// reaches this screen while it tears down.
    /// </summary>
    public override void hideUI()
    {
        HotKeyManager.ClearGameHotKey();
        HotKeyManager.Escmanger.Clear();
        MainStageUI.GameInterface = null;
        ResetAll();
        base.hideUI();
    }

    public void BackMainStage()
    {
        hideUI();
    }

    #endregion

    /// <summary>
    /// 遊戲前輸入 對獎 的編號   目前沒有對獎 所以先預設
    /// </summary>
    public static void ShowGame(int machineNumber, int unbonusCount,  int[] answer)
    {
        // showUI reads the seat-verify response, and the machine number from the current seat.
        SlotGameDoSeatVerifyResponse serverData = new SlotGameDoSeatVerifyResponse();
        serverData.setUnfull(unbonusCount);
        serverData.setSymbol(new List<int>(answer));
        User.instance.seatData.CurrentSeatData.setMachineid(machineNumber);
        // serverData arrives as args[0] in showUI; the completion callback does nothing.
        UIManager.instance.AsyShowUI<YzwzUI>((UIBase uiBase) =>
        {
        }, true, serverData);
    }

    public void LastPage()
    {

    }

    //伺服器遊戲好可以關閉
    void IGameController.OnServerWaitClose(System.Action onGameIdle)
    {
        // Keeps the server's callback and stops auto-play. If no round is running it runs the
        // callback now; otherwise ReSet runs it when the round returns to its start.
        ServerHaveClose = onGameIdle;
        slotMachine.GameData.IsAutoPlay = false;
        
        if (isPlaying() == false)
        {
            ServerHaveClose = null;
            onGameIdle();
        }
    }

    //遊戲是不是在玩
    public bool isPlaying()
    {
        //未開始
        if (stateBtnSpin.gearsGameObject.Index == 0 && this.GetUIComponent<Button>("StateBtnSpin/BtnStart").interactable == true)        
        {
            return false;
        }
        //未加注
        if (slotMachine.GameData.BetCount == 0)
        {
            return false;
        }
        // Idle counts as the start button showing and enabled, or no bet placed; anything else is
        // treated as playing.
        return true;
    }

    public override bool HandleEvent(GameEventArgs evt)
    {
        // Reports every event as handled without acting on it.
        return true;
    }

    #region 道具卡

    /// <summary>
    /// Despite the name, this returns the money per bet step (100), not a count.
    /// </summary>
    int ItemCardInterface.m_betCount
    {
        get
        {
            //每次的累加
            return ONE_BET_MONEY;
        }
    }
    GameObject ItemCardInterface.BetText {
        get
        {
            return betMoneyText.gameObject;
        }
    }
    /// <summary>
    /// TempBetCount of -1 means no saved bet. Otherwise the saved bet comes back, with 0 raised to
    /// 1, the marker returns to -1 and both bet buttons are enabled again. A saved 4 gives a bet of
    /// 4 and shows 400.
    /// </summary>
    void ItemCardInterface.resetTempBetCount()
    {
        if (slotMachine.GameData.TempBetCount != -1)
        {
            slotMachine.GameData.BetCount = slotMachine.GameData.TempBetCount == 0 ? 1 : slotMachine.GameData.TempBetCount;
            SetBetMoney(slotMachine.GameData.BetCount);
            slotMachine.GameData.TempBetCount = -1;
            btnBet.interactable = true;
            btnMaxBet.interactable = true;
        }
    }
    /// <summary>
    /// Sets the bet to the card's maximum and disables both bet buttons until resetTempBetCount.
    /// Only the first card use saves the previous bet, so repeated use cannot overwrite it with the
    /// card's own bet.
    /// </summary>
    void ItemCardInterface.Item_BetMaxClick(int CardBetMax)
    {
        if (slotMachine.GameData.TempBetCount == -1)
        {
            //存去情境中的下注初始值，讓道具卡沒使用時可還原
            slotMachine.GameData.TempBetCount = slotMachine.GameData.BetCount;
        }

        slotMachine.GameData.BetMax = CardBetMax;

        slotMachine.GameData.BetCount = slotMachine.GameData.BetMax;

        SetBetMoney(slotMachine.GameData.BetCount);

        btnBet.interactable = false;
        btnMaxBet.interactable = false;

        AudioManager.instance.EffectSound_Play(EffectSound.Play_UI_BET, false, 0f, 0.8f);
    }

    #endregion

    #region Game Record Data

    public void GetOneDataFromSpin(SYZWZSpinResponse spinData)
    {
        // Converts the spin response into a one-entry history record held in
        // mOneRecordHistoryData.
        MagicRecord.SetOneData<SYZWZSpinResponse, SYZWZHistoryDataResponse>(spinData, ref mOneRecordHistoryData);
    }

    /// <summary>
    /// callBack : return Result History to Openrecord, Or ...
    /// </summary>
    /// <param name="openRecordPage"></param>
    /// <param name="callBack"></param>
    public void Record_GetAllHistoryData(bool openRecordPage = false, System.Action callBack = null)
    {
        // No request is sent while the record window is open and active.
        if (UIManager.instance.IsUIExistAndActive<MagicRecord>() == false)
        {
            // First step asks the server for history for this hall type and seat, and hands the
            // response to the next step through onEnd.
            System.Action<object, System.Action<object>> first = (obj, onEnd) =>
            {
                SlotBasicGameMessageRequest request = new SlotBasicGameMessageRequest();
                request.setHalltype(User.instance.GameType);
                request.setSeatid(User.instance.seatData.CurrentSeatData.getSeatId());

                MessageHandler.instance.send(MessageTypeID.C_YZWZ_HISTORY_DATA, MessageTypeID.S_YZWZ_HISTORY_DATA,
                    request, (o) => { onEnd(o); }, null);
            };

            System.Action<object, System.Action<object>> second = (obj, onEnd) =>
            {
                SYZWZHistoryDataResponse result = obj as SYZWZHistoryDataResponse;
                // Only a success code updates the cache, opens the page or runs callBack; a failed
                // response keeps the old cache.
                if (MessageErrorCodeManager.instance.CheckReturnSucess(result.getErrorCode().ToString()) == true)
                {
                    mRecordHistoryData = result;
                    if (openRecordPage == true)
                    {
                        UIManager.instance.GetUI<MagicRecord>().UpdateDataAndShow(mRecordHistoryData);
                    }
                    if (callBack != null)
                    {
                        callBack();
                    }
                }
            };
            Series.InvokeSeries(first, second);
        }
    }
    /// <summary>
    /// Uses the cached history if any; otherwise fetches it and opens the page when the response
    /// arrives.
    /// </summary>
    public void Record_OpenHistoryPage()
    {
        if (mRecordHistoryData != null)
        {
            UIManager.instance.GetUI<MagicRecord>().UpdateDataAndShow(mRecordHistoryData);
        }
        else
        {
            Record_GetAllHistoryData(true);
        }
    }

    public void Record_OneDataUpdate()
    {
        // Both are passed by ref so MagicRecord can fold the latest spin into the cached history
        // in place.
        MagicRecord.Record_OneDataUpdate<SYZWZHistoryDataResponse, YZWZDayHistory>(ref mOneRecordHistoryData, ref mRecordHistoryData);
    }

    #endregion
}
