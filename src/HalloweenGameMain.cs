/*
 * Runs one Halloween 3x3 slot round from button press to payout display. Play loops Process once
 * per spin (manual or auto-play); Process chains Spin (start reels, send the request, feed the
 * server screen to the reels), Wins (double lights, then one of jackpot, overall or line win, then
 * score), an optional big-win step and WaitScore (cycle winning lines until the menu finishes
 * counting). Lamp state is shared through Now_lightstats and a per-bet table, lights, which
 * SetSeatData fills and BetChange selects from. SetSeatData must run before BetChange and spins,
 * since lamp comparison reads the table and current list it sets.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
using System.Linq;
using UnityEngine.UI;
using DG.Tweening;

public class HalloweenGameMain : MonoBehaviour
{
    [SerializeField] public UnityEngine.UI.Text unbonusCount;
    [SerializeField] public SlotMenu slotMenu;
    [SerializeField] public HalloweenSlotMachine slotMachine;
    [SerializeField] public Transform LineEffects;
    [SerializeField] public Halloween_LightPumpkin LightPumpkin;
    [SerializeField] public Image[] Lines;
    [SerializeField] public Text[] LineScores;
    [SerializeField] public ImageTwinkle[] DoubleLight;
    [SerializeField] private int[][] lineData = new int[][] { new int[] { 0, 0, 0 }, new int[] { 6, 7, 8 }, new int[] { 3, 4, 5 }, new int[] { 0, 1, 2 }, new int[] { 0, 3, 6 }, new int[] { 1, 4, 7 }, new int[] { 2, 5, 8 }, new int[] { 6, 4, 2 }, new int[] { 0, 4, 8 } };

    [SerializeField] public Halloween_JPAnimation JPAnimation;
    [SerializeField] public Hallloween_OverallAnimation OverallAnimation;
    /// <summary>
    /// Kept as fields so WaitScore can kill whichever line tween LineLoop left running.
    /// </summary>
    private Tweener ShowOneLine;
    private Tweener HideOneLine;

    public float autoAllstopWait = 0.5f;

    public float autopalyRate = 0.5f;

    /// <summary>
    /// Lamp states for the current bet; ShowDoubleLight compares new states against it by index to
    /// find which lamps changed.
    /// </summary>
    private List<Slot3X3HalloweenLightStat> Now_lightstats;

    public List<Slot3X3HalloweenLightStat> getNow_lightstats
    {
        get
        {
            return Now_lightstats;
        }
        set
        {
            Now_lightstats = value;
        }
    }

    public bool isPlaying { get; private set; }

    /// <summary>
    /// The first spin runs only in manual mode with enough money, or offline; later spins repeat
    /// while the menu reports auto-play. isPlaying blocks Spin(SlotMenu) from starting a second
    /// loop.
    /// </summary>
    private IEnumerator Play()
    {
        isPlaying = true;

        if ((!slotMenu.isAutoPlay && slotMenu.CheckMoney()) || isOffline)
        {
            yield return Process();
        }

        while (slotMenu.CheckAutoPlay())
        {
            yield return Process();

            // An AutoCount of int.MaxValue is never decremented, so that auto-play runs until
            // CheckAutoPlay ends it by other means.
            if (slotMenu.AutoCount < int.MaxValue)
                slotMenu.AutoCount--;
            yield return new WaitForSeconds(autopalyRate);
        }

        slotMenu.Idle();
        isPlaying = false;
    }
    public bool isOffline;

    private IEnumerator Process()
    {
        MainStage.ResetGameScore();
        ISpinResponse response = null;

        yield return Spin(r => { response = (ISpinResponse)r; });
        yield return Wins(response);

        // The big-win step is skipped for jackpot rounds; "-1" is the score meaning no jackpot.
        if (response.getLine().getJackpot() == null || response.getLine().getJackpot().score == "-1")
        {
            yield return slotMenu.BigWin();
        }

        yield return WaitScore(response);
        GC.Collect();

    }

    /// <summary>
    /// Builds the auto-play stop options only when autoPlayData exists, and copies each limit only
    /// when its flag is on. The reply goes to onRecv asynchronously, with a 20-second timeout set
    /// to TIMEOUT_RETURN_LOBBY.
    /// </summary>
    private void SendSpin(Action<object> onRecv)
    {
        if (isOffline)
        {
            // Offline, a canned TestResponse is returned at once with no network call.
            ISpinResponse r = new TestResponse();
            r.setErrorCode(1);
            onRecv(r);
            return;
        }

        CSlot3X3HalloweenSpinRequest request = new CSlot3X3HalloweenSpinRequest();

        Slot3X3HalloweenMachineOption option = null;
        if (slotMenu.autoPlayData != null)
        {
            option = new Slot3X3HalloweenMachineOption();
            option.setRound(slotMenu.autoPlayData.playcount);
            if (slotMenu.autoPlayData.isCoinLess)
            {
                option.setStopMinMoney(slotMenu.autoPlayData.valueCoinLess);
            }

            if (slotMenu.autoPlayData.isCoinOver)
            {
                option.setStopMaxMoney(slotMenu.autoPlayData.valueCoinOver);
            }

            if (slotMenu.autoPlayData.isScoreover)
            {
                option.setBigScoreMoney(slotMenu.autoPlayData.valueScoreover);
            }

            if (slotMenu.autoPlayData.isJPWinStop)
            {
                option.setStopJP(slotMenu.autoPlayData.isJPWinStop);
            }

            option.setOfflinespin(slotMenu.autoPlayData.isOfflineAutoPlay);
        }

        request.setBetcount(slotMenu.SlotBet.Bet);
        request.setSeatid(User.instance.seatData.CurrentSeatData.getSeatId());
        request.setHalltype(User.instance.GameType);
        request.setOption(option);
        MessageHandler.instance.send(MessageTypeID.C_HALLOWEEN_SPIN, MessageTypeID.S_HALLOWEEN_SPIN_RESPONSE, request, (r) =>
        {
            onRecv(r);
        }, null, false, ModuleIDType.DYNAMIC, string.Empty, TimeoutState.TIMEOUT_RETURN_LOBBY, 20f);
    }

    /// <summary>
    /// Reels start spinning before the request is sent, so they turn while the reply is pending;
    /// they cannot stop until setScreen supplies the result stacks.
    /// </summary>
    private IEnumerator Spin(Action<object> setResponse)
    {
        bool isSpining = true;

        AudioManager.instance.EffectSound_Play(EffectSound.Play_event_BtnGetCredit);

        Action<Stack<int>[]> setScreen;
        slotMachine.Spin(() => { isSpining = false; }, out setScreen, out slotMenu.onAllstop);
        ISpinResponse response = null;
        SendSpin(r => { response = (ISpinResponse)r; });

        yield return new WaitWhile(() => response == null);

        // Polls every frame until the error check passes for this response's code.
        while (!MessageErrorCodeManager.instance.CheckReturnSucess(response.getErrorCode().ToString(), MessageBoxPos.ToLobby))
        {
            yield return null;
        }

        setScreen(response.getScreen());
        setResponse(response);
        MagicRecord.SetOneData<SSlot3X3HalloweenHistoryRecordResponse>(response, ref slotMenu.mOneRecordData);


        if (slotMenu.isAutoAllstop)
            yield return new WaitForSeconds(autoAllstopWait);

        // Each frame until the reels call onEnd, this shows the all-stop button in manual mode, or
        // triggers the stop itself when auto-all-stop is on.
        yield return new WaitWhile(() =>
        {
            if (!slotMenu.isAutoPlay && response != null)
                slotMenu.ShowAllstopBtn();
            if (slotMenu.isAutoAllstop)
                slotMenu.onAllstop();
            return isSpining;
        });
        slotMenu.LockAllstopBtn();
    }

    /// <summary>
    /// Runs the candy/double-light step first, then at most one win type, chosen by priority:
    /// jackpot, then overall, then line bingos. The parsed total from getScore then replaces the
    /// Score that LineWin added to; an unparsable score sets 0 and logs an error.
    /// </summary>
    private IEnumerator Wins(ISpinResponse response)
    {
        yield return CandyShow(response);

        if (response.getLine().getJackpot() != null && response.getLine().getJackpot().score != "-1")
        {
            yield return slotMenu.CheckAutoPlayJPStop();
            yield return JackpotWin(response);
        }
        else if (response.getLine().getOverall() != null && response.getLine().getOverall().score != "-1")
        {
            yield return OverallWin(response);
        }
        else if (response.getLine().getBingos() != null && response.getLine().getBingos().Count != 0)
        {
            yield return LineWin(response);
        }


        unbonusCount.text = response.getUnfullCount().ToString();
        int score;
        if (int.TryParse(response.getScore(), out score))
        { slotMenu.Score = score; }
        else { slotMenu.Score = 0; Debuger.LogError("得分字串轉換成int失敗"); }
    }

    private IEnumerator JackpotWin(ILine lineData)
    {
        yield return new WaitForSeconds(1f);
        // The amount shown for a jackpot is read from the overall entry's score.
        yield return JPAnimation.ShowJP(lineData.getLine().getJackpot().bingotype, int.Parse(lineData.getLine().getOverall().score));
    }
    private IEnumerator OverallWin(ILine lineData)
    {
        yield return new WaitForSeconds(1f);
        yield return OverallAnimation.ShowOverall(lineData.getLine().getOverall().icontype, int.Parse(lineData.getLine().getOverall().score));
    }

    private IEnumerator LineWin(ILine lineData)
    {
        for (int i = 0; i < lineData.getLine().getBingos().Count; i++)
        {
            int a = int.Parse(lineData.getLine().getBingos()[i].line);
            Lines[a - 1].DOFade(1f, 0f);

        }
        AudioManager.instance.EffectSound_Play(EffectSound.Play_event_ShowLine);

        slotMenu.Score += lineData.getScore();

        yield return new WaitForSeconds(1f);
        
    }

    /// <summary>
    /// Symbol code 13 on any cell triggers the double-light display; with none, it only waits one
    /// frame.
    /// </summary>
    private IEnumerator CandyShow(ISpinResponse response)
    {
        List<int> CandyNums = new List<int>();
        for (int i = 0; i < response.getLine().getMatrices().Count; i++)
        {
            if (response.getLine().getMatrices()[i] == 13)
            {
                CandyNums.Add(i);
            }
        }


        if (CandyNums.Count <= 0)
        {
            yield return null;
        }
        else
        {
            ShowDoubleLight(response);
            AudioManager.instance.EffectSound_Play(EffectSound.Play_event_DoubleLight);
        }
    }

    private void ShowDoubleLight(ISpinResponse response)
    {
        List<Slot3X3HalloweenLightStat> lights = getDifferentLightStat(response.getLine().getLightstats());

        for (int i = 0; i < lights.Count; i++)
        {
            // Lamp types 1..n map to DoubleLight[0..n-1]; type 0 also maps to index 0.
            DoubleLight[lights[i].lightType == 0 ? 0 : lights[i].lightType - 1].Twinkle(lights[i].stat, null);
        }
    }

    /// <summary>
    /// Needs Now_lightstats to hold at least as many entries as res, matched by position. Returns
    /// only entries whose stat changed, then makes res current and stores it under the active bet,
    /// e.g. bet 3 writes lights[2].
    /// </summary>
    private List<Slot3X3HalloweenLightStat> getDifferentLightStat(List<Slot3X3HalloweenLightStat> res)
    {
        List<Slot3X3HalloweenLightStat> ls = new List<Slot3X3HalloweenLightStat>();
        for (int i = 0; i < res.Count; i++)
        {
            if (res[i].stat != Now_lightstats[i].stat)
            {
                ls.Add(res[i]);
            }

        }
        Now_lightstats = res;
        lights[slotMenu.SlotBet.Bet - 1] = Now_lightstats;
        return ls;
    }
    public interface ISpinResponse : IScreen, ISpinResponseHistory, ILine
    {
        void setErrorCode(int code);
        int getErrorCode();
        int getUnfullCount();
        string getScore();
    }

    public interface ILine
    {
        SSlot3X3HalloweenSpinResponse getLine();
        int getScore();
    }

    public interface IScreen
    {
        Stack<int>[] getScreen();
    }

    /// <summary>
    /// Offline response with fixed values: error code 1, zero score, zero unfull count, no line
    /// data, and a screen of codes 1..9.
    /// </summary>
    public class TestResponse : ISpinResponse, IScreen, ISpinResponseHistory, ILine
    {
        public TestResponse()
        {
        }

        int ISpinResponse.getErrorCode()
        {
            return 1;
        }

        IList ISpinResponseHistory.getHistory()
        {
            return new SSlot3X3HalloweenHistoryRecordResponse().getHistory();
        }

        List<int> ISpinResponseHistory.getUnopen()
        {
            return new SSlot3X3HalloweenHistoryRecordResponse().getUnopen();
        }

        Stack<int>[] IScreen.getScreen()
        {
            return new Stack<int>[9] { new Stack<int>(new int[] { 1 }), new Stack<int>(new int[] { 2 }), new Stack<int>(new int[] { 3 }), new Stack<int>(new int[] { 4 }), new Stack<int>(new int[] { 5 }), new Stack<int>(new int[] { 6 }), new Stack<int>(new int[] { 7 }), new Stack<int>(new int[] { 8 }), new Stack<int>(new int[] { 9 }) };
        }

        void ISpinResponse.setErrorCode(int code)
        {
        }


        int ISpinResponse.getUnfullCount()
        {
            return 0;
        }

        string ISpinResponse.getScore()
        {
            return "0";
        }

        SSlot3X3HalloweenSpinResponse ILine.getLine()
        {
            return null;
        }

        public int getScore()
        {
            return 0;
        }
    }

    /// <summary>
    /// Runs LineLoop beside the menu's score count and stops it when the count ends.
    /// ShowDoubleLight runs again here, so only lamps changed since CandyShow's call twinkle.
    /// </summary>
    private IEnumerator WaitScore(ISpinResponse response)
    {
        Coroutine coroutine = StartCoroutine(LineLoop(response));
        yield return slotMenu.WaitScore();
        if (coroutine != null)
            StopCoroutine(coroutine);

        ShowDoubleLight(response);
        ShowOneLine.Kill();
        HideOneLine.Kill();
        HidAllLine();
        StopAllAnim();

    }

    /// <summary>
    /// Cycles through every bingo until stopped from WaitScore: label the line's score, twinkle its
    /// double lamp if any, keep it visible for one second while replaying its symbols, fade it out
    /// over 0.4 seconds, then stop those symbols.
    /// </summary>
    private IEnumerator LineLoop(ISpinResponse response)
    {
        if (response.getLine().getBingos().Count == 0)
        {
            yield break;
        }
        HidAllLine();
        StopAllAnim();
        while (true)
        {
            for (int i = 0; i < response.getLine().getBingos().Count; i++)
            {
                int s = int.Parse(response.getLine().getBingos()[i].line);

                if (response.getLine().getBingos()[i].hasdouble)
                {
                    // Doubled wins show half the score times two, e.g. score 40 becomes "20X 2".
                    LineScores[s - 1].text = (response.getLine().getBingos()[i].score / 2).ToString() + "X 2";
                }
                else
                {
                    LineScores[s - 1].text = response.getLine().getBingos()[i].score.ToString();
                }

                if (response.getLine().getBingos()[i].doubleIcon != 0)
                {
                    yield return ShowDoubleLight(response.getLine().getBingos()[i].doubleIcon);

                }

                // Tweens from 1 to 1 over one second, so the line stays fully visible while the
                // setter replays the symbol animations on each update.
                yield return DoTweenExtention.Coroutine(ShowOneLine = DOTween.To((x) =>
                {
                    slotMachine.SymbolAnimPlay(lineData[s]);
                    Lines[s - 1].color = new Color(1, 1, 1, x);
                    LineScores[s - 1].color = new Color(1, 1, 1, x);
                }, 1f, 1f, 1));

                yield return DoTweenExtention.Coroutine(HideOneLine = DOTween.To((x) =>
                {
                    Lines[s - 1].color = new Color(1, 1, 1, x);
                    LineScores[s - 1].color = new Color(1, 1, 1, x);
                }, 1f, 0f, 0.4f));

                yield return StopAnim(lineData[s]);
            }
            HidAllLine();
        }
    }
    public void Spin(SlotMenu menu)
    {
        if (isPlaying)
        {
            Debuger.LogError("重複Spin");
            return;
        }
        StartCoroutine(Play());
    }

    /// <summary>
    /// Restores a seat: machine number, unbonus count, visible symbols, lamp table and maximum bet.
    /// Screen values are 1-based symbol codes, hence the -1 into symbols.
    /// </summary>
    public void SetSeatData(int machineNum, int unbonusCount, Stack<int>[] screen, List<List<Slot3X3HalloweenLightStat>> lights)
    {
        slotMenu.SetMachineNum(machineNum);
        this.unbonusCount.text = unbonusCount.ToString();

        for (int i = 0; i < screen.Length; i++)
        {
            if (i >= slotMachine.SymbolAnims.Length)
                break;
            // Every pop sets the same child 1 sprite, so the last value popped, the bottom of the
            // stack, is what remains shown.
            while (screen[i].Count > 0)
            {
                slotMachine.SymbolAnims[i][1].SetSprite(slotMachine.symbols[screen[i].Pop() - 1]);
            }
        }

        foreach (var light in DoubleLight)
        {
            light.TwinkleFirst(false);
        }

        this.lights = lights;
        slotMenu.SlotBet.Bet = slotMenu.SlotBet.GetBetMax();
    }
    private List<List<Slot3X3HalloweenLightStat>> lights;

    /// <summary>
    /// Bet 0 is skipped because the lamp table is indexed by Bet - 1; otherwise the lamps switch to
    /// that bet's stored states without twinkling.
    /// </summary>
    public void BetChange()
    {
        LightPumpkin.BetChange(slotMenu.SlotBet.Bet);
        if (lights == null)
            return;
        if (slotMenu.SlotBet.Bet == 0)
            return;
        List<Slot3X3HalloweenLightStat> nowLight = lights[slotMenu.SlotBet.Bet - 1];
        for (int i = 0; i < nowLight.Count; i++)
        {
            DoubleLight[nowLight[i].lightType == 0 ? 0 : nowLight[i].lightType - 1].TwinkleFirst(nowLight[i].stat);
        }
        Now_lightstats = nowLight;

    }
    private void OnEnable()
    {
        AudioManager.instance.BGM_Change(BGM.BGM_Halloween, 0.8f, true);
    }

    private void HidAllLine()
    {
        for (int i = 0; i < Lines.Length; i++)
        {
            Lines[i].DOFade(0, 0);
            LineScores[i].DOFade(0, 0);
        }
    }

    IEnumerator StopAnim(int[] num)
    {
        slotMachine.SymbolAnimStop(num);

        yield return null;
    }
    private void StopAllAnim()
    {
        for (int i = 0; i < lineData.Length; i++)
        {
            slotMachine.SymbolAnimStop(lineData[i]);
        }
    }
    private IEnumerator ShowDoubleLight(int num)
    {
        DoubleLight[num == 0 ? 0 : num - 1].Twinkle();
        return null;
    }

    public void Record()
    {
        CSlot3X3HalloweenHistoryRecrodRequest m_request = new CSlot3X3HalloweenHistoryRecrodRequest();
        m_request.setHalltype(User.instance.GameType);
        m_request.setSeatid(User.instance.seatData.CurrentSeatData.getSeatId());

        MessageHandler.instance.send(
        MessageTypeID.C_HALLOWEEN_HISTORYRECORD,
        MessageTypeID.S_HALLOWEEN_HISTORYRECORD_BACK,
        m_request, RecordBack, null, true, ModuleIDType.DYNAMIC, string.Empty, TimeoutState.TIMEOUT_NONE, 0f);
    }
    /// <summary>
    /// On success the history is reversed before the menu stores it.
    /// </summary>
    private void RecordBack(object obj)
    {
        SSlot3X3HalloweenHistoryRecordResponse m_response = obj as SSlot3X3HalloweenHistoryRecordResponse;

        if (MessageErrorCodeManager.instance.CheckReturnSucess(m_response.getErrorCode().ToString(), MessageBoxPos.Msg))
        {
            m_response.setHistoryReverse();
            slotMenu.mRecordAllData = m_response;
        }
    }
}
