/*
 * Runs one slot game's client flow as a lazily created singleton: it loads config and saved
 * autoplay settings on first use, joins a seat, opens the game screen, requests spins and turns
 * each spin reply into a 3×5 grid of pieces flagged as winning or bonus cells. Seat, spin and
 * bonus calls go through MessageProcess, and each server reply arrives in a callback here that
 * updates shared state and then drives the SangoUI. m_sangoui must be assigned before SetData or
 * any spin, because symbol animators, bet counts and button state all come from it. The Stamp,
 * Ball and Flag bonus subgames use the same pattern: a request, a result handler, and swapping
 * between the main UI and the subgame UI. Autoplay is a countdown kept together with stop
 * conditions that are checked before and after spins.
 */
using DG.Tweening;
using Firebase;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection.Emit;
using Sirenix.Serialization;
using UnityEngine;
using BRAROBEX_Utility = MGDH_Utility;

/// <summary>
/// Holds all per-session game state in one shared instance reached through Instance, so every UI
/// and callback sees the same spin result, grid and autoplay counters.
/// </summary>
public class SangoController
{
    public const int Pos_Upper = 200;
    public const int Pos_Down = -200;
    public const int Pos_BoardFadeout = -100;
    /// <summary>
    /// Fade duration in seconds, passed to MainStageUI when the game info panel leaves on entry and
    /// comes back after the game UI loads.
    /// </summary>
    public const float Time_FadeInOut = 0.5f;

    /// <summary>
    /// Reset to NORMAL at the start of each spin reply and then filled in by IsInLine while the
    /// grid is built. A scatter line always overwrites it, but a regular line sets it only while it
    /// is still NORMAL. AutoPlay_CheckJp and CheckAdvanceAutoPlay read it to detect jackpot
    /// payouts.
    /// </summary>
    public SlotPayoutType PayOutType;
    private static SangoController m_instance;
    public SangoMessageProcess MessageProcess = new SangoMessageProcess();

    public SGBonusEventType Gamekind
    {
        get
        {
            return m_gamekind;
        }
    }

    public int NoBonusCount
    {
        get
        {
            return m_nobonuscount;
        }
    }

    public long Gamescore
    {
        get
        {
            return m_gamescroe;
        }
    }

    public int Gamescorekind
    {
        get
        {
            return m_gamescroekind;
        }
    }

    /// <summary>
    /// The setter also refreshes the autoplay counter shown in the UI. A value of int.MaxValue is
    /// never decremented by ServerSpinResult, so it runs until something stops it.
    /// </summary>
    public int AutoplayCount
    {
        get
        {
            return m_autoplaycount;
        }
        set
        {
            m_autoplaycount = value;
            if(m_sangoui != null)
            {
                m_sangoui.SetAutoPlayText(value);
            }
        }
    }

    /// <summary>
    /// Example: BetCount 2 and betCost 10 give 2 * 10 * 9 = 180.
    /// </summary>
    public int TotalBetCost()
    {
        return m_sangoui.BetCount * betCost * 9;
    }

    public bool StampFree
    {
        get
        {
            return m_stampfree;
        }
    }

    /// <summary>
    /// Remaining stamp-bonus free spins. The setter mirrors the value into the UI, and
    /// ServerSpinResult uses up one per spin before it touches the autoplay count.
    /// </summary>
    public int StampFreeCount
    {
        get
        {
            return m_stampfreecount;
        }
        set
        {
            m_stampfreecount = value;
            if (m_sangoui != null)
            {
                m_sangoui.SetStampFreeCountText(value);
            }           
        }
    }

    /// <summary>
    /// Stays true after the count reaches 0 while m_autoplayreadystop is pending, so the next
    /// AskSpinResult still enters the autoplay branch and ends autoplay cleanly instead of
    /// spinning.
    /// </summary>
    public bool IsAutoplay
    {
        get
        {
            return m_autoplaycount > 0 || m_autoplayreadystop;
        }
    }

    public MainStageUI Mainstageui
    {
        get
        {
            return m_mainstageui;
        }
    }

    /// <summary>
    /// Defaults to 10 until EnterStage replaces it with the seat's cost per bet.
    /// </summary>
    public int betCost = 10;

    private SGBonusEventType m_gamekind;
    private int m_nobonuscount;

    private MainStageUI m_mainstageui;

    private SSgjsSpinResult m_spinresult;

    /// <summary>
    /// Snapshot taken when a stamp bonus is triggered. StampEnd restores it, together with
    /// m_lineresult_old, after the free spins.
    /// </summary>
    private SSgjsSpinResult m_spinresult_old;

    private long m_gamescroe;
    /// <summary>
    /// Set to 0 or 1 by GetNowScroe depending on whether the lines paid anything. IsInLine raises
    /// it from 1 to 2 when a regular line's pay rate is at least 100.
    /// </summary>
    private byte m_gamescroekind;

    private List<GotScorePayLineInfo> m_lineresult = new List<GotScorePayLineInfo>();
    private List<GotScorePayLineInfo> m_lineresult_old;

    private SangoUI m_sangoui;

    private List<GUIRoll_Control> m_controls;
    /// <summary>
    /// Rebuilt on every spin reply and indexed [i / 5, i % 5] over 15 positions. Each cell holds
    /// the symbol id, whether it is highlighted, and a kind of 1 for scatter or 2 for pay line.
    /// </summary>
    private GUIRoll_Piece[,] m_targetID;
    private GUIRoll_Piece[,] m_oldtargetID;

    /// <summary>
    /// Only the first line result is inspected, so a result list that starts with a scatter entry
    /// (pay line index -1) reports no line.
    /// </summary>
    public bool Haveline
    {
        get
        {
            if (LineResult == null)
            {
                return false;
            }

            if (LineResult.Count > 0)
            {
                return LineResult[0].getPayLineIndex() != -1;
            }
            return false;
        }
    }

    /// <summary>
    /// Returns false when there is no spin result yet or the server sent no wild position list.
    /// </summary>
    public bool isWildList(int index)
    {
        if (m_spinresult != null && m_spinresult.getWildEffectPosList() != null)
        {
            return m_spinresult.getWildEffectPosList().Contains(index);
        }
        return false;
    }

    private int m_autoplaycount;
    private bool m_autoplayreadystop;
    private SGAutoPlayData m_sgautoplaydata = new SGAutoPlayData();

    private int m_stampfreecount;
    private bool m_stampfree;

    private SangoBallUI m_sangoballui;
    private SangoFlagUI m_sangoflagui;

    public SangoUI Sangoui
    {
        get
        {
            return m_sangoui;
        }

        set
        {
            m_sangoui = value;
        }
    }

    /// <summary>
    /// The first read creates the instance and runs init, which loads config and saved autoplay
    /// settings. Assigning null through the setter makes the next read build a fresh one.
    /// </summary>
    public static SangoController Instance
    {
        get
        {
            if (m_instance == null)
            {
                m_instance = new SangoController();
                m_instance.init();
            }
            return m_instance;
        }
        set
        {
            m_instance = value;
        }
    }

    public List<GUIRoll_Control> ControlsName
    {
        get { return m_controls; }
    }
    public GUIRoll_Piece[,] TargetID
    {
        get { return m_targetID; }
    }
    public GUIRoll_Piece[,] OldTargetID
    {
        get { return m_oldtargetID; }
    }
    public List<GotScorePayLineInfo> LineResult
    {
        get { return m_lineresult; }
    }

    public SGAutoPlayData AutoPlayData
    {
        get { return m_sgautoplaydata; }
    }

    /// <summary>
    /// PlayerPrefs.GetString returns an empty string for a missing key, so settings from a previous
    /// session are deserialized only when some were saved. Otherwise the default SGAutoPlayData
    /// stays in place.
    /// </summary>
    private void init()
    {
        SGBasicBin_AMFConfig.instance.LoadData();
        string sgautoplaydata = PlayerPrefs.GetString("SGAutoPlay");
        if (sgautoplaydata != string.Empty)
        {
            m_sgautoplaydata = JsonConvert.DeserializeAnonymousType<SGAutoPlayData>(sgautoplaydata, m_sgautoplaydata);
        }

        messageBox = UIManager.instance.GetUI<MessageBoxUI>();
    }

    /// <summary>
    /// Builds one GUIRoll_Control per configured symbol, in symbol-list order, pairing it with the
    /// animator named "sango_sym_" plus the symbol's image id. m_sangoui must already be set,
    /// because GetController searches its model.
    /// </summary>
    public void SetData()
    {
        m_controls = new List<GUIRoll_Control>();

        for (int i = 0; i < SGBasicBin.Instance.symbolList.Count; i++)
        {
            SlotSymbolInfo addparm = SGBasicBin.Instance.symbolList[i];
            GUIRoll_Control ctrl;
            ctrl = new GUIRoll_Control();
            ctrl.addparm = addparm;
            ctrl.control = GetController("sango_sym_" + addparm.imageId);
            m_controls.Add(ctrl);
        }
        LoadAnimations();
    }

    /// <summary>
    /// Searches the chart animators before the symbol animators and returns the first name match. A
    /// name found in neither list gives null, which callers store as is.
    /// </summary>
    private RuntimeAnimatorController GetController(string sName)
    {
        foreach (RuntimeAnimatorController rac in m_sangoui.m_sangomodel.AnimatorChart)
        {
            if (rac.name == sName) return rac;
        }

        foreach (RuntimeAnimatorController rac in m_sangoui.m_sangomodel.AnimatorSym)
        {
            if (rac.name == sName) return rac;
        }

        return null;
    }

    /// <summary>
    /// Classifies one grid cell against the spin's line results and returns the first match. It
    /// returns 1 when a scatter payout's symbol is in the cell, 2 when the cell lies on a regular
    /// pay line's matrix at a position below that payout's count, and 0 otherwise. Example: with
    /// payout count 3, a line cell at row 2 gives 2, and one at row 3 gives nothing for that line.
    /// Because the method returns early, PayOutType and m_gamescroekind are updated only by the
    /// lines scanned before the match.
    /// </summary>
    private byte IsInLine(int column, int row)
    {
        if (m_lineresult == null)
        {
            return 0;
        }
        Slot5ReelPayLineInfo t_payline = null;
        SlotRegularPayoutInfo t_payout = null;

        for (int i = 0; i < m_lineresult.Count; i++)
        {
            t_payout = SGBasicBin.Instance.payoutRateList[m_lineresult[i].getPayoutIndex()];
            if (m_lineresult[i].getPayLineIndex() == -1)//scatter
            {
                PayOutType = t_payout.getPayoutType();
                if (m_targetID[column, row].id == SGBasicBin.Instance.GetSymbolListID(t_payout.symbolId))
                {
                    return 1;
                }
            }
            else
            {
                // Only the first regular line processed while PayOutType is still NORMAL sets the
                // type, so later regular lines don't overwrite it.
                if (PayOutType == SlotPayoutType.NORMAL)
                    PayOutType = t_payout.getPayoutType();
                // Applies only after GetNowScroe has found a positive total (kind 1), so a
                // high-rate line upgrades the win kind to 2.
                if (m_gamescroekind == 1 && t_payout.getPayRateint() >= 100)
                    m_gamescroekind = 2;

                t_payline = SGBasicBin.Instance.payLineList[m_lineresult[i].getPayLineIndex()];
                if (t_payline.matrix[column, row])
                {
                    if (row < t_payout.count)
                        return 2;
                }
            }
        }
        return 0;
    }

    /// <summary>
    /// Sums the scores of all line results and records as a side effect whether there was any win.
    /// Example: line scores 50 and 30 return 80 and set the kind to 1, while no lines return 0 with
    /// kind 0.
    /// </summary>
    private long GetNowScroe()
    {
        long lScore = 0;
        if (m_lineresult != null)
        {
            for (int i = 0; i < m_lineresult.Count; i++)
            {
                lScore += m_lineresult[i].getScore();
            }
        }

        m_gamescroekind = 0;
        if (lScore > 0)
        {
            m_gamescroekind = 1;
        }

        return lScore;
    }


    /// <summary>
    /// Passes true for a random seat. DoubleClickIntoSeat passes false. Both requests end in
    /// EnterStage.
    /// </summary>
    public void RandomIntoSeat()
    {
        bool RandomOrDouble = true;
        MessageProcess.DoSeatRequest(RandomOrDouble, EnterStage);
    }

    public void DoubleClickIntoSeat()
    {
        bool RandomOrDouble = false;
        MessageProcess.DoSeatRequest(RandomOrDouble, EnterStage);
    }

    /// <summary>
    /// Fills the previous-screen grid from the seat's 15 symbols with column = i / 5 and row = i %
    /// 5, so i = 7 lands at [1, 2]. It also takes the bet cost, the no-bonus count and the item id
    /// used for the buff. OpenStage runs only after the game info panel has faded out.
    /// </summary>
    public void  EnterStage(object obj)
    {
        SSgjsGameSeatVerifyResult result = obj as SSgjsGameSeatVerifyResult;
        m_oldtargetID = new GUIRoll_Piece[3, 5];
        if (result != null)
        {
            for (int i = 0; i < 15; i++)
            {
                int column = i / 5;
                int row = i % 5;
                m_oldtargetID[column, row].id = result.getScreenSymbolList()[i];
            }
            betCost = result.getCostPerBet();
            m_nobonuscount = result.getNoBonusCount();
            UseItemId = result.getUseItemId();
        }

        m_mainstageui = UIManager.instance.GetUI<MainStageUI>();

        m_mainstageui.GameInfoLeave( OpenStage, Time_FadeInOut);
    }

    /// <summary>
    /// The "SGJS" audio is loaded first, and the game UI is shown asynchronously only inside that
    /// completion callback, so the UI never opens without its sounds.
    /// </summary>
    public void OpenStage()
    {
        AudioDataControler.Instance.LoadAudio("SGJS", delegate ()  {
            UIManager.instance.AsyShowUI<SangoUI>(AsySangoUIEnd);
            UIManager.instance.SetWaitingUIshow(false, 0, false, 0f);
        });
    }

    /// <summary>
    /// Runs once SangoUI has loaded. It hides the lobby, stores and resets the UI, registers it as
    /// the active game interface, and applies the buff for the item id saved in EnterStage.
    /// </summary>
    private void AsySangoUIEnd(UIBase ubase)
    {
        m_mainstageui.SetLobbyUIVisible(false);
        UIManager.instance.HideUI<SeatListUI>();
        AudioManager.instance.EffectSound_Play(EffectSound.None, false, 0, 0.8f);

        m_mainstageui.GameInfoEnter(null, Time_FadeInOut);

        m_sangoui = ubase as SangoUI;
        m_sangoui.ResetData();
        MainStageUI.GameInterface = m_sangoui;

        ItemBoxController.Instance.SetNowBuffType(UseItemId);
    }

    private bool m_keepseat;
    private string m_seatid = string.Empty;

    /// <summary>
    /// Stores the keep-seat flag and seat id for AskLeaveStage, and stops both the shared sounds
    /// and this game's sounds before asking the server.
    /// </summary>
    public void LeaveStage(bool bKeep, string sSeatID, Action callback)
    {
        m_keepseat = bKeep;
        m_seatid = sSeatID;
        GameManager.instance.StopAllGameEffectSound("ALL");
        GameManager.instance.StopAllGameEffectSound("SGJS");
        AskLeaveStage(callback);
    }

    public void ResetAutoPlay()
    {
        m_autoplaycount = 0;
    }

    /// <summary>
    /// Clears the autoplay count before the leave request so no further spin is started while
    /// leaving. CloseStage runs on the reply.
    /// </summary>
    public void AskLeaveStage(Action callback)
    {
        m_autoplaycount = 0;
        MessageProcess.LeaveSeat(m_keepseat, m_seatid, CloseStage, callback);

    }

    /// <summary>
    /// Starts only the first leave effect. UiLeaveOk later finishes the exit and calls
    /// DoLeaveStageEnd.
    /// </summary>
    private void CloseStage(object obj)
    {
        m_sangoui.LeaveUIEffect_1();
    }

    public void UiLeaveOk()
    {
        m_sangoui.Leave();
        m_sangoui.LeaveUIEffect_2();

        DoLeaveStageEnd();
    }

    /// <summary>
    /// After the game UI and hotkeys are cleared, it either returns straight to the lobby,
    /// consuming the one-shot m_DirectReturnLobby flag, or invokes the callback stored in
    /// MessageProcess.
    /// </summary>
    private void DoLeaveStageEnd()
    {
        UIManager.instance.SetWaitingUIshow(false, 0);
        m_sangoui.hideUI();
        MainStageUI.GameInterface = null;
        HotKeyManager.ClearGameHotKey();

        
        if (m_mainstageui.m_DirectReturnLobby)
        {
            m_mainstageui.SetLobbyUIVisible(true);
            m_mainstageui.m_DirectReturnLobby = false;

            MainStageUI mainstageui = UIManager.instance.GetUI<MainStageUI>();
        }  
        else if (MessageProcess.callBack != null)
            MessageProcess.callBack();

    }

    /// <summary>
    /// Requests are ignored while reels are rolling. During autoplay outside free spins, a failed
    /// coin check or a pending last-spin flag stops autoplay and restores the buttons instead of
    /// spinning. Stamp free spins skip both checks.
    /// </summary>
    public void AskSpinResult()
    {
        if (m_sangoui.IsRolling)
        {
            return;
        }
        if (StampFreeCount <= 0 && IsAutoplay)
        {
            string str = CheckAutoPlayCoin();
            if (str != string.Empty)
            {
                AutoPlay_Stop("CheckAutoPlayCoin stop");
                UIManager.instance.GetUI<SangoUI>().mButtonSControl.OnGamePrepareFinish();
                return;
            }

            if (m_autoplayreadystop)
            {
                AutoPlay_Stop("AutoPlay最後一局");
                UIManager.instance.GetUI<SangoUI>().mButtonSControl.OnGamePrepareFinish();
                return;
            }
        }

        m_sangoui.ServerStart();

        MessageProcess.AskSpinResult(m_sangoui.BetCount, ServerSpinResult);
    }

    /// <summary>
    /// The order of steps matters here. Line results and the score are set before the grid loop, so
    /// GetNowScroe has set the win kind before IsInLine can raise it. PayOutType is reset before
    /// IsInLine fills it in. After the grid is built, a stamp free spin is used up before the
    /// autoplay count. When the count is 1, it drops to 0 and the ready-stop flag is set, so the
    /// next AskSpinResult ends autoplay.
    /// </summary>
    public void ServerSpinResult(object value)
    {
        m_spinresult = value as SSgjsSpinResult;
        DebugLog.Instance.AddSlot_Sango("SSgjsSpinResult\n" + BRAROBEX_Utility.SerializeObject(m_spinresult));

        // Only paid spins are written to the single-spin history record, not stamp free spins.
        if(!StampFree)
            MagicRecord.SetOneData<SSgjsSpinResult, SSgjsGameHistoryRecordResult>(m_spinresult, ref UIManager.instance.GetUI<SangoUI>().mOneRecordData);

        if (!MessageErrorCodeManager.instance.CheckReturnSucess(m_spinresult.getErrorCode().ToString(), MessageBoxPos.Msg))
        {
            m_sangoui.RestButtonState();
            DebugLog.Instance.AddSlot_Sango("Sango ServerSpinResult error!!!" + m_spinresult.getErrorCode());
            // Error code 48 is also routed to the server-closed handler after the buttons have
            // been reset.
            if (m_spinresult.getErrorCode() == 48)
                 MessageHandler.OnServerIsCloseBeforeSpin();
            return;
        }

        m_lineresult = m_spinresult.getPayLineList();
        m_gamescroe = GetNowScroe() + m_spinresult.getWinJpValue();
        m_gamekind = (SGBonusEventType)m_spinresult.getEventType();
        m_nobonuscount = m_spinresult.getNoBonusCount();

        PayOutType = SlotPayoutType.NORMAL;
        m_targetID = new GUIRoll_Piece[3, 5];
        List<int> symbol = m_spinresult.getSpinResultSymbolList();
        if(symbol == null)
            DebugLog.Instance.AddSlot_Sango("Result symbol null: " + BRAROBEX_Utility.SerializeObject(symbol));
        // Expects exactly 15 symbols. Each flat index i maps to [i / 5, i % 5].
        for (int i = 0; i < 15; i++)
        {
            int column = i / 5;
            int row = i % 5;
            m_targetID [column, row].id = symbol[i];


            // On a normal spin, highlighted cells are winning-line or scatter cells. On a bonus
            // event spin, they are the cells holding the symbol that triggers that event, with
            // kind 0.
            if (m_gamekind == SGBonusEventType.EVENT_NONE)
            {
                byte isinline = IsInLine(column, row);
                if (isinline > 0)
                {
                    m_targetID[column, row].target = true;
                    m_targetID [column, row].kind = isinline;
                }
                else
                {
                        m_targetID[column, row].target = false;
                    }
            }
            else {
                m_targetID[column, row].target = IsBonus(m_targetID[column, row].id);
                m_targetID [column, row].kind = 0;
            }

                DebugLog.Instance.AddSlot_Sango(SGBasicBin.Instance.symbolList[m_spinresult.getSpinResultSymbolList()[i]].imageId);
            }

        m_stampfree = false;
        if (StampFreeCount > 0)
        {
            StampFreeCount = StampFreeCount - 1;
            m_stampfree = true;
        }
        else if (AutoplayCount > 0 && AutoplayCount != int.MaxValue)
        {
            if (AutoplayCount == 1)
                m_autoplayreadystop = true;
            AutoplayCount = AutoplayCount - 1;
        }

        // Saves the triggering spin so StampEnd can restore its lines and result once the free
        // spins, which replace m_spinresult, are over.
        if (m_gamekind == SGBonusEventType.EVENT_BONUS_GAME_STAMP)
        {
            m_lineresult_old = m_lineresult;
            m_spinresult_old = m_spinresult;
        }

        m_sangoui.ServerStop();
    }


    /// <summary>
    /// Sends the chosen stamp index. The reply handler shows the multipliers and starts free spins
    /// with the configured count.
    /// </summary>
    public void Server_Bonus_Stamp(int index)
    {
        MessageProcess.SendBonus_Stamp(index, Server_Bonus_Stamp_Result);
    }

    public void Server_Bonus_Stamp_Result(object value)
    {
        SSgjsStampSelectStampResult t_Result;
        t_Result = value as SSgjsStampSelectStampResult;
        DebugLog.Instance.AddSlot_Sango(BRAROBEX_Utility.SerializeObject(t_Result));

        m_sangoui.BtnStamp_Select_Result(t_Result.getMultipleRateList());
        // Free spins begin here. ServerSpinResult then uses up one per spin, and StampEnd clears
        // the free-spin flag.
        StampFreeCount = SGBasicBin.Instance.getFreeSpinCount();
        m_stampfree = true;
        m_sangoui.SetStampFreeCountText(StampFreeCount);
    }

    public void Server_Bonus_Ball(int index)
    {
        MessageProcess.SendBonus_Ball(index, Server_Bonus_Ball_Result);
    }

    /// <summary>
    /// Ignores a reply of the wrong type. m_sangoballui must already have been set by
    /// AsySangoBallUIEnd.
    /// </summary>
    public void Server_Bonus_Ball_Result(object value)
    {
        SSgjsBallSelectResult t_Result;
        t_Result = value as SSgjsBallSelectResult;
        DebugLog.Instance.AddSlot_Sango(BRAROBEX_Utility.SerializeObject(t_Result));

        if (t_Result != null)
        {
            m_sangoballui.SetBox(t_Result.getIndex(), t_Result.getSymbolIndex(), t_Result.getScore());
        }
    }



    public void Server_Bonus_Flag(int index)
    {
        MessageProcess.SendBonus_Flag(index, Server_Bonus_Flag_Result);
    }

    /// <summary>
    /// Ignores a reply of the wrong type. Otherwise it passes the revealed symbol indexes and the
    /// score to the flag UI loaded by AsySangoFlagUIEnd.
    /// </summary>
    public void Server_Bonus_Flag_Result(object value)
    {
        SSgjsFlagSelectResult t_Result;
        t_Result = value as SSgjsFlagSelectResult;
        DebugLog.Instance.AddSlot_Sango(BRAROBEX_Utility.SerializeObject(t_Result));

        if (t_Result != null)
        {
            m_sangoflagui.ServerResult(t_Result.getSymbolIndexList(), t_Result.getScore());

        }
    }

    /// <summary>
    /// Acts as a toggle. When idle, it opens the settings dialog with the current total bet cost.
    /// While autoplay is active, it tells the server to stop and then stops locally.
    /// </summary>
    public void AutoPlayClick(GameObject go)
    {
        if (!IsAutoplay)
        {

            UIManager.instance.ShowUI<AutoPlayUI>().
                AutoPlaySetting(
                SaveAutoPlayData, TotalBetCost(), true, true);
        }
        else
        {
            MessageHandler.instance.send(MessageTypeID.C_SLOT_COMMON_STOP_AUTO_SPIN_OPTION_REQUEST);
            AutoPlay_Stop("player choice stop autoplay");
        }
    }

    private MessageBoxUI messageBox;
    private string UseItemId = string.Empty;
    /// <summary>
    /// Copies every setting onto the long-lived autoplay data, using the current bet count rather
    /// than the one in the dialog.
    /// </summary>
    public void SaveAutoPlayData(AutoPlayData value)
    {
        value.betcount = m_sangoui.BetCount;

        m_sgautoplaydata.betcount = value.betcount;
        m_sgautoplaydata.isAutoAllStop = value.isAutoAllStop;
        m_sgautoplaydata.isBonousOrFreestop = value.isBonousOrFreestop;
        m_sgautoplaydata.isCoinLess = value.isCoinLess;
        m_sgautoplaydata.isCoinOver = value.isCoinOver;
        m_sgautoplaydata.isJPWinStop = value.isJPWinStop;
        m_sgautoplaydata.isOfflineAutoPlay = value.isOfflineAutoPlay;
        m_sgautoplaydata.isScoreover = value.isScoreover;
        m_sgautoplaydata.isStopRemind = value.isStopRemind;
        m_sgautoplaydata.playcount = value.playcount;

        m_sgautoplaydata.valueCoinLess = value.valueCoinLess;
        m_sgautoplaydata.valueScoreover = value.valueScoreover;
        m_sgautoplaydata.valueCoinOver = value.valueCoinOver;

        // Validation runs against the current game state, and the resulting message is written to
        // the debug log together with the submitted settings.
        string mesg = CheckAdvanceAutoPlay();
        if (mesg != string.Empty)
        {
            mesg = StringTable_AMFConfig.instance.GetString(42110) + mesg;
        }
        else if (m_sgautoplaydata.playcount <= 0 || m_sgautoplaydata.betcount <= 0)
        {
            mesg = StringTable_AMFConfig.instance.GetString(42110) + StringTable_AMFConfig.instance.GetString(42101);
        }
        DebugLog.Instance.AddSlot_Sango("Autoplay Set Message! " + mesg + "--" + BRAROBEX_Utility.SerializeObject(value));

        mesg = string.Empty;
        if (mesg != string.Empty)
        {
            AutoplayCount = 0;

            messageBox.ShowSystemWindow(mesg, MessageBoxType.BOX_OK, null,
                        null, null, null, false, null, true, 7, (int)Layer.MessageBox, true);

        }
        else
        {
            // Starts autoplay with the requested number of spins, shows the bet, switches the
            // button to its running state and shows the autoplay message line.
            AutoplayCount = value.playcount;
            m_sangoui.SetBetText(value.betcount);
            m_sangoui.SetAutoplayBtnStart();
            UIManager.instance.ShowUI<MessageLineUI>().AutopPlayMessage(true);
        }
    }

    /// <summary>
    /// Reports the all-stop option only while autoplay spins remain, and false otherwise.
    /// </summary>
    public bool AutoPlay_AllStop()
    {
        if (AutoplayCount > 0)
        {
            return m_sgautoplaydata.isAutoAllStop;
        }
        return false;
    }

    /// <summary>
    /// Returns a non-empty string for the first stop condition that applies: coins above the upper
    /// limit, coins below the lower limit, or too few coins for one spin. One spin needs betCost *
    /// 9, for example 90 when betCost is 10, and free players are checked against trial coins. Only
    /// the too-few-coins case shows a message box and sets the ready-stop flag.
    /// </summary>
    private string CheckAutoPlayCoin()
    {
        if (m_sgautoplaydata.isCoinOver &&
            User.instance.userData.CurrentGainRateCoins > (decimal)m_sgautoplaydata.valueCoinOver)
        {
            return "點數超過";
        }

        if (m_sgautoplaydata.isCoinLess &&
            User.instance.userData.CurrentGainRateCoins < (decimal)m_sgautoplaydata.valueCoinLess)
        {
            return "點數不足";
        }
        int needcoin = betCost * 9;
        if ((!User.instance.userData.IsFreePlayer() && User.instance.userData.CurrentGainRateCoins < (decimal)needcoin) ||
            (User.instance.userData.IsFreePlayer() && User.instance.userData.TrialCoin < (decimal)needcoin))
        {
            string sMessage0 = StringTable_AMFConfig.instance.GetString(11200);
            MessageBoxUI messageBox = UIManager.instance.GetUI<MessageBoxUI>();
            messageBox.ShowSystemWindow(sMessage0, MessageBoxType.BOX_OK, null, null, null, null, false,
                                        null, true, 7, (int)Layer.MessageBox, true);
            m_autoplayreadystop = true;
            return sMessage0;
        }

        return string.Empty;
    }

    /// <summary>
    /// Gate for the post-spin stop checks. They never apply during stamp free spins or when no
    /// autoplay spins remain.
    /// </summary>
    private bool AutoPlay_Check()
    {
        if (StampFree)
        {
            return false;
        }
        if (AutoplayCount <= 0)
        {
            return false;
        }

        return true;
    }
    public void AutoPlay_Stop(string msg)
    {
        DebugLog.Instance.AddSlot_Sango(msg);
        AutoplayCount = 0;
        m_autoplayreadystop = false;
        if (m_sangoui != null)
        {
            m_sangoui.SetAutoplayBtnStop();
            UIManager.instance.ShowUI<MessageLineUI>().AutopPlayMessage(false);
        }
    }

    /// <summary>
    /// Stops autoplay only when the score is strictly above the configured threshold and the option
    /// is on.
    /// </summary>
    public void AutoPlay_CheckScore(long nowstore)
    {
        if (!AutoPlay_Check())
        {
            return;
        }


        if (m_sgautoplaydata.isScoreover &&
            nowstore > m_sgautoplaydata.valueScoreover)
        {
            AutoPlay_Stop("AutoPlay_CheckScore stop");
            UIManager.instance.GetUI<SangoUI>().mButtonSControl.OnGamePrepareFinish();

        }
    }

    /// <summary>
    /// Relies on the PayOutType that IsInLine derived for the latest spin.
    /// </summary>
    public void AutoPlay_CheckJp()
    {
        if (!AutoPlay_Check())
        {
            return;
        }
        if (m_sgautoplaydata.isJPWinStop)
        {
            if (PayOutType == SlotPayoutType.JACKPOT_1 ||
                PayOutType == SlotPayoutType.JACKPOT_2)
            {
                AutoPlay_Stop("AutoPlay_CheckJp stop");
                UIManager.instance.GetUI<SangoUI>().mButtonSControl.OnGamePrepareFinish();
            }
        }
    }

    /// <summary>
    /// Stops autoplay after any spin that triggered a bonus event, if the bonus-stop option is on.
    /// </summary>
    public void AutoPlay_CheckBonus()
    {
        if (!AutoPlay_Check())
        {
            return;
        }
        if (m_sgautoplaydata.isBonousOrFreestop &&
            m_gamekind != SGBonusEventType.EVENT_NONE)
        {
            AutoPlay_Stop("AutoPlay_CheckBonus stop");
            UIManager.instance.GetUI<SangoUI>().mButtonSControl.OnGamePrepareFinish();
        }
    }
    /// <summary>
    /// True only while autoplay spins remain and the bonus-stop option is off.
    /// </summary>
    public bool AutoPlay_BonusPlay()
    {
        if (AutoplayCount > 0)
        {
            return !m_sgautoplaydata.isBonousOrFreestop;
        }
        return false;
    }

    /// <summary>
    /// Checks run in a fixed order and the first match wins. During stamp free spins it always
    /// returns empty.
    /// </summary>
    private string CheckAdvanceAutoPlay()
    {
        if (StampFree)
        {
            return string.Empty;
        }

        if (m_sgautoplaydata.isBonousOrFreestop &&
            m_gamekind != SGBonusEventType.EVENT_NONE)
        {
            return StringTable_AMFConfig.instance.GetString(42106);
        }

        if (m_sgautoplaydata.isScoreover &&
            m_gamescroe > m_sgautoplaydata.valueScoreover)
        {
            return StringTable_AMFConfig.instance.GetString(42107);
        }

        if (m_sgautoplaydata.isCoinOver &&
            User.instance.userData.CurrentGainRateCoins > (decimal)m_sgautoplaydata.valueCoinOver)
        {
            return StringTable_AMFConfig.instance.GetString(42108);
        }

        if (m_sgautoplaydata.isCoinLess &&
            User.instance.userData.CurrentGainRateCoins < (decimal)m_sgautoplaydata.valueCoinLess)
        {
            return StringTable_AMFConfig.instance.GetString(42109);
        }

        if (PayOutType == SlotPayoutType.JACKPOT_1 ||
            PayOutType == SlotPayoutType.JACKPOT_2)
        {
            if (m_sgautoplaydata.isJPWinStop)
            {
                return "jpstop";
            }
        }

        return string.Empty;
    }

    public void UpdateJp()
    {
        if (m_sangoui != null)
        {
            m_sangoui.UpdateJpText1();
            m_sangoui.UpdateJpText2();
        }
    }

    public void GetAllRecordData()
    {
        MessageProcess.AskRecord(ServerRecordResult);
    }


    /// <summary>
    /// bonusid indexes the symbol list. The bonus trigger list is indexed by the event type minus
    /// one, so event value 1 maps to entry 0. ServerSpinResult calls this only on its
    /// non-EVENT_NONE branch.
    /// </summary>
    public bool IsBonus(int bonusid)
    {
        int i = (int)m_gamekind - 1;
        string id = SGBasicBin.Instance.getSymbolList()[bonusid].getId();
        return SGBasicBin.Instance.getBonusGameTriggerList()[i].getSymbolId() == id;
    }

    /// <summary>
    /// Restores the line and spin results saved when the stamp bonus was triggered, and leaves
    /// free-spin mode.
    /// </summary>
    public void StampEnd()
    {
        m_lineresult = m_lineresult_old;
        m_spinresult = m_spinresult_old;
        m_stampfree = false;
    }

    public void EnterBonusBall()
    {
        UIManager.instance.AsyShowUI<SangoBallUI>(AsySangoBallUIEnd);
    }

    /// <summary>
    /// The main game UI is hidden and game hotkeys are cleared only after the ball UI has finished
    /// loading.
    /// </summary>
    private void AsySangoBallUIEnd(UIBase ubase)
    {
        m_sangoballui = ubase as SangoBallUI;

        m_sangoballui.ResetAllValue();

        m_sangoui.hideUI();
        HotKeyManager.ClearGameHotKey();
    }

    /// <summary>
    /// Shows the main UI again and hands it the score collected in the ball game.
    /// </summary>
    public void LeaveBonusBall()
    {
        m_sangoballui.hideUI();

        m_sangoui = UIManager.instance.ShowUI<SangoUI>();
        m_sangoui.Bonus_BallorFlag_End(m_sangoballui.GetScore);
    }

    public void EnterBonusFlag()
    {
        UIManager.instance.AsyShowUI<SangoFlagUI>(AsySangoFlagUIEnd);
    }

    /// <summary>
    /// Same as the ball entry, but it also passes the current bet count to the flag UI and hides
    /// the game info panel. LeaveBonusFlag shows the panel again.
    /// </summary>
    private void AsySangoFlagUIEnd(UIBase ubase)
    {
        m_sangoflagui = ubase as SangoFlagUI;

        m_sangoflagui.ResetAllValue(m_sangoui.BetCount);

        m_sangoui.hideUI();
        HotKeyManager.ClearGameHotKey();

        m_mainstageui.SetGameinfoVisible(false);
    }

    public void LeaveBonusFlag()
    {
        m_sangoflagui.hideUI();

        m_sangoui = UIManager.instance.ShowUI<SangoUI>();
        m_sangoui.Bonus_BallorFlag_End(m_sangoflagui.GetScore);

        m_mainstageui.SetGameinfoVisible(true);
    }

    private Dictionary<string, RuntimeAnimatorController> m_characters;

    /// <summary>
    /// Rebuilds the name-to-animator map on every call, so repeated SetData calls don't hit
    /// duplicate keys. Names whose controller isn't found are stored with a null value.
    /// </summary>
    private void LoadAnimations()
    {
        m_characters = new Dictionary<string, RuntimeAnimatorController>();

        LoadAnimation("standby1", "sango_c01_standby1", "Sango_EndAni");
        LoadAnimation("standby2", "sango_c01_standby2", "Sango_EndAni");
        LoadAnimation("spin", "sango_c01_spin", "Sango_EndAni");
        LoadAnimation("win", "sango_c01_win", "Sango_EndAni");
        LoadAnimation("bigwin", "sango_c01_bigwin", "Sango_EndAni");

        LoadAnimation("attack", "sango_c02_attack", "Flag_EndAni");
        LoadAnimation("stand", "sango_c02_stand", "Flag_EndAni");
        LoadAnimation("hit", "sango_c02_hit", "Flag_EndAni");
    }

    private void LoadAnimation(string name, string path, string func)
    {
        RuntimeAnimatorController ac = new RuntimeAnimatorController();
        ac = GetController(path);
        m_characters.Add(name, ac);
        if (ac != null)
        {
            DebugLog.Instance.AddSlot_Sango("Load animation ok:" + name);
        }
    }

    /// <summary>
    /// Returns null when animations haven't been loaded yet or the name maps to nothing, and logs
    /// the name only in the second case.
    /// </summary>
    public RuntimeAnimatorController GetAnimation(string name)
    {
        RuntimeAnimatorController ac = null;
        if (m_characters != null)
        {
            m_characters.TryGetValue(name, out ac);

            if (ac == null)
            {
                DebugLog.Instance.AddSlot_Sango("Get animation error:" + name);
            }
        }
        return ac;
    }


    /// <summary>
    /// Uses the UI's cached history when it can be shown. Otherwise it requests all records, and
    /// ServerRecordResult only stores them in that cache.
    /// </summary>
    public void HistoryClick(GameObject go)
    {
        MagicRecord mr = UIManager.instance.GetUI<MagicRecord>();
        if (!mr.UpdateDataAndShow(UIManager.instance.GetUI<SangoUI>().mRecordAllData, 1))
        {
            GetAllRecordData();
        }
    }

    public void ServerRecordResult(object value)
    {
		UIManager.instance.GetUI<SangoUI>().mRecordAllData = (SSgjsGameHistoryRecordResult)value;
    }

    public void IntroClick(GameObject go)
    {
        UIManager.instance.AsyShowUI<SangoIntroUI>(null, false);
    }

    private float m_bigwinfrom;
    private float m_bigwinto;

    /// <summary>
    /// Integer division gives the win multiple. Example: score 2000 with BetCount 1 and betCost 10
    /// gives 2000 / 90 = 22, which is a big win if 22 exceeds the first effect rate. A BetCount of
    /// 0 returns false before dividing.
    /// </summary>
    public bool BigWinIs(float iScore)
    {
        if (m_sangoui.BetCount == 0)
        {
            return false;
        }
        int multiple = (int)iScore / (m_sangoui.BetCount * betCost * 9);
        if (multiple > SGBasicBin.Instance.winScoreEffectList[0].rate)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Thresholds are tested from the highest entry (index 3) down to index 0, each with a strict
    /// comparison, so a multiple equal to a rate falls into the next lower tier.
    /// </summary>
    public BigWinType BigWinGetType(float iScore)
    {
        int multiple = (int)iScore / (m_sangoui.BetCount * betCost * 9);

        if (multiple > SGBasicBin.Instance.winScoreEffectList[3].rate)
        {
            return BigWinType.EPIC_WIN;
        }
        else if (multiple > SGBasicBin.Instance.winScoreEffectList[2].rate)
        {
            return BigWinType.MEGA_WIN;
        }
        else if (multiple > SGBasicBin.Instance.winScoreEffectList[1].rate)
        {
            return BigWinType.SUPER_WIN;
        }
        else if (multiple > SGBasicBin.Instance.winScoreEffectList[0].rate)
        {
            return BigWinType.BIG_WIN;
        }
        return BigWinType.NONE;
    }


    public float BigWinSwitch()
    {
        return m_sangoui.BigWinSwitch();
    }

    public void BigWinPlayByType(BigWinType type)
    {
        m_sangoui.BigWinPlay(type);
    }

    /// <summary>
    /// Stores the start and end of the big-win count-up as floats, which BIGFromScore and
    /// BIGToScroe return.
    /// </summary>
    public void SetFromToScore(long from, long toscore)
    {
       
        m_bigwinfrom = from;
        m_bigwinto = toscore;
    }

    public float BIGFromScore()
    {
        return m_bigwinfrom;
    }
    public float BIGToScroe()
    {
        return m_bigwinto;
    }

    public void BigWinEndAnimPlay()
    {
        m_sangoui.BigWinEndPlay();
    }

    public void BigWinEndAnimPlayEnd()
    {
        m_sangoui.BigWinEndPlayEnd();
    }

    /// <summary>
    /// Reports false when no game UI is attached.
    /// </summary>
    public bool IsScoreUpdate
    {
        get
        {
            if (m_sangoui != null)
            {
                return m_sangoui.IsScoreUpdate;
            }
            return false;
        }
    }
}
