/*
 * Drives a Wukong round from request to payout. Spin starts Play once, with isPlaying as the
 * guard. Play runs Process for a manual spin and repeats it while auto-play continues. Process
 * sends the request, SpinReels waits for the reply and the reel stop, LineWin shows the lines, the
 * scatters play, and FreeGame runs door picks and free spins before the score is taken. isFreeGame
 * is true only inside FreeGame, and it hides the all-stop button. Temp_Screen carries the seat
 * screen from SetSeatData to the next OnEnable.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

/// <summary>
/// Wukong game flow: spin request, reels, line wins, the door-pick free games and the score.
/// </summary>
public class WukongGameMain : MonoBehaviour
{
    /// <summary>
    /// Serializable so listeners can be wired in the Inspector; SpinReels invokes it with the final
    /// screen so the reels can stop on it.
    /// </summary>
    [Serializable]
    public class SetResult : UnityEvent<IEnumerable<int>>
    {
    }

    /// <summary>
    /// Values come from casting the reply's int type, so the order is the mapping: 0 is KINGOFTOTA
    /// and 4 is TANGSANZANG.
    /// </summary>
    public enum FreeGameType
    {
        KINGOFTOTA,
        FAIRY,
        ERLAN,
        BODHI,
        TANGSANZANG
    }

    public bool isPlaying { get; private set; }
    public bool isFreeGame { get; private set; }

    public SlotMenu slotMenu;
    public SlotMachineController slotMachine;
    public WukongSlotMachine m_slotMachine;
    public SetResult setResult;
    public UnityEvent onAllStop;
    public WukongLine LineController;
    public WukongSymbolPool symbolPool;
    public WuKong_FiveDoorManager FiveDoor;
    public Wukong_ERLAN Erlan;
    public Wukong_Multi Multi;
    public Wukong_TitleController Title;
    public GameObject BODHI_WildFarm;
    public Text unbonusCount;
    public Text freeSpinCount;
    public Text scoreMidText;
    public float autoPlayRate = 0.5f;

    /// <summary>
    /// Kept after SetSeatData so OnEnable can apply the same screen again once the object is
    /// active; it is cleared after one use.
    /// </summary>
    private List<int> Temp_Screen;

    public void SetSeatData(int machineNum, object doSeatResponse)
    {
        slotMenu.SetMachineNum(machineNum);
        // The cast throws if the reply is of any other type.
        var seat = (SlotGameDoSeatVerifyResponse)doSeatResponse;
        unbonusCount.text = seat.getUnfull().ToString();
        Temp_Screen = seat.getSymbol();
        slotMachine.SetScreen(Temp_Screen);
    }

    private void Start()
    {
        // Assigned in Start, so the menu's all-stop callback fires whatever listeners the
        // Inspector gave onAllStop.
        slotMenu.onAllstop = onAllStop.Invoke;
    }

    private void OnEnable()
    {
        AudioManager.instance.BGM_Change(WukongAudioConfig.BgmLibs.MainGame, 0.8f, true);
        Title.setNowStay(true);
        if (Temp_Screen != null)
        {
            slotMachine.SetScreen(Temp_Screen);
            Temp_Screen = null;
        }
    }

    public void Spin()
    {
        if (isPlaying)
        {
            Debuger.LogError("重複Spin");
            return;
        }
        StartCoroutine(Play());
    }

    private IEnumerator Play()
    {
        isPlaying = true;
        // A manual spin runs once, and only if money suffices; auto-play spins are handled by the
        // loop that follows.
        if (!slotMenu.isAutoPlay && slotMenu.CheckMoney())
            yield return Process();
        while (slotMenu.CheckAutoPlay())
        {
            yield return Process();
            // int.MaxValue stands for an unlimited count and is never decremented; a count of 5
            // becomes 4 after one round.
            if (slotMenu.AutoCount < int.MaxValue)
                slotMenu.AutoCount--;
            yield return new WaitForSeconds(autoPlayRate);
        }
        slotMenu.Idle();
        isPlaying = false;
    }

    private IEnumerator Process()
    {
        // Reset before sending, so the previous round's score does not show during this one.
        MainStage.ResetGameScore();
        var send = SendSpin();
        // The null screen means the screen is taken from the reply once it arrives.
        yield return SpinReels(send, null);
        // Locked only after the reels stop, so all-stop cannot act during the win display.
        slotMenu.LockAllstopBtn();
        var response = send.result;
        // addScore is false because the base-game pay already comes in the reply's total score.
        yield return LineWin(response.getScreensymbol(), response.getLineResult(), false);
        if (response.getScatter() != null)
        {
            yield return m_slotMachine.ScatterPlay();
            yield return new WaitForSeconds(1.5f);
            m_slotMachine.ScatterClear();
        }
        if (response.getBonus() != null)
        {
            yield return slotMenu.CheckAutoPlayBonusStop();
            // The base screen is passed so FreeGame can restore it when the bonus ends.
            yield return FreeGame(response.getBonus(), response.getScreensymbol());
        }
        unbonusCount.text = response.getUnfull().ToString();
        MagicRecord.SetOneData<SWUKONGHistoryDataResponse>(response, ref slotMenu.mOneRecordData);
        // The reply's total replaces any score built up during free games; int.Parse throws on a
        // non-numeric string.
        slotMenu.Score = int.Parse(response.getScore());
        if (slotMenu.HaveBigWin())
            yield return slotMenu.BigWin();
        yield return slotMenu.WaitScore();
        scoreMidText.text = string.Empty;
    }

    /// <summary>
    /// Starts the reels, waits for the reply (or takes the given free-spin screen) and waits until the reels stop.
    /// </summary>
    private IEnumerator SpinReels(MessageHandler.Send<SWUKONGSpinResponse> send, List<int> screen)
    {
        // Highlights, lines and scatter effects from the last spin are cleared before the reels
        // start.
        symbolPool.Reset();
        LineController.ClearLine();
        m_slotMachine.resetAudio();
        m_slotMachine.ScatterClear();
        // Not awaited, so the reels spin while the reply is still pending.
        StartCoroutine(slotMachine.Spin());
        if (send != null)
        {
            // Waits on the request until its reply is in send.result.
            yield return send;
            screen = send.result.getScreensymbol();
        }
        setResult.Invoke(screen);
        // The predicate runs every frame. It keeps showing the all-stop button for manual
        // base-game spins and keeps firing all-stop while auto all-stop is set, until the reels
        // stop.
        yield return new WaitWhile(() =>
        {
            if (!slotMenu.isAutoPlay && !isFreeGame)
                slotMenu.ShowAllstopBtn();
            if (slotMenu.isAutoAllstop)
                slotMenu.onAllstop?.Invoke();
            return slotMachine.isSpining;
        });
    }

    /// <summary>
    /// Shows each winning line with its symbols for a second; free-spin line pay is added to the score here.
    /// </summary>
    private IEnumerator LineWin(List<int> screen, WUKONGLineResult lineResult, bool addScore)
    {
        // No lines means nothing is shown and the score is not changed.
        if (lineResult == null || lineResult.lines == null)
            yield break;
        symbolPool.Screen = screen;
        foreach (var line in lineResult.lines)
        {
            // The screen is set first, so setSymbols picks the symbols of this spin.
            symbolPool.setSymbols(line.screenidx, line.count);
            LineController.AddLine_ID(line.lineID);
            scoreMidText.text = line.score.ToString();
            if (addScore)
                slotMenu.Score += line.score;
            // One second per line, so three lines take three seconds.
            yield return new WaitForSeconds(1f);
            LineController.ClearLine();
            symbolPool.Reset();
        }
        scoreMidText.text = string.Empty;
    }

    /// <summary>
    /// Each door pick reveals a free game type; TANGSANZANG ends the bonus. ERLAN drops wilds before each spin,
    /// BODHI shows its wild frame, FAIRY and BODHI show their multiplier.
    /// </summary>
    private IEnumerator FreeGame(WUKONGBonusResult bonus, List<int> mainScreen)
    {
        isFreeGame = true;
        // Zeroed so free-spin pays can accumulate through LineWin's addScore.
        slotMenu.Score = 0;
        int round = 0;
        foreach (var info in bonus.freeGameInfos)
        {
            var type = (FreeGameType)info.type;
            FiveDoor.gameObject.SetActive(true);
            // The round number counts door picks from 1.
            yield return FiveDoor.ChooseDoor(type, slotMenu.isAutoPlay, ++round);
            FiveDoor.gameObject.SetActive(false);
            // TANGSANZANG's door is still shown, but any infos after it are skipped.
            if (type == FreeGameType.TANGSANZANG)
                break;
            Title.setNowStay(false);
            symbolPool.freeGameType = type;
            if (type == FreeGameType.FAIRY || type == FreeGameType.BODHI)
                Multi.setNum(info.multi, type);
            if (type == FreeGameType.ERLAN)
                Erlan.init();
            // Shows the spins left: three free games display 2, 1, then 0.
            int count = info.freeGames.Count;
            foreach (var data in info.freeGames)
            {
                freeSpinCount.text = (--count).ToString();
                symbolPool.FreeGameWild_Screen = data.wildScreen;
                // ERLAN drops its wilds only when this spin carries a wild screen.
                if (type == FreeGameType.ERLAN && data.wildScreen != null)
                    yield return Erlan.setWild(data.wildScreen);
                yield return SpinReels(null, data.screensymbol);
                yield return LineWin(data.screensymbol, data.lineResult, true);
                if (type == FreeGameType.ERLAN)
                    Erlan.resetWild();
                yield return new WaitForSeconds(autoPlayRate);
            }
            // Cleared so later spins do not reuse this type's wild screen.
            symbolPool.FreeGameWild_Screen = null;
        }
        // The bonus total replaces the sum of line pays added during the free spins.
        slotMenu.Score = bonus.totalscore;
        yield return new WaitForSeconds(2f);
        isFreeGame = false;
        Title.setNowStay(true);
        slotMachine.SetScreen(mainScreen);
        AudioManager.instance.BGM_Change(WukongAudioConfig.BgmLibs.MainGame, 0.8f, true);
    }

    private MessageHandler.Send<SWUKONGSpinResponse> SendSpin()
    {
        // Only builds the request; Process yields on the returned Send to get the reply.
        var send = new CWUKONGSpinRequest();
        send.setBetcount(slotMenu.SlotBet.Bet);
        send.setSeatid(User.instance.seatData.CurrentSeatData.getSeatId());
        send.setHalltype(User.instance.GameType);
        send.setOption(slotMenu.GetAutoPlayData<WUKONGOption>());
        // The game card's serial number is attached only when a card is in use.
        if (ItemBoxController.Instance.IsUseGameCard)
        {
            send.setItemSn(ItemBoxController.Instance.GetGameCardSn);
        }
        // A timeout leads to TIMEOUT_RETURN_LOBBY; 20 is the value given with that state.
        return new MessageHandler.Send<SWUKONGSpinResponse>(MessageTypeID.C_WUKONG_SLOT_SPIN, MessageTypeID.S_WUKONG_SLOT_SPIN, send, false, ModuleIDType.DYNAMIC, string.Empty, TimeoutState.TIMEOUT_RETURN_LOBBY, 20);
    }
}
