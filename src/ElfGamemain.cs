/*
 * Runs the elf slot game's spin cycle as Unity coroutines. A public Spin call starts Play, which
 * runs Process once or repeatedly under auto-play. Each Process spins the reels while a spin
 * request goes to the server, draws the returned board, plays any free-game bonus, then shows line
 * wins and waits for the score to settle. The reels are driven through the setScreen and onAllstop
 * callbacks that slotMachine.Spin hands back, while slotMenu holds bet, score and auto-play state.
 * The isPlaying flag keeps a second Play from starting, and lastScreen keeps the current board for
 * redrawing after a failed spin.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using System.Linq;
using Spine.Unity;

public partial class ElfGamemain : MonoBehaviour
{
    public bool isPlaying { get; private set; }


    public Text unbonusCount;
    public Text freeSpinCount;

    public SlotMenu slotMenu;

    public ElfSlotMachine slotMachine;

    public Elf_SuperSymbol superSymbol;

    public Elf_Scatters scatters;

    public CanvasGroup SlotGroup;

    public Text PaidOnLine;

    public Text LinePays;

    public Text paindScore;

    /// <summary>
    /// When true, Play runs one Process without the money check, SendSpin answers locally with a
    /// TestResponse, and OnEnable leaves the music alone.
    /// </summary>
    public bool isOffline;

    /// <summary>
    /// Board the reels show, kept as copies whose stacks pop in the same order as the originals. It
    /// is set by SetSeatData and by each successful Spin, and redrawn when the server reports an
    /// error.
    /// </summary>
    private System.Collections.Generic.Stack<int>[] lastScreen;

    IEnumerator Play()
    {
        isPlaying = true;
        // A manual spin needs CheckMoney to pass, and offline mode skips that check. Either way,
        // the auto-play loop below then runs for as long as CheckAutoPlay allows.
        if ((!slotMenu.isAutoPlay && slotMenu.CheckMoney()) || isOffline)
        {
            yield return Process();
        }

        while (slotMenu.CheckAutoPlay())
        {
            yield return Process();
            // An AutoCount of int.MaxValue is never decremented, so that count never runs out; any
            // other count goes down by one per finished spin.
            if (slotMenu.AutoCount < int.MaxValue)
            {
                slotMenu.AutoCount--;
            }
            yield return new WaitForSeconds(autopalyRate);
        }

        slotMenu.Idle();
        // Cleared last, after Idle, so Spin(SlotMenu) can only start a new Play once the whole
        // sequence has ended.
        isPlaying = false;
    }

    IEnumerator Process()
    {
        MainStage.ResetGameScore();
        hideAllLine();
        ISpinResponse response = null;
        yield return Spin(r => response = (ISpinResponse)r);
        // A null response means Spin hit a server error; Wins and WaitScore are skipped and the
        // score stays at its reset value.
        if (response == null)
        {
            yield break;
        }
        yield return Wins(response);
        yield return WaitScore(response);
        System.GC.Collect();
    }

    void SendSpin(System.Action<object> onRecv)
    {
        // Offline answers at once with a TestResponse: an empty board, zero score and no lines.
        // Its setErrorCode does nothing, and getErrorCode returns 1 whatever it was given.
        if (isOffline){
            ISpinResponse testdata = new TestResponse();
            testdata.setErrorCode(1);
            onRecv(testdata);
            return;
        }

        CELFSpinRequest request = new CELFSpinRequest();
        // The auto-play settings travel as an ELFOption only when slotMenu.autoPlayData is set;
        // otherwise the option is null.
        ELFOption op = slotMenu.autoPlayData != null ? new ELFOption(slotMenu.autoPlayData) : null;
        request.setBetcount(slotMenu.SlotBet.Bet);
        request.setSeatid(User.instance.seatData.CurrentSeatData.getSeatId());
        request.setHalltype(User.instance.GameType);
        request.setOption(op);
        // The game card's serial is attached only while a card is in use.
        if (ItemBoxController.Instance.IsUseGameCard) {
            request.setItemSn(ItemBoxController.Instance.GetGameCardSn);
        }
        
        // The reply arrives through the callback; Spin waits for it by polling its local response
        // variable.
        MessageHandler.instance.send(MessageTypeID.C_ELF_SLOT_SPIN, MessageTypeID.S_ELF_SLOT_SPIN, request,
        (r) =>
        {
            onRecv(r);
        },
        null);
    }

    IEnumerator Spin(System.Action<object> setResponse)
    {
        // 停輪
        bool isSpining = true;

        System.Action<System.Collections.Generic.Stack<int>[]> setScreen;

        // The reels start before the request is sent, so they spin while the server answers.
        // slotMachine.Spin returns the setScreen callback that lands the reels and writes the
        // all-stop action into slotMenu.onAllstop; the first lambda clears isSpining once they
        // stop.
        slotMachine.Spin(() => { isSpining = false; }, out setScreen, out slotMenu.onAllstop);

        // 等待server
        ISpinResponse response = null;
        SendSpin(r => response = (ISpinResponse)r);

        // Stays here until SendSpin's callback fires; this method applies no timeout.
        yield return new WaitWhile(() => response == null);
        // 檢查Response
        if (!MessageErrorCodeManager.instance.CheckReturnSucess(response.getErrorCode().ToString(), MessageBoxPos.ToLobby))
        {
            // On an error the reels stop on the board they left, and this leaves without calling
            // setResponse, so Process stops at the null response.
            setScreen(lastScreen.Select(s => new System.Collections.Generic.Stack<int>(s.Reverse())).ToArray());
            yield return new WaitWhile(() => isSpining);
            yield break;
        }
        // lastScreen is refreshed only on success. setResponse is called after the reels get their
        // board, so Process receives a response only when the error check passed.
        lastScreen = response.getScreen();
        setScreen(response.getScreen());
        setResponse(response);
        // The response is also stored as the one-round record in slotMenu.mOneRecordData.
        MagicRecord.SetOneData<SELFHistoryDataResponse>(response, ref slotMenu.mOneRecordData);

        // With auto all-stop on, the reels spin for autoAllstopWait seconds (0.5 by default)
        // before being forced to stop.
        if (slotMenu.isAutoAllstop)
        {
            yield return new WaitForSeconds(autoAllstopWait);
        }

        // The predicate runs once per frame until the reels report stopped. In manual play it
        // keeps the all-stop button shown; with auto all-stop it calls onAllstop on every frame
        // until isSpining clears.
        yield return new WaitWhile(
            () =>
            {
                if(!slotMenu.isAutoPlay && response != null)
                {
                    slotMenu.ShowAllstopBtn();
                }
                if (slotMenu.isAutoAllstop)
                {
                    slotMenu.onAllstop();
                }

                return isSpining;
            }
        );

        // Locked once the reels have stopped, before the win display starts.
        slotMenu.LockAllstopBtn();

    }

    IEnumerator Wins(ISpinResponse response)
    {
        // Only a SELFSpinResponse can carry a bonus. A TestResponse casts to null and goes
        // straight to resetting the scatters.
        var _respone = response as SELFSpinResponse;


        yield return new WaitForSeconds(0.1f);
        if(_respone != null && _respone.getBonus() != null)
        {
            yield return FreeSpins(_respone);
            yield return new WaitForSeconds(0.5f);
        }

        scatters.Reset();

    }

    IEnumerator FreeSpins(SELFSpinResponse response)
    {
        var result = response.getBonus();

        yield return slotMenu.CheckAutoPlayBonusStop();
        paindScore.text = result.bonusSymbol.score.ToString();
        // The scatter prize is added to the score right away, then overwritten by the final total
        // at the end of the bonus.
        slotMenu.Score += result.bonusSymbol.score;
        yield return new WaitForSeconds(1);
        paindScore.text = string.Empty;

      
        AudioManager.instance.EffectSound_Play((int)AudioID.event_CutScene, 0.8f, false);

        SlotGroup.alpha = 0.2f;

        yield return scatters.ScatterShow(result.bonusSymbol.screenIDXs);

        FreeGameAnimation.SetActive(true);
        m_Slot.SetActive(false);
        PayLineFarm.SetActive(false);
        // The flag is set and the idle coroutine stopped so that the idle loop cannot overwrite
        // the "FreeGame" animation on track 0.
        isFreeGamePlay = true;
        if (Geniuscoroutine != null)
        {
            StopCoroutine(Geniuscoroutine);
            Geniuscoroutine = null;
        }
        Genius.AnimationState.SetAnimation(0, "FreeGame", false);
        yield return new WaitForSeconds(1);

        AudioManager.instance.EffectSound_Play((int)AudioID.event_vo_014, 0.8f, false);

        yield return new WaitForSeconds(1.5f);

        AudioManager.instance.EffectSound_Play((int)AudioID.event_vo_015, 0.8f, false);

        yield return new WaitForSeconds(0.2f);

        AudioManager.instance.EffectSound_Play((int)AudioID.event_vo_017, 0.8f, false);

        yield return new WaitForSeconds(0.3f);

        ChooseSymbolID = 0;
        // ChooseSymbolID holds the super symbol for the whole bonus: SuperSymbolWin reads it to
        // repaint reels, and it is reset to 0 when the bonus ends.
        ChooseSymbolID = result.superSymbol;

        superSymbol.gameObject.SetActive(true);
        yield return new WaitForSeconds(0.5f);
        yield return superSymbol.RandomSymbol(ChooseSymbolID);

        yield return new WaitForSeconds(0.3f);

        AudioManager.instance.EffectSound_Play((int)AudioID.event_vo_016, 0.8f, false);

        yield return new WaitForSeconds(1.8f);

        TitleController.setNowStay(false);

        // Index 1 of BackGroundSprites is the free-game background; index 0, the main one, is
        // restored after the free games.
        BackGround.sprite = BackGroundSprites[1];


        m_Slot.SetActive(true);
        PayLineFarm.SetActive(true);

        MainFarm.SetActive(false);
        FreeFarm.SetActive(true);

        SlotGroup.alpha = 1;

        // The counter starts at the awarded rounds. Each FreeSpin parses it and takes one off, and
        // retrigger adds rounds, so the text must stay an integer.
        freeSpinCount.text = result.bonusSymbol.rounds.ToString();

        // Cleared before GeniusNormalPlay restarts, because that loop exits at once while the flag
        // is true.
        isFreeGamePlay = false;
        Geniuscoroutine = StartCoroutine(GeniusNormalPlay());
        AudioManager.instance.BGM_Change((int)BGM.p00s64_freeGameMusic, 0.8f, true);
        yield return new WaitForSeconds(0.9f);

        AudioManager.instance.EffectSound_Play((int)AudioID.event_vo_009, 0.8f, false);


        yield return new WaitForSeconds(3);

        yield return new WaitForSeconds(0.5f);
        FreeGameAnimation.SetActive(false);
        

        yield return new WaitForSeconds(0.5f);
        // The free games arrive already resolved in the response and are played in list order;
        // turn is the position IndexOf finds.
        foreach (var freespin in result.freeGames)
        {
            yield return FreeSpin(freespin, result.freeGames.IndexOf(freespin));
        }



        FreeGameEndBoard.gameObject.SetActive(true);
        AudioManager.instance.BGM_Change(BGM.event_empty, 0.8f, true);
        AudioManager.instance.EffectSound_Play((int)AudioID.event_vo_013, 0.8f, false);
        // Replaces the score built up during the free spins with totalscore plus the scatter
        // prize, and that sum is what the end board shows. For example, totalscore 1200 and
        // scatter score 300 show 1500.
        slotMenu.Score = result.totalscore + result.bonusSymbol.score;


        FreeGameScore.text = slotMenu.Score.ToString();
        yield return new WaitForSeconds(4.5f);

        FreeGameEndBoard.SetTrigger("Close_1");

        ChooseSymbolID = 0;

        superSymbol.gameObject.SetActive(false);

        TitleController.setNowStay(true);


        MainFarm.SetActive(true);
        FreeFarm.SetActive(false);

        BackGround.sprite = BackGroundSprites[0];


        superSymbol.gameObject.SetActive(false);
        // Puts back the board of the spin that triggered the bonus, using the class's own
        // setScreen method rather than a reel callback.
        setScreen(response.getScreen());

        yield return new WaitForSeconds(1);
        FreeGameEndBoard.gameObject.SetActive(false);
        System.GC.Collect();
        yield break;

    }
	
    IEnumerator FreeSpin(ELFFreeGameData response,int turn)
    {
        // 停輪
        bool isSpining = true;

        int RandomType = UnityEngine.Random.Range(0, 4);


        System.Action<System.Collections.Generic.Stack<int>[]> setScreen;

        // The true argument marks a free spin. The reel callback is fed at once because the result
        // is already in the bonus data, so there is no server round trip.
        slotMachine.Spin(() => { isSpining = false; }, out setScreen, out slotMenu.onAllstop, true);
        
        freeSpinCount.text = (int.Parse(freeSpinCount.text) - 1).ToString();
        AudioManager.instance.EffectSound_Play((int)AudioID.event_vo_012, 0.8f, false);

        setScreen(((IScreen)response).getScreen());
        yield return new WaitWhile(() => isSpining);


        yield return new WaitForSeconds(0.1f);
        // Three or more scatters on a free spin pay the scatter score and add rounds through
        // retrigger.
        if (response.scatter != null && response.scatter.screenIDXs.Count >= 3)
        {
            paindScore.text = response.scatter.score.ToString();

            slotMenu.Score += response.scatter.score;
            yield return new WaitForSeconds(1);
            paindScore.text = string.Empty;
            yield return retrigger(response.scatter.rounds);
        }

        scatters.Reset();

        // isFreeSpin makes LineWin add this spin's line score to slotMenu.Score. canQuick is
        // false, so the quick-stop button is not armed.
        yield return LineWin(response, false, true);

        PaidOnLine.text = string.Empty;
        slotMachine.SymbolAnimStop();
        SlotGroup.alpha = 1f;
        int score = 0;
        // The super-symbol win needs at least two bingo positions; SuperSymbolWin first repaints
        // the reels that hold them.
        if (response.superSymbolResult.bingoIDXs.Count>=2)
        {
            yield return SuperSymbolWin(response.superSymbolResult.bingoIDXs);
            AudioManager.instance.EffectSound_Play((int)AudioID.event_vo_018, 0.8f, false);
            for (var a=0;a < Lines.Length; a++)
            {
                Lines[a].transform.DOKill();
                Lines[a].transform.DOFadeOut(0);
                // The shown figure grows by a tenth of the super-symbol score per line, using
                // integer division. With a score of 505, each line adds 50, so after four lines it
                // reads 200. SuperSymbolLineWin then adds and shows the full score.
                score += response.superSymbolResult.score/10;
                yield return new WaitForSeconds(0.1f);
                Lines[a].SetActive(true);
                Lines[a].transform.DOFadeIn(0.15f);
                paindScore.text = score.ToString();
                yield return new WaitForSeconds(0.15f);
            }
            yield return SuperSymbolLineWin(response.superSymbolResult.score);
        }
        yield return new WaitForSeconds(0.5f);

        hideAllLine();
        paindScore.text = string.Empty;
        yield break;
    }

    IEnumerator retrigger(int rounds)
    {
        yield return new WaitForSeconds(0.5f);
        // Adds rounds to the number parsed from the counter text; for example, 4 left plus 10
        // rounds shows 14.
        freeSpinCount.text = (int.Parse(freeSpinCount.text) + rounds).ToString();
        FreeGameTen.SetActive(true);
        AudioManager.instance.EffectSound_Play((int)AudioID.event_vo_009, 0.8f, false);
        yield return new WaitForSeconds(3);
        FreeGameTen.SetActive(false);
    }

    IEnumerator SuperSymbolWin(List<int> bingoIDXs)
    {
        yield return new WaitForSeconds(0.5f);

        // Keys are reel indexes, so a reel holding several bingo positions is repainted only once.
        Dictionary<int, bool> temp=new Dictionary<int, bool>();
        for(var i = 0; i < bingoIDXs.Count; i++)
        {
            // A position divided by 3 gives its reel, since the code addresses rows 0 to 2 of
            // SymbolAnims per reel; for example, position 7 is reel 2.
            if (temp.ContainsKey(bingoIDXs[i] / 3))
            {
                continue;
            }

            temp.Add(bingoIDXs[i] / 3, true);
            AudioManager.instance.EffectSound_Play((int)AudioID.event_vo_019, 0.8f, false);
            Rainbows[bingoIDXs[i] / 3].SetActive(true);
            yield return new WaitForSeconds(0.1f);
            // Each of the three rows, 0.1 seconds apart, gets the sprite whose entry in
            // SymbolesIDs equals ChooseSymbolID.
            slotMachine.SymbolAnims[bingoIDXs[i] / 3][0].setSymbol(slotMachine.symbols[slotMachine.SymbolesIDs.IndexOf(ChooseSymbolID)], true);
            yield return new WaitForSeconds(0.1f);
            slotMachine.SymbolAnims[bingoIDXs[i] / 3][1].setSymbol(slotMachine.symbols[slotMachine.SymbolesIDs.IndexOf(ChooseSymbolID)], true);
            yield return new WaitForSeconds(0.1f);
            slotMachine.SymbolAnims[bingoIDXs[i] / 3][2].setSymbol(slotMachine.symbols[slotMachine.SymbolesIDs.IndexOf(ChooseSymbolID)], true);
            yield return new WaitForSeconds(0.5f);
            Rainbows[bingoIDXs[i] / 3].SetActive(false);
        }
        yield return new WaitForSeconds(0.5f);

        yield break;
    }

    IEnumerator SuperSymbolLineWin(int score)
    {
        slotMenu.Score += score;
        paindScore.text = score.ToString();
        yield return new WaitForSeconds(1f);
    }


    /// <summary>
    /// Does nothing unless LineWin has armed stopAllLineWin, which happens only while quick stop is
    /// allowed and lines are animating.
    /// </summary>
    public void OnStopAllLineWinBtnClick()
    {
        if(stopAllLineWin == null)
        {
            return;
        }
        stopAllLineWin();
    }

    /// <summary>
    /// Set by LineWin's quick-stop path; cleared when it runs or when LineLoop finishes LineWin.
    /// </summary>
    System.Action stopAllLineWin;

    /// <summary>
    /// Handle of the running GeniusNormalPlay, kept so that FreeSpins can stop it.
    /// </summary>
    Coroutine Geniuscoroutine;

    IEnumerator WaitScore(ISpinResponse response)
    {
        //判斷分數
        int score = 0;
        // When the score string does not parse, TryParse leaves score at 0 and the failure is only
        // logged.
        if (!int.TryParse(response.getScore(), out score))
        {
            Debuger.LogError("得分字串轉換成int失敗");
        }

        unbonusCount.text = response.getUnfullCount().ToString();
        // Any score of zero or below is shown as 0.
        if (score > 0)
        {
            slotMenu.Score = score;
        }
        else
        {
            slotMenu.Score = 0;
        }

        bool wait = true;
        // LineLoop keeps cycling lines after it calls onEnd, so only the StopCoroutine below ends
        // it.
        var coroutine = StartCoroutine(LineLoop(response, () => wait = false));
        // Only a big win or auto-play waits for LineLoop to reach onEnd. In a manual spin without
        // a big win, slotMenu.WaitScore runs while the line display is still going.
        if (slotMenu.HaveBigWin() || slotMenu.isAutoPlay)
        {
            yield return new WaitWhile(() => wait);
        }


        yield return slotMenu.WaitScore();

        if (coroutine != null) StopCoroutine(coroutine);
        PaidOnLine.text = string.Empty;
        LinePays.text = string.Empty;
        SlotGroup.alpha = 1f;
        slotMachine.SymbolAnimStop();
        hideAllLine();

        var lines = response.SymbolLines();
        // The extra half second between auto spins applies only when this spin had winning lines.
        if (slotMenu.CheckAutoPlay() && lines != null && lines.Count != 0)
        {
            yield return new WaitForSeconds(0.5f);
        }


    }

    IEnumerator LineLoop(ISpinResponse response, System.Action onEnd)
    {
        // Quick stop is off during a big win and in auto-play; only a manual spin without a big
        // win can be cut short.
        bool canQuick = false;
        if (slotMenu.HaveBigWin())
        {
            canQuick = false;
        }
        else
        {
            canQuick = !slotMenu.isAutoPlay;
        }

        yield return LineWin(response, canQuick, false);

        // Cleared so the button does nothing once the all-lines display is over, whether or not it
        // was pressed.
        stopAllLineWin = null;

        if (slotMenu.HaveBigWin())
        {
            AudioManager.instance.BGM_Change(BGM.event_empty, 0.8f, true);
            SlotGroup.alpha = 0.2f;
            yield return slotMenu.BigWin();
            SlotGroup.alpha = 0.35f;
        }
        // Restores the base music, including after BigWin switched to the empty track.
        if (!AudioManager.instance.IsPlaying((int)AudioID.s05b_mgmBackground))
        {
            AudioManager.instance.BGM_Change((int)AudioID.s05b_mgmBackground, 0.8f, true);
        }
        // WaitScore's wait ends here, before the endless per-line cycle begins.
        onEnd();
        var lines = response.SymbolLines();
        if (lines == null || lines.Count == 0)
        {
            SlotGroup.alpha = 1;
            yield break;
        }

        // 沒有大禮了，可以正常跑線 一個就一個。

        while (true){
            for (var a = 0;a < lines.Count; a++)
            {
                var line = lines[a];

                slotMachine.SymbolAnimPlay(line.screenidx.GetRange(0, line.count).ToArray(), true);

                Lines[line.lineID - 1].transform.DOKill();
                Lines[line.lineID - 1].transform.DOFadeOut(0);
                yield return new WaitForSeconds(0.3f);
                Lines[line.lineID - 1].SetActive(true);
                Lines[line.lineID - 1].transform.DOFadeIn(1);
                LinePays.text = string.Format("Line {0} Pays {1} ",line.lineID,line.score);
                AudioManager.instance.EffectSound_Play((int)AudioID.event_vo_020, 0.8f, false);
                yield return new WaitForSeconds(1);
                Lines[line.lineID - 1].SetActive(false);
                slotMachine.SymbolAnimStop();


            }
        }

    }

    IEnumerator LineWin(ILine lineData, bool canQuick = false, bool isFreeSpin = false)
    {

        int tempIdx = startGears.index;
        var lines = lineData.SymbolLines();
        // With no winning lines, nothing waits and the score text is just cleared.
        if (lines != null && lines.Count != 0)
        {
            bool wait = true;
            var coroutine = StartCoroutine(AllLineWinPlay(lineData, () => wait = false));

            if (canQuick)
            {
                // The quick-stop action stops AllLineWinPlay early, ends the farm effect and
                // releases the wait. It then clears itself, so a second press does nothing.
                stopAllLineWin = () =>
                {
                    StopCoroutine(coroutine);
                    wait = false;
                    slotMachine.FarmEnd(true);
                    slotMachine.SymbolAnimStop();
                    paindScore.text = string.Empty;
                    stopAllLineWin = null;
                };
            }
            // In free spins the line score is added here; base-game scores are set by WaitScore
            // instead.
            if (isFreeSpin) {
                slotMenu.Score += lineData.getScore();
            }
            // Returns when AllLineWinPlay calls onEnd or the quick stop clears wait.
            yield return new WaitWhile(() => wait);
            yield return new WaitForSeconds(0.1f);

        }
        else
        {
            paindScore.text = string.Empty;
        }
        paindScore.text = string.Empty;
        slotMachine.SymbolAnimStop();
    }
    /// <summary>
    /// Animates every winning position together, shows the total from getScore and runs the
    /// machine's FarmPlay. It spends 1.5 seconds around FarmEnd before calling onEnd, and LineWin
    /// only starts it when SymbolLines returned a non-empty list.
    /// </summary>
    IEnumerator AllLineWinPlay(ILine lineData, System.Action onEnd)
    {
        SlotGroup.alpha = 0.35f;
        var lines = lineData.SymbolLines();
        PaidOnLine.text = string.Format("Paid On {0} Lines !", lines.Count);
        //豐收Show

        

        for(var a=0;a< lines.Count; a++)
        {
            slotMachine.SymbolAnimPlay(lines[a].screenidx.GetRange(0, lines[a].count).ToArray(),false);
            
        }

        paindScore.text = lineData.getScore().ToString();
        AudioManager.instance.EffectSound_Play((int)AudioID.event_vo_022, 0.8f, false);
        yield return slotMachine.FarmPlay();
        yield return new WaitForSeconds(0.5f);
        slotMachine.FarmEnd();
        yield return new WaitForSeconds(1);
        onEnd();
    }
    public void Spin(SlotMenu menu)
    {
        // A second call while a Play is running is logged and ignored.
        if (isPlaying)
        {
            Debuger.LogError("重複Spin");
            return;
        }
        StartCoroutine(Play());
    }


    #region one seat

    public void SetSeatData(int machineNum ,int unbonusCount, System.Collections.Generic.Stack<int>[] screen)
    {
        slotMenu.SetMachineNum(machineNum);
        this.unbonusCount.text = unbonusCount.ToString();
        // The copies are made before setScreen pops the given stacks empty. Building a stack from
        // the reversed enumeration keeps the same top: a stack with 7 on top, then 3, then 1
        // enumerates 7,3,1; reversed that is 1,3,7, and pushing it gives 7 on top again.
        lastScreen = screen.Select(s => new System.Collections.Generic.Stack<int>(s.Reverse())).ToArray();
        setScreen(screen);
    }

    public void StartGenius()
    {
        // Starts the idle loop and keeps its handle so FreeSpins can stop it.
        Geniuscoroutine = StartCoroutine(GeniusNormalPlay());
    }

    /// <summary>
    /// Fills the reels from per-reel stacks and leaves every stack empty; reels beyond
    /// SymbolAnims.Length are ignored.
    /// </summary>
    void setScreen(System.Collections.Generic.Stack<int>[] screen)
    {
        for (var a = 0; a < screen.Length; a++)
        {
            if (a >= slotMachine.SymbolAnims.Length)
            {
                break;
            }
            while (screen[a].Count > 0)
            {
                // The row index is read before Pop. So the top of a three-symbol stack goes to row
                // 2, the next to row 1 and the bottom to row 0, and each id is looked up in
                // SymbolesIDs to pick its sprite from symbols.
                slotMachine.SymbolAnims[a][screen[a].Count - 1].setSymbol(slotMachine.symbols[slotMachine.SymbolesIDs.IndexOf(screen[a].Pop())], false);
            }
        }
    }
    #endregion

    /// <summary>
    /// Offline response: five empty reels, score "0" and 0, no lines, an unfull count of 0, and
    /// error code 1. History and unopen lists come from a new SELFHistoryDataResponse.
    /// </summary>
    public class TestResponse : ISpinResponse
        , IScreen, ISpinResponseHistory, ILine
    {
        int ISpinResponse.getErrorCode()
        {
            return 1;
        }

        System.Collections.IList ISpinResponseHistory.getHistory()
        {
            SELFHistoryDataResponse testresponse = new SELFHistoryDataResponse();
            return testresponse.getHistory();
        }

        List<int> ISpinResponseHistory.getUnopen()
        {
            SELFHistoryDataResponse testresponse = new SELFHistoryDataResponse();
            return testresponse.getUnopen();
        }

        System.Collections.Generic.Stack<int>[] IScreen.getScreen()
        {
            return new System.Collections.Generic.Stack<int>[] {
                new System.Collections.Generic.Stack<int>(new int[]{ } ),
                new System.Collections.Generic.Stack<int>(new int[]{ } ),
                new System.Collections.Generic.Stack<int>(new int[]{ } ),
                new System.Collections.Generic.Stack<int>(new int[]{} ),
                new System.Collections.Generic.Stack<int>(new int[]{ } ),


        };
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

        /// <summary>
        /// This int getScore serves ILine and the string one serves ISpinResponse: WaitScore parses
        /// the string, while LineWin and AllLineWinPlay read the int.
        /// </summary>
        public int getScore()
        {
            return 0;
        }

        public System.Collections.Generic.List<ELFBingoLine> SymbolLines()
        {
            return new System.Collections.Generic.List<ELFBingoLine>();
        }


    }


}


public partial class ElfGamemain
{

    public int ChooseSymbolID;

    public Sprite[] BackGroundSprites;

    public Image BackGround;

    public GameObject MainFarm;

    public GameObject FreeFarm;
    public GameObject[] Lines;
    public GameObject[] Rainbows;

    public Elf_TitleController TitleController;


    public Text BetText;

    public Animator FreeGameEndBoard;
    public Text FreeGameScore;
    public GameObject FreeGameAnimation;
    public GameObject FreeGameTen;

    public GameObject m_Mask;
    public GameObject m_Slot;
    public GameObject PayLineFarm;





    void OnEnable()
    {
        // The music is switched only when online, but the texts are cleared on every enable.
        if (!isOffline)
        {
            AudioManager.instance.BGM_Change((int)AudioID.s05b_mgmBackground, 0.8f, true);
        }
        PaidOnLine.text = string.Empty;
        LinePays.text = string.Empty;
        BetText.text = string.Empty;

        
        
    }


    public void BetChange()
    {
        // A zero bet hides all lines and clears the text. Any other bet shows every line and ten
        // times the bet, for example 50 for a bet of 5.
        if (slotMenu.SlotBet.Bet == 0)
        {
            BetText.text = string.Empty;
            hideAllLine();
        }
        else{
            showAllLine();
            BetText.text = (slotMenu.SlotBet.Bet * 10).ToString();
        }
    }

    void showAllLine()
    {
        for (var a = 0; a < Lines.Length; a++)
        {
            
            Lines[a].transform.DOFadeIn(0);
            Lines[a].SetActive(true);
        }
    }

    /// <summary>
    /// Called at the start of each Process and after every line display, so no line stays visible
    /// into the next spin.
    /// </summary>
    void hideAllLine()
    {
        for (var a = 0; a < Lines.Length; a++)
        {
            Lines[a].transform.DOFadeIn(0);
            Lines[a].SetActive(false);
        }
    }


    /// <summary>
    /// autoAllstopWait is the delay before auto all-stop is forced; autopalyRate is the pause
    /// between auto spins.
    /// </summary>
    public float autoAllstopWait = 0.5f;
    public float autopalyRate = 0.5f;
    public float lineLoopRate = 0.5f;
    /// <summary>
    /// While true, GeniusNormalPlay changes no animation and leaves its loop after the current
    /// wait.
    /// </summary>
    private bool isFreeGamePlay = false;
    public Spine.Unity.SkeletonGraphic Genius;

    IEnumerator GeniusNormalPlay()
    {
        int waitingTime = 0;
        int pipiTime = 0;
        int action = 0;
        if (!Genius.gameObject.activeSelf)
        {
            Genius.gameObject.SetActive(true);
        }

        Genius.Skeleton.SetToSetupPose();
        Genius.AnimationState.ClearTracks();

        while (!isFreeGamePlay)
        {
            // Random.Range with ints excludes the upper bound, so the wait is 7 to 12 whole
            // seconds, action is 0 or 1, and the piping loop lasts 7 to 9 seconds.
            waitingTime = UnityEngine.Random.Range(7, 13);
            // Each SetAnimation re-checks the flag because it can turn true during any wait.
            if (!isFreeGamePlay)
            {
                Genius.AnimationState.SetAnimation(0, "wait", true);
            }
            yield return new WaitForSeconds(waitingTime);
            action = UnityEngine.Random.Range(0, 2);

            if (action == 0)
            {
                if (!isFreeGamePlay)
                {
                    Genius.AnimationState.SetAnimation(0, "sleep", false);
                }
                yield return new WaitForSeconds(2.5f);
            }
            else
            {
                pipiTime = UnityEngine.Random.Range(7, 10);
                if (!isFreeGamePlay)
                {
                    Genius.AnimationState.SetAnimation(0, "piping after", false);
                }
                yield return new WaitForSeconds(0.5f);

                if (!isFreeGamePlay)
                {
                    Genius.AnimationState.SetAnimation(0, "piping(loop)", true);
                }
                yield return new WaitForSeconds(pipiTime);

                if (!isFreeGamePlay)
                {
                    Genius.AnimationState.SetAnimation(0, "piping before", false);
                }
                yield return new WaitForSeconds(0.5f);
            }
        }
    }
    public GearsGameObject startGears;

}

public partial class ElfGamemain
{
    public interface IScreen
    {
        System.Collections.Generic.Stack<int>[] getScreen();
    }

    public interface ILine
    {
        int getScore();
        System.Collections.Generic.List<ELFBingoLine> SymbolLines();
    }



    /// <summary>
    /// ISpinResponse joins board, history and line data; its string getScore is separate from
    /// ILine's int getScore.
    /// </summary>
    public interface ISpinResponse : IScreen, ISpinResponseHistory, ILine
    {
        void setErrorCode(int code);
        int getErrorCode();

        int getUnfullCount();

        string getScore();
    }
}
