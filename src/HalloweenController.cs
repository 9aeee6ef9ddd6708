/*
 * Drives a 3x3 slot game screen as a lazily created singleton. It opens the game UI from a seat
 * reply, sends spins through MessageProcess, turns each spin reply into per-cell stop targets and
 * a winning-cell list, and steers the UI through line display, big-win and line-loop phases. A
 * spin runs Spin, then MessageProcess.Spin, then SpinBack, then SpinBackReadyStop, then
 * HalloweenUI.StopRoll, and SpinBack must fill BingoSlotList before SpinBackReadyStop reads it.
 * Bet count and quotas are static, so every instance shares them. Autoplay state lives in
 * m_autoplaycount, m_autoplayreadystop and m_HalloweenAutoPlayData, and it is checked on each Spin
 * and after each scored round.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using BRAROBEX_Utility = MGDH_Utility;
using UnityEngine.UI;
using DG.Tweening;

public class HalloweenController
{
    public bool LineLooping = false;

    /// <summary>
    /// Cached UI, set by AsyncHalloweenUIEnd or lazily by HalloweenUi; most methods here read this
    /// field directly, so they need the UI to have been cached first.
    /// </summary>
    private HalloweenUI m_HalloweenUI = null;
    private HalloweenAnimation m_HalloweenAnim = null;
    private HalloweenSoundModule m_HWSoundModule = null;

    /// <summary>
    /// Spin refuses to start while its Waiting flag is set, and SpinBack and AsyncHalloweenUIEnd
    /// clear that flag.
    /// </summary>
    public HalloweenMessageProcess MessageProcess = new HalloweenMessageProcess();
    private Dictionary<int, string> m_controls = null;
    /// <summary>
    /// Per-cell stop targets: 13 random pieces from ReadData until the first spin reply, then one
    /// piece per matrix cell from SpinBackReadyStop.
    /// </summary>
    private List<GUIRoll_Piece> m_targetID = null;
    /// <summary>
    /// Last spin reply, kept for the big-win, candy, score and JPTV queries made after the reels
    /// stop.
    /// </summary>
    private SSlot3X3HalloweenSpinResponse m_SpinResult = null;
    private SSlot3X3HalloweenSpinResponse m_resSpin = null;
    /// <summary>
    /// Static, so every instance shares the current bet; SetBetQuota writes all three, and
    /// AsyncHalloweenUIEnd zeroes the count only.
    /// </summary>
    private static int m_iBetCount;
    private static int m_iBetQuota;
    private static int m_iBetTotalQuota;
    public float InitRollSpeed = 130;
    public int[] WheelSqeuence = {
        1,4,7,10,
        2,5,8,11,
        3,6,9,12,
        1,4,7,10,
        2,5,8,11,
        3,6,9,12,
        1,4,7,10,
        2,5,8,11,
        3,6,9,12,
        1,4,7,10,
        2,5,8,11,
        3,6,9,12,
        1,4,7,10,
        2,5,8,11,
        3,6,9,12,
        1,4,7,10,
        2,5,8,11,
        3,6,9,12,
        1,4,7,10,
        2,5,8,11,
        3,6,9,12,
        1,4,7,10,
        2,5,8,11,
        3,6,9,12,
        1,4,7,10,
        2,5,8,11,
        3,6,9,12,
        1,4,7,10,
        2,5,8,11,
        3,6,9,12,
        1,4,7,10,
        2,5,8,11,
        3,6,9,12,
        1,2,4,5,7,8,9,10,11,12,
        1,4,7,8,10,11,
        1,4,7,8,10,11,
        1,4,7,10,
        1,4,7,10,
        1,4,7,10,
        1,4,7,10,
        4,7,10,
        7,10,
        13
    };

    public int[] JPBetLimit = { 500, 700, 1000, 1500 };
    /// <summary>
    /// Thresholds for score divided by BetTotalQuota, lowest first; BigWinIs uses only the first,
    /// while BigWinGetType checks them from the last down.
    /// </summary>
    public int[] BigWinRatio = { 50, 80, 120, 150 };
    public int IntroCurrentPage =1;
    public float DelayTimeAfterClickScore = 0.1f;
    public float ShowAllLineTime = 1;
    private const float m_fEnterGameTime = 1;

    /// <summary>
    /// Indexes 0–8 of every cell on any winning line, rebuilt by SpinBack for each reply.
    /// </summary>
    private List<int> m_BingoSlotList = new List<int>();

    /// <summary>
    /// 這局是否有中獎
    /// </summary>
    private int m_iRewardScore = 0;
    /// <summary>
    /// Remaining autoplay rounds; Spin leaves negative values and Int32.MaxValue undecremented.
    /// </summary>
    private int m_autoplaycount = 0;
    /// <summary>
    /// Set when Spin meets a count of 0 during autoplay; that same Spin call then stops autoplay
    /// instead of spinning.
    /// </summary>
    private bool m_autoplayreadystop = false;

    /// <summary>
    /// Replaced with defaults on each OpenUI and filled field by field in SaveAutoPlayData.
    /// </summary>
    private HWAutoPlayData m_HalloweenAutoPlayData = new HWAutoPlayData();
    /// <summary>
    /// Passed to SetAllDoubleLightFirst when the UI finishes opening, so DoubleEnableList must be
    /// set before that callback runs.
    /// </summary>
    private List<Slot3X3HalloweenLightStat> m_DoubleLightEnable = null;
    private List<Slot3X3HalloweenLightStat> m_DoubleLightChange = null;
    private string UseItemId = string.Empty;
    private MessageBoxUI messageBox = null;
    /// <summary>
    /// Seat reply from OpenUI, read in AsyncHalloweenUIEnd for jackpots, wheels and the unopened
    /// count.
    /// </summary>
    private SSlot3X3HalloweenSeatVerifyResponse m_res;

    private int m_iMachineID = 0;

    public HalloweenController() {
    }

    private static HalloweenController m_instance = null;
    /// <summary>
    /// Creates and initialises the controller on first access; the setter can swap or clear it, and
    /// after clearing, the next read builds and initialises a fresh one.
    /// </summary>
    public static HalloweenController Instance {
        get {
            if (m_instance == null) {
                m_instance = new HalloweenController();
                m_instance.init();
            }
            return m_instance;
        }
        set {
            m_instance = value;
        }
    }

    /// <summary>
    /// Fetches the UI from UIManager the first time it is read and caches it in m_HalloweenUI.
    /// </summary>
    public HalloweenUI HalloweenUi {
        get {
            if (m_HalloweenUI == null) {
                m_HalloweenUI = UIManager.instance.GetUI<HalloweenUI>(true);
            }
            return m_HalloweenUI;
        }
        set {
            m_HalloweenUI = value;
        }
    }

    /// <summary>
    /// Fetched once through HalloweenUi, so reading it may also fetch and cache the UI.
    /// </summary>
    public HalloweenSoundModule HWSoundModule {
        get {
            if (m_HWSoundModule == null) {
                m_HWSoundModule = HalloweenUi.HWSoundModule;
            }
            return m_HWSoundModule;
        }
    }

    public List<GUIRoll_Piece> TargetID {
        get {
            return m_targetID;
        }
    }

    public SSlot3X3HalloweenSpinResponse SpinResult {
        get {
            return m_SpinResult;
        }
    }

    public List<int> BingoSlotList {
        get {
            return m_BingoSlotList;
        }
    }

    /// <summary>
    /// Reads m_HalloweenUI without the lazy fetch, so the UI must already be cached.
    /// </summary>
    public UnityEngine.UI.Text Score {
        get {
            return m_HalloweenUI.Score;
        }
    }

    public int BetCount {
        get {
            return m_iBetCount;
        }
    }

    public int BetTotalQuota {
        get {
            return m_iBetTotalQuota;
        }
    }

    /// <summary>
    /// 後處理，獎勵金額
    /// </summary>
    public int RewardScore {
        get {
            return m_iRewardScore;
        }
        set {
            m_iRewardScore = value;
        }
    }

    public HWAutoPlayData AutoPlayData {
        get {
            return m_HalloweenAutoPlayData;
        }
    }

    public float EnterGameTime {
        get {
            return m_fEnterGameTime;
        }
    }

    //讀東西
    public void init() {
        // Builds the animation helper, fills the symbol map and placeholder targets, and caches
        // the message box; the Instance getter runs this once on creation.
        m_HalloweenAnim = new HalloweenAnimation();
        ReadData();
        this.messageBox = UIManager.instance.GetUI<MessageBoxUI>(true);
    }

    /// <summary>
    /// Stores the seat reply and machine id and resets autoplay data before the asynchronous show,
    /// because AsyncHalloweenUIEnd reads them once the UI exists.
    /// </summary>
    public void OpenUI(SSlot3X3HalloweenSeatVerifyResponse res, int iMachineID) {
        if (UIManager.instance.IsUIExist<MainStageUI>()) {
            var mainstageUI = UIManager.instance.GetUI<MainStageUI>(true);
            mainstageUI.GameInfoEnter(null, EnterGameTime);
        }
        m_iMachineID = iMachineID;
        m_res = res;
        m_HalloweenAutoPlayData = new HWAutoPlayData();
        UseItemId = res.getUseItemId();
        UIManager.instance.AsyShowUI<HalloweenUI>(AsyncHalloweenUIEnd);
    }

    /// <summary>
    /// Resets the screen to a fresh game: texts at 0, lines hidden, lights and jackpots from stored
    /// data, the START button, bet count 0 and reels from the seat reply. Clearing
    /// MessageProcess.Waiting is the last step.
    /// </summary>
    private void AsyncHalloweenUIEnd(UIBase ubase) {
        m_HalloweenUI = UIManager.instance.GetUI<HalloweenUI>(true);
        m_HalloweenUI.SetMachineID(m_iMachineID);
        m_HalloweenUI.SetAutoPlayText(0);
        m_HalloweenUI.SetScoreText(0);
        m_HalloweenUI.SetBetQuotaText(0);
        m_HalloweenUI.CloseAllLine();
        m_HalloweenUI.CloseAllLineScore();
        m_HalloweenUI.SetAllDoubleLightFirst(m_DoubleLightEnable);
        m_HalloweenUI.SetAllJP(m_res.getJackpots());
        // Set on the field rather than through AutoplayCount, so the autoplay text set to 0 above
        // is not touched again.
        m_autoplaycount = 0;
        if (m_HalloweenUI.ButtonSControl != null) {
            m_HalloweenUI.ButtonSControl.OnFirstEnterGame();
        }
        m_HalloweenUI.SwitchSpinBtnState(HalloweenSpinBtn.START);
        m_iBetCount = 0;
        m_HalloweenUI.InitSlot(m_res.getWheels());
        m_HalloweenUI.UpdateJpVampire();
        m_HalloweenUI.UpdateJpWitch();
        m_HalloweenUI.UpdateJpZombie();
        m_HalloweenUI.UpdateJpScarecrow();
        m_HalloweenUI.SetUnopenAll(m_res.getUnOverAllCount());
        MainStageUI.GameInterface = ubase as HalloweenUI;
        ItemBoxController.Instance.SetNowBuffType(UseItemId);
        MessageProcess.Waiting = false;
    }

    /// <summary>
    /// Clears the score and line display and shows the START button.
    /// </summary>
    public void AutoPlayStartUISet() {
        m_HalloweenUI.SetScoreText(0);
        m_HalloweenUI.CloseAllLine();
        m_HalloweenUI.CloseAllLineScore();
        m_HalloweenUI.SwitchSpinBtnState(HalloweenSpinBtn.START);
    }

    /// <summary>
    /// Runs ReadData on demand if the map has not been built yet.
    /// </summary>
    public Dictionary<int, string> ControlPara {
        get {
            if (m_controls == null)
                ReadData();
            return m_controls;
        }
    }

    /// <summary>
    /// Maps symbol indexes 0–12 to piece names and fills m_targetID with 13 random pieces, which
    /// stand as targets until SpinBackReadyStop replaces them.
    /// </summary>
    private void ReadData() {
        m_controls = new Dictionary<int, string>();
        m_controls.Add(0, "01_Frog");
        m_controls.Add(1, "02_Pot");
        m_controls.Add(2, "03_Zombie");
        m_controls.Add(3, "04_Pumpkin");
        m_controls.Add(4, "05_Ghost");
        m_controls.Add(5, "06_Scarecrow");
        m_controls.Add(6, "07_Bone");
        m_controls.Add(7, "08_Catblue");
        m_controls.Add(8, "09_WitchSmall");
        m_controls.Add(9, "10_Redpotion");
        m_controls.Add(10, "11_Batred");
        m_controls.Add(11, "12_VampireSmall");
        m_controls.Add(12, "13_Candy");

        int[] showID = { 0, 1, 2, 3, 4, 5, 6, 7, 8, 9, 10, 11, 12 };

        m_targetID = new List<GUIRoll_Piece>();
        for (int i = 0; i < 13; i++) {
            GUIRoll_Piece targetData;
            targetData = new GUIRoll_Piece();
            targetData.id = showID[UnityEngine.Random.Range(0, 12)];
            targetData.target = (UnityEngine.Random.Range(0, 1) == 0 ? true : false);
            m_targetID.Add(targetData);
        }
    }

    private void SeatListCallback(object obj) {
    }

    /// <summary>
    /// Entry point for the spin button; it is ignored while a reply is pending.
    /// </summary>
    public void Spin(GameObject go) {

        if (MessageProcess.Waiting) {
            Debuger.Log("Spin: MessageProcess is waiting!");
            return;
        }

        // A press while the reels are turning stops them instead of starting a new spin.
        if (m_HalloweenUI.IsRolling) {
            m_HalloweenUI.StopAll();
        } else {
            if (IsAutoplay) {

                // Int32.MaxValue is never decremented, so it keeps autoplay running without a
                // limit. Example: a count of 3 becomes 2 and a spin is sent; a count of 0 here
                // sets the ready-stop flag, and autoplay is stopped below without spinning.
                if (AutoplayCount >= 0 && AutoplayCount != Int32.MaxValue) {
                    if (AutoplayCount == 0) {
                        m_autoplayreadystop = true;
                    }
                    AutoplayCount--;
                }
                // Coin limits are checked before the ready-stop flag, and either one ends autoplay
                // and skips this spin.
                if (!string.IsNullOrEmpty(CheckAutoPlayCoin())) {
                    AutoPlay_Stop("CheckAutoPlayCoin stop");
                    return;
                }
                if (m_autoplayreadystop) {
                    AutoPlay_Stop("AutoPlay最後一局");
                    return;
                }
            }

            // 先轉
            HWAutoPlayData autoData = m_HalloweenAutoPlayData.isOfflineAutoPlay ? m_HalloweenAutoPlayData : null;
            // Reels start turning before the request is sent; the autoplay settings go with the
            // spin only when offline autoplay is on.
            m_HalloweenUI.StartRoll();
            MessageProcess.Spin(m_iBetCount, this.SpinBack, autoData);
        }
    }

    private void SpinBack(object obj) {
        MessageProcess.Waiting = false;
        //此用戶點擊Slot指令完成
        m_HalloweenUI.ButtonControlFunc(MachineButtonControl.GamePlayStatus.onStartGame_CanStop);
        var res = obj as SSlot3X3HalloweenSpinResponse;
        // Stored for BigWinIs, CandyIsExist, PlayJPTV and LineLoop. The winning-cell list is built
        // next, before any target is set, because SpinBackReadyStop marks targets from it.
        m_SpinResult = res;

        //算線型
        m_BingoSlotList = GetSlotEnableID(res.getBingos());
        MagicRecord.SetOneData(res, ref UIManager.instance.GetUI<HalloweenUI>(true).mOneRecordData);
        if (res != null) {
            // Everything below runs only when the error code is accepted. The text built here goes
            // only to DebugLog: total score, each bingo line, the jackpot, light states, the nine
            // matrix values in three rows and the overall win.
            if (MessageErrorCodeManager.instance.CheckReturnSucess(res.getErrorCode().ToString(), MessageBoxPos.Msg)) {
                string spinBackRes = string.Empty;
                spinBackRes += $"當次總得分:{res.getScore().ToString()}\n";
                spinBackRes += "中獎線條:\n";
                foreach (var item in res.getBingos()) {
                    spinBackRes += $"獎金-{item.score}, 哪條線-{item.line}, 中獎編號-{item.bingotype}\n";
                }
                if (res.getJackpot() != null) {
                    spinBackRes += "彩金資料:\n";
                    spinBackRes += $"中獎圖標-{res.getJackpot().bingotype}, icon 圖標-{res.getJackpot().icontype}, icon 圖標個數-{res.getJackpot().count}, 所得獎金-{res.getJackpot().score}\n";
                }
                spinBackRes += "燈號狀態:\n";
                foreach (var item in res.getLightstats()) {
                    spinBackRes += $"燈號代碼-{item.lightType}";
                    spinBackRes += $", 開關燈狀態-{item.stat}\n";
                }
                spinBackRes += "矩陣狀態:\n";
                spinBackRes += $"{res.getMatrices()[0]} {res.getMatrices()[1]} {res.getMatrices()[2]}\n";
                spinBackRes += $"{res.getMatrices()[3]} {res.getMatrices()[4]} {res.getMatrices()[5]}\n";
                spinBackRes += $"{res.getMatrices()[6]} {res.getMatrices()[7]} {res.getMatrices()[8]}\n";
                if (res.getOverall() != null) {
                    spinBackRes += "全盤中獎資料:\n";
                    spinBackRes += $"中獎圖標-{res.getOverall().bingotype}, icon 圖標-{res.getOverall().icontype}, 所得獎金-{res.getOverall().score}";
                }
                DebugLog.Instance.AddHalloween(spinBackRes);
                // Targets are set here before the all-stop timer below can stop the reels.
                SpinBackReadyStop(res);
                // With autoplay all-stop on, the reels are stopped for the player 0.6 seconds
                // later, unless the UI has been hidden by then.
                if (AutoPlay_AllStop()) {
                    TimerManager.instance.addEvent(0.6f, delegate (object a) {
                        if (m_HalloweenUI.IsHide()) {
                            return;
                        }
                        m_HalloweenUI.StopAll();
                    });
                }
            }
        }
    }

    public void Record(GameObject go) {
        MessageProcess.RecordRequest(this.RecordBack);
    }

    /// <summary>
    /// Reverses the history order and hands it to the UI only when the error code is accepted.
    /// </summary>
    private void RecordBack(object obj) {
        SSlot3X3HalloweenHistoryRecordResponse res = obj as SSlot3X3HalloweenHistoryRecordResponse;
        if (MessageErrorCodeManager.instance.CheckReturnSucess(res.getErrorCode().ToString(), MessageBoxPos.Msg)) {
            res.setHistoryReverse();
            UIManager.instance.GetUI<HalloweenUI>(true).mRecordAllData = res;
        }
    }

    public void Introduction(GameObject go) {
        UIManager.instance.ShowUI<HalloweenIntroduction>();
    }

    /// <summary>
    /// Rebuilds one target per matrix cell and marks cells found in m_BingoSlotList. Example: a
    /// bingo on line "2" gives [3,4,5], so pieces 3 to 5 get target true. StopRoll runs only after
    /// these targets are in place.
    /// </summary>
    private void SpinBackReadyStop(object obj) {
        SSlot3X3HalloweenSpinResponse res = obj as SSlot3X3HalloweenSpinResponse;
        m_targetID.Clear();
        for (int i = 0; i < res.getMatrices().Count; i++) {
            GUIRoll_Piece targetData;
            targetData = new GUIRoll_Piece();
            targetData.id = res.getMatrices()[i];
            targetData.target = m_BingoSlotList.Contains(i);
            m_targetID.Add(targetData);
        }
        m_HalloweenUI.StopRoll();
    }

    /// <summary>
    /// 中獎格子編號
    /// </summary>
    public List<int> GetLineSlotIndex(string sLine) {
        // Text that does not parse leaves iLine at 0, which maps to an empty list.
        int iLine = 0;

        Int32.TryParse(sLine, out iLine);

        return GetLineSlotIndex(iLine);
    }

    /// <summary>
    /// Maps a line number to its three cell indexes on the 3x3 grid, counted row by row from the
    /// top left: 1 is the bottom row 6,7,8; 2 the middle row 3,4,5; 3 the top row 0,1,2; 4 to 6 the
    /// columns 0,3,6 / 1,4,7 / 2,5,8; 7 the diagonal 2,4,6; 8 the diagonal 0,4,8. Any other number
    /// gives an empty list.
    /// </summary>
    public List<int> GetLineSlotIndex(int iLine) {
        List<int> iList = new List<int>();
        if (!iList.Contains(0))
            if (iLine == 3 || iLine == 4 || iLine == 8)
                iList.Add(0);
        if (!iList.Contains(1))
            if (iLine == 3 || iLine == 5)
                iList.Add(1);
        if (!iList.Contains(2))
            if (iLine == 3 || iLine == 6 || iLine == 7)
                iList.Add(2);
        if (!iList.Contains(3))
            if (iLine == 2 || iLine == 4)
                iList.Add(3);
        if (!iList.Contains(4))
            if (iLine == 2 || iLine == 5 || iLine == 7 || iLine == 8)
                iList.Add(4);
        if (!iList.Contains(5))
            if (iLine == 2 || iLine == 6)
                iList.Add(5);
        if (!iList.Contains(6))
            if (iLine == 1 || iLine == 4 || iLine == 7)
                iList.Add(6);
        if (!iList.Contains(7))
            if (iLine == 1 || iLine == 5)
                iList.Add(7);
        if (!iList.Contains(8))
            if (iLine == 1 || iLine == 6 || iLine == 8)
                iList.Add(8);
        return iList;
    }

    /// <summary>
    /// Same mapping as GetLineSlotIndex, but over string line ids and merged across all winning
    /// lines without duplicates. Example: lines "3" and "8" give [0,1,2,4,8]. No bingos give an
    /// empty list.
    /// </summary>
    private List<int> GetSlotEnableID(List<Slot3X3HalloweenBingoLineData> bingoData) {
        List<int> iList = new List<int>();
          
        // 格式: 
        /*  01 02 03 
            04 05 06 
            07 08 09 */
        foreach (var item in bingoData) {
            string sLine = item.line;
            if (!iList.Contains(0))
                if (sLine == "3" || sLine == "4" || sLine == "8") iList.Add(0);
            if (!iList.Contains(1))
                if (sLine == "3" || sLine == "5") iList.Add(1);
            if (!iList.Contains(2))
                if (sLine == "3" || sLine == "6" || sLine == "7") iList.Add(2);
            if (!iList.Contains(3))
                if (sLine == "2" || sLine == "4") iList.Add(3);
            if (!iList.Contains(4))
                if (sLine == "2" || sLine == "5" || sLine == "7" || sLine == "8") iList.Add(4);
            if (!iList.Contains(5))
                if (sLine == "2" || sLine == "6") iList.Add(5);
            if (!iList.Contains(6))
                if (sLine == "1" || sLine == "4" || sLine == "7") iList.Add(6);
            if (!iList.Contains(7))
                if (sLine == "1" || sLine == "5") iList.Add(7);
            if (!iList.Contains(8))
                if (sLine == "1" || sLine == "6" || sLine == "8") iList.Add(8);
        }
        return iList;
    }

    public void LeaveStage(bool bKeep, string sSeatID) {
        CSlot3X3HalloweenLeaveSeatRequest request = new CSlot3X3HalloweenLeaveSeatRequest();
        request.setSeatid(sSeatID);
    }

    /// <summary>
    /// Example with eachbetmoney 10 and a count of 3: the quota is 30 and is shown on the UI, and
    /// the total quota is 240 (times 8), which is the divisor for the big-win checks.
    /// </summary>
    public void SetBetQuota(int iBetCount) {
        m_iBetCount = iBetCount;
        m_iBetQuota = m_iBetCount * Halloween_AMFConfig.instance.Normal.eachbetmoney;
        m_iBetTotalQuota = m_iBetQuota * 8;
        m_HalloweenUI.SetBetQuotaText(m_iBetQuota);
    }

    public void SetJPAll(List<string> lJP) {
        // A null list leaves the displayed values unchanged.
        if (lJP == null) return;
        m_HalloweenUI.SetAllJP(lJP);
    }

    /// <summary>
    /// 設定所有轉輪狀態
    /// </summary>
	public void EnableAllSlot(bool bEnable) {
        // Covers the nine grid cells 0–8.
        for (int i = 0; i < 9; i++) {
            m_HalloweenUI.SetSlotState(i, bEnable, false);
        }
    }

    public void EnableLineObject(bool bEnable) {
        m_HalloweenUI.EnableLineObject(bEnable);
    }

    public void PlayJPTV() {
        m_HalloweenUI.PlayJPTV(this.SpinResult.getJackpot());
    }

    public void StopJPTV() {
        m_HalloweenUI.StopJPTV();
    }

    public void EnableJPTV(bool enable) {
        m_HalloweenUI.EnableJPTV(enable);
    }

    /// <summary>
    /// After the overall animation ends, a big win hides the lines and starts the big-win display;
    /// otherwise the button switches to scoring and the line loop starts.
    /// </summary>
    public void OverallToNext() {
        m_HalloweenUI.OverallAnimStop();
        if (BigWinIs()) {
            m_HalloweenUI.CloseAllLine();
            this.BigWinStart();
        } else {
            SetToScoreState();
            this.StartLineLoop();
        }
    }

    public void StartLineLoop() {
        m_HalloweenUI.StartLineLoop();
    }

    /// <summary>
    /// Needs a stored spin reply. A zero total quota returns false before dividing. Example: a
    /// total of 240 and a score of 12000 give 50, which meets BigWinRatio[0] of 50.
    /// </summary>
    public bool BigWinIs() {
        if (m_iBetTotalQuota == 0)
            return false;
        if ((this.SpinResult.getScore() / m_iBetTotalQuota) >= this.BigWinRatio[0])
            return true;
        return false;
    }

    /// <summary>
    /// Example with a total quota of 240 and a score of 30000: 30000 / 240 = 125, which is under
    /// 150 but at least 120, so the result is MEGA_WIN. A zero quota gives 0, which is NONE with
    /// the default ratios.
    /// </summary>
    public BigWinType BigWinGetType(float iScore) {
        int iBigWinCal = m_iBetTotalQuota == 0 ? 0 : (int)iScore / m_iBetTotalQuota;
        if (iBigWinCal >= BigWinRatio[3])   return BigWinType.EPIC_WIN;
        if (iBigWinCal >= BigWinRatio[2])   return BigWinType.MEGA_WIN;
        if (iBigWinCal >= BigWinRatio[1])   return BigWinType.SUPER_WIN;
        if (iBigWinCal >= BigWinRatio[0])   return BigWinType.BIG_WIN;
            
        return BigWinType.NONE;
    }

    public float BigWinSwitch() {
        return m_HalloweenUI.BigWinSwitch();
    }

    public void BigWinPlayByType(BigWinType type) {
        m_HalloweenUI.BigWinPlay(type);
    }

    public void BigWinEndAnimPlay() {
        m_HalloweenUI.BigWinEndPlay();
    }

    public void BigWinStart() {
        m_HalloweenUI.BigWinStart();
    }

    /// <summary>
    /// Resets the board for the line loop: slots enabled, JPTV hidden, lines and slot animations
    /// cleared, then the autoplay score limit is checked against this spin's score before it is
    /// shown.
    /// </summary>
    public void LineLoop() {
        EnableAllSlot(true);
        EnableJPTV(false);
        this.CloseAllLineAndLineScoreAndStopSlotAnim();
        SetToScoreState();
        AutoPlay_CheckScore(this.SpinResult.getScore());
        m_HalloweenUI.SetScoreText(this.SpinResult.getScore());
        m_HalloweenUI.BigWinClose();
        m_HalloweenUI.StartLineLoop();
    }

    private void SetAllLight(List<Slot3X3HalloweenLightStat> lLightState) {
        // Applies each light's stat by its lightType.
        foreach (var item in lLightState) {
            m_HalloweenUI.SetDoubleLightState(item.lightType, item.stat);
        }
    }

    /// <summary>
    /// 關閉所有線與線分數，停止轉輪動畫
    /// </summary>
    public void CloseAllLineAndLineScoreAndStopSlotAnim() {
        m_HalloweenUI.CloseAllLineScore();
        m_HalloweenUI.CloseAllLine();
        m_HalloweenUI.StopAllSlotAnim();
    }
    /// <summary>
    /// 計算所有中獎分數和
    /// </summary>
    public int GetAllLineScore()
    {
        // Sums only the bingo line scores; no stored reply or a score of -1 gives 0. Example:
        // lines worth 20 and 30 give 50.
        int iScore = 0;
        if (m_SpinResult != null && m_SpinResult.getScore() != -1) {
            foreach (var item in m_SpinResult.getBingos()) {
                iScore += item.score;
            }
        }
        return iScore;
    }
    /// <summary>
    /// 轉輪功能決定完成，切換轉輪按鈕成計分按鈕
    /// </summary>
    public void SetToScoreState() {
        m_HalloweenUI.ButtonControlFunc(MachineButtonControl.GamePlayStatus.onStartGame_CanScore);
        m_HalloweenUI.SwitchSpinBtnState(HalloweenSpinBtn.SCORE);
    }

    public void ShowOneLine(string sLine, int iScore, bool bHasDouble, int iDoubleIcon) {
        // Line text that does not parse becomes 0; the icon's light twinkles only when the line
        // carries a double.
        int iLine = 0;
        Int32.TryParse(sLine, out iLine);
        m_HalloweenUI.SetLineState(iLine, true);
        m_HalloweenUI.SetLineSocre(iLine, iScore, true, bHasDouble);
        if (bHasDouble)
            m_HalloweenUI.DoubleLightTwinkle(iDoubleIcon);
    }

    public void PlaySlotAnim(List<int> iList, VoidDelegate onFinish = null) {
        m_HalloweenUI.PlaySlotAnim(iList, onFinish);
    }

    public bool JPTVisEnable {
        get {
            return m_HalloweenUI.JPTVisEnable;
        }
    }

    public void JPTVEndPlay() {
        m_HalloweenUI.JPTVEndPlay();
    }

    public Image JPTV {
        get {
            return m_HalloweenUI.JPTV;
        }
    }

    public bool CandyIsExist() {
        // Looks for the value 13 anywhere in the stored matrix.
        List<int> iList = SpinResult.getMatrices();
        for (int i = 0; i < iList.Count; i++)
            if (iList[i] == 13)
                return true;
        return false;
    }

    public List<int> CandyIndexList() {
        // Returns the cell indexes holding 13; for example, a matrix with 13 at cells 1 and 7
        // gives [1,7].
        List<int> aList = new List<int>();
        for (int i = 0; i < SpinResult.getMatrices().Count; i++) {
            if (SpinResult.getMatrices()[i] == 13)
                aList.Add(i);
        }
        return aList;
    }

    public List<Slot3X3HalloweenLightStat> DoubleEnableList {
        get {
            return m_DoubleLightEnable;
        }

        set {
            m_DoubleLightEnable = value;
        }
    }

    public List<Slot3X3HalloweenLightStat> DoubleChangeist {
        get {
            return m_DoubleLightChange;
        }

        set {
            m_DoubleLightChange = value;
        }
    }

    public void UpdateJP() {
        // Does nothing unless the UI is cached and still exists in UIManager.
        if (m_HalloweenUI != null && UIManager.instance.IsUIExist<HalloweenUI>()) {
            m_HalloweenUI.UpdateJpVampire();
            m_HalloweenUI.UpdateJpWitch();
            m_HalloweenUI.UpdateJpScarecrow();
            m_HalloweenUI.UpdateJpZombie();
        }
    }

    //AutoPlay設定

    public bool IsAutoplay {
        // Reading this also refreshes the autoplay button state, so it needs the UI to be cached.
        // Autoplay counts as on while rounds remain or a stop is pending.
        get {
            bool flag = m_autoplaycount > 0 || m_autoplayreadystop;
            m_HalloweenUI.EnableBtnAutoState(flag);
            return flag;
        }
    }

    public HalloweenUI.HWAutoPlayState AutoPlayState {
        get {
            return m_HalloweenUI.NowAutoState;
        }
        set {
            m_HalloweenUI.NowAutoState = value;
        }
    }

    public int AutoplayCount {
        get {
            return m_autoplaycount;
        }
        set {
            // Also updates the autoplay text, but only when the UI is cached.
            m_autoplaycount = value;
            if (!(m_HalloweenUI is null)) {
                m_HalloweenUI.SetAutoPlayText(value);
            }
        }
    }

    public void AutoPlayClick(GameObject go) {
        // When autoplay is off, opens the settings dialog with SaveAutoPlayData as its callback;
        // when it is on, the same button stops it.
        if (!IsAutoplay) {
            UIManager.instance.ShowUI<AutoPlayUI>().AutoPlaySetting(this.SaveAutoPlayData, this.BetCount * 80);
        } else {
            this.AutoPlay_Stop("player choice stop autoplay");
        }
    }

    public void SaveAutoPlayData(AutoPlayData value) {
        // The current bet count overrides whatever bet the dialog returned.
        value.betcount = Instance.BetCount;
        m_HalloweenAutoPlayData.betcount = value.betcount;
        m_HalloweenAutoPlayData.isAutoAllStop = value.isAutoAllStop;
        m_HalloweenAutoPlayData.isBonousOrFreestop = value.isBonousOrFreestop;
        m_HalloweenAutoPlayData.isCoinLess = value.isCoinLess;
        m_HalloweenAutoPlayData.isCoinOver = value.isCoinOver;
        m_HalloweenAutoPlayData.isJPWinStop = value.isJPWinStop;
        m_HalloweenAutoPlayData.isOfflineAutoPlay = value.isOfflineAutoPlay;
        m_HalloweenAutoPlayData.isScoreover = value.isScoreover;
        m_HalloweenAutoPlayData.isStopRemind = value.isStopRemind;
        m_HalloweenAutoPlayData.playcount = value.playcount;
        m_HalloweenAutoPlayData.valueCoinLess = value.valueCoinLess;
        m_HalloweenAutoPlayData.valueCoinOver = value.valueCoinOver;
        m_HalloweenAutoPlayData.valueScoreover = value.valueScoreover;

        // A failed advance check takes priority over the count and bet check; either way the
        // message only reaches the log, and the settings are still saved and applied.
        string message = this.CheckAdvanceAutoPlay();
        if (!message.Equals(string.Empty)) {
            message = $"{StringTable_AMFConfig.instance.GetString(42110)}{message}";
        } else if (m_HalloweenAutoPlayData.playcount <= 0 || m_HalloweenAutoPlayData.betcount <= 0) {
            message = $"{StringTable_AMFConfig.instance.GetString(42110)}{StringTable_AMFConfig.instance.GetString(42101)}";
        }

        Debuger.Log($"Autoplay Set Message! {message}--{BRAROBEX_Utility.SerializeObject(value)}");

        // Persists the merged settings as JSON under the HalloweenAutoPlay PlayerPrefs key.
        string savedAutoplayValues = Newtonsoft.Json.JsonConvert.SerializeObject(m_HalloweenAutoPlayData);
        PlayerPrefs.SetString("HalloweenAutoPlay", savedAutoplayValues);
        AutoplayCount = value.playcount;
        SetBetQuota(value.betcount);
        m_HalloweenUI.SetAutoplayBtnStart();
        UIManager.instance.ShowUI<MessageLineUI>().AutopPlayMessage(true);
    }

    /// <summary>
    /// Reports all-stop only while rounds remain.
    /// </summary>
    public bool AutoPlay_AllStop() {
        if (AutoplayCount > 0) {
            return m_HalloweenAutoPlayData.isAutoAllStop;
        }
        return false;
    }

    /// <summary>
    /// Example: isCoinLess with valueCoinLess 100 and 80 coins returns a non-empty text, which
    /// makes Spin stop autoplay.
    /// </summary>
    private string CheckAutoPlayCoin() {
        if (m_HalloweenAutoPlayData.isCoinOver && User.instance.userData.CurrentGainRateCoins > (decimal)m_HalloweenAutoPlayData.valueCoinOver) {
            return "點數超過";
        }
        if (m_HalloweenAutoPlayData.isCoinLess && User.instance.userData.CurrentGainRateCoins < (decimal)m_HalloweenAutoPlayData.valueCoinLess) {
            return "點數不足";
        }
        return string.Empty;
    }

    private bool AutoPlay_Check() {
        if (AutoplayCount <= 0) {
            return false;
        }
        return true;
    }

    /// <summary>
    /// Clears both the count and the pending stop, so IsAutoplay then reads false.
    /// </summary>
    public void AutoPlay_Stop(string msg) {
        Debuger.Log(msg);
        AutoplayCount = 0;
        m_autoplayreadystop = false;
        if (!(m_HalloweenUI is null)) {
            m_HalloweenUI.SetAutoplayBtnStop();
        }
        // The AutoPlay_Reset text skips the message-line notice.
        if (msg != "AutoPlay_Reset") {
            UIManager.instance.GetUI<MessageLineUI>(true).AutopPlayMessage(false);
        }
    }

    /// <summary>
    /// Example: with isScoreover and valueScoreover 1000, a score of 1200 stops autoplay, while
    /// exactly 1000 does not.
    /// </summary>
    public void AutoPlay_CheckScore(long nowstore) {
        if (!AutoPlay_Check()) {
            return;
        }
        if (m_HalloweenAutoPlayData.isScoreover && nowstore > m_HalloweenAutoPlayData.valueScoreover) {
            AutoPlay_Stop("AutoPlay_CheckScore stop");
        }
    }

    public void AutoPlay_CheckJp() {
        // Only acts while rounds remain.
        if (!AutoPlay_Check()) {
            return;
        }
        if (m_HalloweenAutoPlayData.isJPWinStop) {
            AutoPlay_Stop("AutoPlay_CheckJp stop");
        }
    }

    /// <summary>
    /// Uses the previous spin's score when there is one; the first matching condition decides the
    /// text.
    /// </summary>
    private string CheckAdvanceAutoPlay() {
        if (m_HalloweenAutoPlayData.isScoreover && this.SpinResult != null && this.SpinResult.getScore() > m_HalloweenAutoPlayData.valueScoreover) {
            return $"{StringTable_AMFConfig.instance.GetString(42107)}";
        } else if (m_HalloweenAutoPlayData.isCoinOver && User.instance.userData.CurrentGainRateCoins > (decimal)m_HalloweenAutoPlayData.valueCoinOver) {
            return $"{StringTable_AMFConfig.instance.GetString(42108)}";
        } else if (m_HalloweenAutoPlayData.isCoinLess && User.instance.userData.CurrentGainRateCoins < (decimal)m_HalloweenAutoPlayData.valueCoinLess) {
            return $"{StringTable_AMFConfig.instance.GetString(42109)}";
        }
        return string.Empty;
    }

    /// <summary>
    /// Stops autoplay without the message-line notice; MessageProcess.SpinTimeout calls this.
    /// </summary>
    public void AutoPlay_Reset() {
        AutoPlay_Stop("AutoPlay_Reset");
    }

    public bool IsScoreUpdate {
        get {
            // Returns false when no UI is cached.
            if (m_HalloweenUI != null) {
                return m_HalloweenUI.IsScoreUpdate;
            } else {
                return false;
            }
        }
    }
}
