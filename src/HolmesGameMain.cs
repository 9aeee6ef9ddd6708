/*
 * Runs the slot machine's play cycle as Unity coroutines. Spin starts Play, which runs Process
 * once for a manual spin and then again for each auto-play round. Each Process sends a spin
 * request, or builds a canned TestResponse when offline, and lands the reels on the returned
 * screen. It then runs the roulette when the response carries a bonus result, plays the line wins,
 * and finally loops line highlights while the menu counts up the score. The roulette leads to a
 * vault bonus, a series of free spins or a flat score award. Fields such as lastScreen,
 * isRouletteSpin and RoundCount carry state between these coroutines, and isPlaying keeps a second
 * Play from starting while one runs.
 */
using DG.Tweening;
using P31;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UCSS.Lobby;
using UCSS.NetMsg;
using UnityEngine;
using UnityEngine.UI;
public class HolmesGameMain : MonoBehaviour
{
    public SlotMenu slotMenu;
    public HolmesSlotMachine slotMachine;
    public Animator AnimationAll;
    public Animator RouletteAnimator;
    public CanvasGroup Roulette;
    public CanvasGroup RouletteEffect;
    public Text PaidOnLine;
    public Text LinePays;
    public Text paindScore;
    public Text paindScore_Rate;
    public Animator paindScore_RateAnimator;
    public Text unbonusCount;
    public Text freeSpinCount;
    public GameObject unbonusCountObj;
    public GameObject freeSpinCountObj;
    public GameObject SlotBoard;
    public GameObject Title;
    public GameObject AllLine;
    public GameObject LineObj;
    /// <summary>
    /// Reset to zero at the start of each free-spin series.
    /// </summary>
    public int ClueCount = 0;
    /// <summary>
    /// When true, SendSpin answers with a TestResponse instead of using the network, Play runs the
    /// first spin without the money check, and OnEnable leaves the background music unchanged.
    /// </summary>
    public bool isOffline = false;
    public Text freeSpinScore;
    public Text BetText;
    /// <summary>
    /// Set for the whole run of Play; Spin(SlotMenu) refuses to start another Play while it is
    /// true.
    /// </summary>
    public bool isPlaying { get; private set; }
    /// <summary>
    /// 轉盤
    /// </summary>
    public Holmes_Roulette m_Roulette;
    /// <summary>
    /// 大英博物館
    /// </summary>
    public Holmes_VAULT BonusGameMain;
    public HolmesLine lineController;
    public Shader LineShader;
    /// <summary>
    /// 結算介面
    /// </summary>
    public Holmes_Settlement[] Settlements;
    //base spin
    public float autoAllstopWait = 0.5f;
    /// <summary>
    /// Pause in seconds after each auto-play spin, before the next CheckAutoPlay.
    /// </summary>
    public float autopalyRate = 0.5f;

    public float allLineRate = 0.1f;
    public float allLineTime = 0.1f;
    public float lineLoopRate = 0.5f;

    public GameObject MainBoard;
    public GameObject BonusBoard;
    /// <summary>
    /// FreeSpins shows every mask when a series starts, and setClue hides them from the front.
    /// </summary>
    public GameObject[] ClueMasks;

    public ButtonEx RouletteSpinBtn;
    public Image RouletteSpinBtnMask;
    public Animator RonudAnimator;
    public Text Round_Text;
    public Text CountDownTime;
    public Text SpinText;
    public Animator TurntableAnimator;
    /// <summary>
    /// Gate that RouletteSpin waits on. It is set by RouletteSpinClick, by the countdown running
    /// out, or at once under auto-play.
    /// </summary>
    private bool isRouletteSpin = false;
    /// <summary>
    /// Free-spin round number shown in Round_Text. FreeSpins resets it and each FreeSpin adds one
    /// before showing the banner.
    /// </summary>
    private int RoundCount = 0;
    /// <summary>
    /// Screen of the last accepted spin, seeded by SetSeatData. Spin lands the reels back on it
    /// when the server refuses a spin.
    /// </summary>
    private List<int> lastScreen;

    public GearsGameObject startGears;

    #region spin
    /// <summary>
    /// The first branch runs only for a manual spin that passes CheckMoney, or for any spin when
    /// offline. With auto-play on, that branch is skipped and every spin comes from the while loop,
    /// which keeps going as long as slotMenu.CheckAutoPlay allows.
    /// </summary>
    IEnumerator Play()
    {
        isPlaying = true;
        if ((slotMenu.isAutoPlay == false && slotMenu.CheckMoney()) || isOffline)
        {
            yield return Process();
        }
        while (slotMenu.CheckAutoPlay())
        {
            yield return Process();
            // int.MaxValue is never decremented, so it works as an endless auto-play count. For
            // example, a count of 10 becomes 9 after one spin.
            if (slotMenu.AutoCount < int.MaxValue)
            {
                slotMenu.AutoCount--;
            }

            yield return new WaitForSeconds(autopalyRate);
        }
        // Returns the menu to idle and clears isPlaying, so the next Spin call is accepted.
        slotMenu.Idle();
        isPlaying = false;
    }
    IEnumerator Process()
    {
        // Clears the score from the previous round before this spin adds line and roulette
        // winnings to slotMenu.Score.
        MainStage.ResetGameScore();

        ISpinResponse response = null;
        // Process depends on Spin calling setResponse; if the error-code check fails Spin exits
        // early, response stays null and the spin ends here.
        yield return Spin(r =>
        {
            response = (ISpinResponse)r;
        });
        // A null response means Spin left early on a failed error-code check, so no wins, big-win
        // animation or score wait are played.
        if (response == null)
        {
            yield break;
        }

        yield return Wins(response);

        WinType winType;
        // GetBigWinType compares the score gathered by Wins with the bet. When it qualifies, the
        // music switches to event_empty before BigWin runs.
        if (JPWinUI.GetBigWinType(slotMenu.Score, slotMenu.SlotBet.BetMoney, out winType))
        {
            AudioManager.instance.BGM_Change(BGM.event_empty);
        }
        //大獎動畫
        yield return slotMenu.BigWin();
        // Switches back to the main-game track only if it is not already playing, so a running
        // track is not restarted.
        if (!AudioManager.instance.IsPlaying((int)BGM.holmes_mainGame))
        {
            AudioManager.instance.BGM_Change((int)BGM.holmes_mainGame);
        }
        //等待完成
        yield return WaitScore(response);
        // Forces a full garbage collection at the end of every spin, between rounds.
        System.GC.Collect();
    }
    void SendSpin(System.Action<object> onRecv)
    {
        // Offline, the callback runs synchronously with a TestResponse, so the WaitWhile in Spin
        // passes on its first check.
        if (isOffline)
        {
            ISpinResponse testresult = new TestResponse();
            testresult.setErrorCode(1);
            onRecv(testresult);
            return;
        }
        CHOLMESSpinRequest send = new CHOLMESSpinRequest();

        // The auto-play option is sent only when slotMenu has autoPlayData; otherwise the request
        // carries null.
        var _option = slotMenu.autoPlayData == null ? null : new HOLMESOption(slotMenu.autoPlayData);

        send.setBetcount(slotMenu.SlotBet.Bet);
        send.setSeatid(User.instance.seatData.CurrentSeatData.getSeatId());
        send.setHalltype(User.instance.GameType);
        send.setOption(_option);
        // The game-card item serial is attached only while a game card is in use.
        if (ItemBoxController.Instance.IsUseGameCard)
        {
            send.setItemSn(ItemBoxController.Instance.GetGameCardSn);

        }
        // Expects S_HOLMES_SLOT_SPIN as the reply and hands it to onRecv. The call has a 20-second
        // timeout and uses TimeoutState.TIMEOUT_RETURN_LOBBY.
        MessageHandler.instance.send(MessageTypeID.C_HOLMES_SLOT_SPIN, MessageTypeID.S_HOLMES_SLOT_SPIN, send, r =>
        {
            onRecv(r);
        }, (VoidDelegate)null, false, ModuleIDType.DYNAMIC, string.Empty, TimeoutState.TIMEOUT_RETURN_LOBBY, 20f);
    }
    /// <summary>
    /// The reels start spinning before the request is sent, so the spin animation covers the
    /// network wait. slotMachine.Spin returns a setScreen delegate that lands the reels and stores
    /// an all-stop action in slotMenu.onAllstop. This local setScreen hides the class's setScreen
    /// method inside this coroutine. setResponse is called only after a successful check, and
    /// Process relies on that call to go on.
    /// </summary>
    IEnumerator Spin(System.Action<object> setResponse)
    {
        //操拉桿音效
        AudioManager.instance.EffectSound_Play((int)Effect.holmes_hendle, 0.8f, false, 0f);
        AllLine.SetActive(false);
        slotMachine.HideScatter();
        bool isSpining = true;
        System.Action<Stack<int>[]> setScreen;
        slotMachine.Spin(() =>
        {
            isSpining = false;
        }, false, out setScreen, out slotMenu.onAllstop);
        ISpinResponse response = null;
        SendSpin(r =>
        {
            response = (ISpinResponse)r;
        });
        // Waits each frame until SendSpin's callback has stored a reply.
        yield return new WaitWhile(() => response == null);
        // The error code is passed as a string. A failed check shows a message box placed with
        // MessageBoxPos.ToLobby.
        if (!MessageErrorCodeManager.instance.CheckReturnSucess(response.getErrorCode().ToString(), MessageBoxPos.ToLobby))
        {
            // A refused spin stops the reels on the board they left.
            setScreen(getScreenToGame(lastScreen, false));
            // Waits for the reels to finish stopping before leaving, so Play does not go on while
            // they still move. Landing needs lastScreen, which is set by SetSeatData or by an
            // earlier accepted spin.
            yield return new WaitWhile(() => isSpining);
            yield break;
        }
        var Response = response as SHOLMESSpinResponse;
        // Stored before landing, so a later refused spin can go back to this board.
        lastScreen = response.getScreenList();
        // Hands the flat list to the slot machine before the reels are given the padded stacks
        // that getScreenToGame builds from it.
        slotMachine.setTempScreen(response.getScreenList(), false);
        setScreen(getScreenToGame(response.getScreenList(), false));
        setResponse(response);
        MagicRecord.SetOneData<SHOLMESHistoryDataResponse>(response, ref slotMenu.mOneRecordData);
        //快轉時先等待再停止
        if (slotMenu.isAutoAllstop)
        {
            yield return new WaitForSeconds(autoAllstopWait);
        }
        // The predicate runs every frame until the reels report stopped. It shows the all-stop
        // button for manual spins, and under auto all-stop it calls onAllstop on each frame.
        yield return new WaitWhile(() =>
        {
            if (slotMenu.isAutoPlay == false && response != null)
            {
                slotMenu.ShowAllstopBtn();
            }
            if(slotMenu.isAutoAllstop)
            {
                slotMenu.onAllstop();
            }
            return isSpining;
        });
        // Locks the all-stop button once the reels have stopped.
        slotMenu.LockAllstopBtn();
    }

    IEnumerator Wins(ISpinResponse response)
    {
        yield return new WaitForSeconds(0.15f);
        SHOLMESSpinResponse _response = response as SHOLMESSpinResponse;
        // A bonus result plays the roulette before the normal line wins of the same spin.
        if (_response.getBouns() != null)
        {
            yield return RouletteSpin(_response);
        }
        yield return new WaitForSeconds(0.15f);
        // canQuick is true only for manual spins. This is the base-game call, so the score is
        // shown without a multiplier.
        yield return LineWin(response, _response.getScreenList(),(slotMenu.isAutoPlay == false),false);
        // Shows the unfull count from the response once the line wins are done.
        unbonusCount.text = response.getUnfullCount().ToString();
    }

    #region RouletteSpin
    IEnumerator RouletteSpin(SHOLMESSpinResponse response)
    {
        // Resets the gate and keeps the button disabled while the intro plays. The mask is set to
        // alpha 0 at once and then shown.
        isRouletteSpin = false;
        RouletteSpinBtn.interactable = false;
        RouletteSpinBtnMask.DOFade(0, 0);
        RouletteSpinBtnMask.gameObject.SetActive(true);
        yield return new WaitForSeconds(1);
        slotMachine.ScatterLoop();
        AudioManager.instance.EffectSound_Play((int)Effect.holmes_BonusSymbol, 0.8f, false, 0f);
        AudioManager.instance.BGM_Change(BGM.event_empty);
        yield return new WaitForSeconds(3);
        // Lets the menu step in on auto-play before the bonus goes on.
        yield return slotMenu.CheckAutoPlayBonusStop();
        slotMachine.HideScatter();
        // Slides the reel board down to y -550 over 0.5 s to make room for the wheel. Each bonus
        // branch moves it back to -20.
        SlotBoard.transform.DOLocalMoveY(-550, 0.5f);
        Title.SetActive(false);
        HOLMESBonusResult BonusResult = response.getBouns();
        // Total bet in money. For example, Bet 3 with oneBetMoney 50 gives 150, which is used for
        // the wheel labels and the score-award multiplier.
        int betMoney = slotMenu.SlotBet.Bet * slotMenu.oneBetMoney;
        // Gives the wheel its segment labels, the index it must stop on, and the bet.
        m_Roulette.setRoulette(BonusResult.roulette, BonusResult.rouletteBingoIDX, betMoney);
        AnimationAll.SetTrigger("Roulette");
        yield return new WaitForSeconds(1);
        // The waits below time the sounds to the turntable animation, about 8.5 s from Open until
        // the button is enabled.
        TurntableAnimator.SetTrigger("Open");
        AudioManager.instance.EffectSound_Play((int)Effect.holmes_turntableRotation, 0.8f, false, 0f);
        yield return new WaitForSeconds(3.1f);
        AudioManager.instance.EffectSound_Play((int)Effect.holmes_rouletteGets, 0.8f, false, 0f);
        yield return new WaitForSeconds(1.9f);
        AudioManager.instance.EffectSound_Play((int)Effect.holmes_rouletteShowText, 0.8f, false, 0f);
        yield return new WaitForSeconds(1.5f);
        AudioManager.instance.EffectSound_Play((int)Effect.holmes_rouletteSpinTextAppears, 0.8f, false, 0f);
        yield return new WaitForSeconds(1);
        RouletteSpinBtn.interactable = true;
        // Pulses the mask between its current alpha and 0.6 with no end (loops -1, Yoyo) until
        // DOKill stops it.
        RouletteSpinBtnMask.DOFade(0.6f, 0.5f).SetLoops(-1, LoopType.Yoyo);
        // Under auto-play, the gate opens at once and the wheel spins after 2 s. Otherwise a
        // 5-second countdown runs beside this coroutine while the player may press the button.
        if (slotMenu.isAutoPlay)
        {
            isRouletteSpin = true;
            RouletteSpinBtn.interactable = false;
            RouletteSpinBtnMask.DOKill();
            RouletteSpinBtnMask.gameObject.SetActive(false);
            yield return new WaitForSeconds(2f);            
        }
        else
        {
            StartCoroutine(RoultteSpinCountDown());
        }
        yield return new WaitWhile(()=>isRouletteSpin==false);
        yield return m_Roulette.Spin();
        AudioManager.instance.EffectSound_Play((int)Effect.holmes_SpinResult, 0.8f, false, 0f);
        // The winning segment's label picks the branch. "VAULT" starts the vault bonus, "FREE"
        // starts the free spins, and any other label is a score.
        switch (BonusResult.roulette[BonusResult.rouletteBingoIDX])//選到什麼
        {
            case "VAULT":
                //大英博物館
                OpenRouletteEffect("Bonus");
                AnimationAll.SetTrigger("BonusGameEnter");
                yield return Bonus(BonusResult);
                break;
            case "FREE":
                //Free Game
                OpenRouletteEffect("Free");
                yield return new WaitForSeconds(1);
                AnimationAll.SetTrigger("FreeGameEnter");
                yield return FreeSpins(BonusResult, response);
                break;
            default://分數
                OpenRouletteEffect("Main");
                // Any label other than VAULT or FREE must parse as a whole number, or int.Parse
                // throws. For example, "3000" adds 3000 to slotMenu.Score.
                int score = int.Parse(BonusResult.roulette[BonusResult.rouletteBingoIDX]);
                slotMenu.Score += score;
                yield return new WaitForSeconds(3);
                CloseRouletteEffect();
                // Integer division. For example, 3000 / 150 gives 20, so the panel reads "150 X
                // 20" and "= 3000", while 1000 / 150 truncates to 6. A betMoney of zero would
                // throw here.
                int rate = score / betMoney;
                Settlements[1].setText(string.Format("{0} X {1}", betMoney, rate), "= " + score.ToString());
                Settlements[1].Open();
                AudioManager.instance.BGM_Change(BGM.event_empty);
                AudioManager.instance.EffectSound_Play((int)Effect.holmes_SettlementShow, 0.8f, false, 0f);
                paindScore.text = string.Empty;
                TurntableAnimator.SetTrigger("Close");
                yield return new WaitForSeconds(5);
                // Settlement panel 1 is used for roulette score awards and panel 0 for free-spin
                // totals.
                Settlements[1].Hide();
                AnimationAll.SetTrigger("MainGame");
                yield return SlotBoard.transform.DOLocalMoveY(-20, 0.5f);
                break;
        }
        // Brings the title back after whichever branch ran.
        Title.SetActive(true);
        yield return new WaitForSeconds(0.1f);
    }
    /// <summary>
    /// Counts down from 5 and plays a tick once per second. It stops early when the gate is opened
    /// by a click. For example, with no click the display reads 5, 4, 3, 2, 1 and then 0 after five
    /// seconds, and the loop ends.
    /// </summary>
    IEnumerator RoultteSpinCountDown()
    {
        int time = 5;
        CountDownTime.text = time.ToString();
        SpinText.gameObject.SetActive(true);
        while (time > 0 && isRouletteSpin == false)
        {
            AudioManager.instance.EffectSound_Play((int)Effect.holmes_BonusSpinTiming, 0.8f, false, 0f);
            yield return new WaitForSeconds(1);
            time--;
            CountDownTime.text = time.ToString();
        }
        // Opens the gate and clears the button, mask and texts the same way RouletteSpinClick
        // does, so both paths leave the same state.
        isRouletteSpin = true;
        RouletteSpinBtn.interactable = false;
        RouletteSpinBtnMask.DOKill();
        RouletteSpinBtnMask.gameObject.SetActive(false);
        CountDownTime.text = string.Empty;
        SpinText.gameObject.SetActive(false);
        StopCoroutine(RoultteSpinCountDown());
    }
    /// <summary>
    /// Used with the triggers "Bonus", "Free" and "Main". The alpha is set to 1 because OnEnable
    /// starts it at 0.
    /// </summary>
    void OpenRouletteEffect(string triggerName)
    {
        RouletteEffect.gameObject.SetActive(true);
        RouletteAnimator.SetTrigger(triggerName);
        RouletteEffect.alpha = 1;
    }
    void CloseRouletteEffect()
    {
        RouletteEffect.DOFade(0, 0.5f);
        RouletteEffect.gameObject.SetActive(false);
    }
    #endregion
    #region FreeSpins
    /// <summary>
    /// response holds the free games and their total, and iScreen is the spin that triggered them.
    /// After the intro, the main board is swapped for the bonus board and every entry in freeGames
    /// is played in order. The total is then shown, and the main board is put back on the
    /// triggering spin's screen.
    /// </summary>
    IEnumerator FreeSpins(HOLMESBonusResult response,IScreen iScreen)
    {
        AudioManager.instance.EffectSound_Play((int)Effect.holmes_sign, 0.8f, false, 0f);
        AudioManager.instance.EffectSound_Play((int)Effect.holmes_freeSpinEnter, 0.8f, false, 0f);
        yield return new WaitForSeconds(1);
        AudioManager.instance.EffectSound_Play((int)Effect.holmes_roundToZero, 0.8f, false, 0f);
        TurntableAnimator.SetTrigger("Close");
        yield return new WaitForSeconds(1);
        CloseRouletteEffect();
        yield return new WaitForSeconds(2);
        AudioManager.instance.BGM_Change((int)BGM.holmes_freeGame);
        yield return new WaitForSeconds(2);
        // Shows every clue mask so the series starts with none revealed.
        for (int i = 0; i < ClueMasks.Length; i++)
        {
            ClueMasks[i].SetActive(true);
        }
        MainBoard.SetActive(false);
        BonusBoard.SetActive(true);
        SlotBoard.transform.DOLocalMoveY(-20, 0.5f);
        yield return new WaitForSeconds(1);
        ClueCount = 0;
        RoundCount = 0;
        // Each entry plays as one FreeSpin with its position in freeGames.
        foreach (var freespin in response.freeGames)
        {
            yield return FreeSpin(freespin, response.freeGames.IndexOf(freespin));
        }
        yield return new WaitForSeconds(1);
        // Settlement panel 0 shows the series total from the bonus result. The second text is left
        // empty.
        Settlements[0].setText(response.totalscore.ToString(), string.Empty);
        AudioManager.instance.BGM_Change(BGM.event_empty);
        Settlements[0].Open();
        AudioManager.instance.EffectSound_Play((int)Effect.holmes_SettlementShow, 0.8f, false, 0f);
        yield return new WaitForSeconds(1);
        SlotBoard.transform.DOLocalMoveY(-550, 0.5f);
        yield return new WaitForSeconds(4);
        Settlements[0].Hide();
        AnimationAll.SetTrigger("MainGame");
        // Restores the board of the spin that started the bonus. setScreen here is the class
        // method, and it empties the stacks returned by iScreen.getScreen.
        slotMachine.setTempScreen(iScreen.getScreenList(),false);
        setScreen(iScreen.getScreen());
        MainBoard.SetActive(true);
        BonusBoard.SetActive(false);
        SlotBoard.transform.DOLocalMoveY(-20, 0.5f);
    }

    /// <summary>
    /// Hides the first count masks, up to the length of the array. For example, count 2 with five
    /// masks hides masks 0 and 1, and a count of zero or less hides none.
    /// </summary>
    public void setClue(int count)
    {

        for (int i = 0; i < count; i++)
        {
            if (i >= ClueMasks.Length)
            {
                break;
            }
            ClueMasks[i].SetActive(false);
        }


    }

    /// <summary>
    /// Shows the round banner for about 1.4 s, then spins in free-game mode and lands at once on
    /// the precomputed screen with no request sent. The wins use bingoLineMulti as the multiplier.
    /// </summary>
    IEnumerator FreeSpin(HOLMESFreeGameData response, int turn)
    {
        yield return new WaitForSeconds(0.1f);
        RoundCount++;
        Round_Text.text = RoundCount.ToString();
        RonudAnimator.gameObject.SetActive(true);
        yield return new WaitForSeconds(0.9f);
        RonudAnimator.SetTrigger("Close");
        yield return new WaitForSeconds(0.5f);
        RonudAnimator.gameObject.SetActive(false);
        bool isSpining = true;
        System.Action<Stack<int>[]> setScreen;
        slotMachine.Spin(() =>
        {
            isSpining = false;
        }, true, out setScreen, out slotMenu.onAllstop);
        // Free-game screens are padded with getScreenToGame's free-game rules, which only complete
        // a cut-off tall symbol.
        slotMachine.setTempScreen(response.getScreenList(), true);
        setScreen(getScreenToGame(response.getScreenList(), true));
        yield return new WaitWhile(() => isSpining);
        yield return new WaitForSeconds(0.1f);
        // canQuick is false here. The entry's lineResult supplies the lines and score.
        yield return LineWin(response.lineResult, response.getScreenList(), false, true, response.bingoLineMulti);
        yield return new WaitForSeconds(0.5f);
        PaidOnLine.text = string.Empty;
        slotMachine.SymbolSpineAnimStop(false);
        HidAllLine();
        System.GC.Collect();
    }

    #endregion
    #region Bonus
    /// <summary>
    /// Resets the vault and waits out the intro and music change before the vault game runs. The
    /// lambda is passed so BonusPlay reads the auto-play state each time it checks, not once at the
    /// start.
    /// </summary>
    IEnumerator Bonus(HOLMESBonusResult response)
    {
        BonusGameMain.ResetAll();
        yield return new WaitForSeconds(0.5f);
        AudioManager.instance.EffectSound_Play((int)Effect.holmes_Pickhistobonus, 0.8f, false, 0f);
        yield return new WaitForSeconds(1.5f);
        TurntableAnimator.SetTrigger("Close");
        CloseRouletteEffect();
        AudioManager.instance.BGM_Change((int)BGM.holmes_VaultGame);
        yield return new WaitForSeconds(2);
        yield return BonusGameMain.BonusPlay(()=>slotMenu.isAutoPlay,response);
        yield return SlotBoard.transform.DOLocalMoveY(-20, 0.5f);
    }
    #endregion
    /// <summary>
    /// Lights every cell of every winning line with the "All" effect and plays each cell's spine
    /// animation for the symbol ID at that cell. It shows the score, waits 1.7 s and adds the full
    /// score to slotMenu.Score. With no lines, it only clears the score texts.
    /// </summary>
    IEnumerator LineWin(ILine lineData, List<int> screen,bool canQuick = false, bool isFreeSpin = false,int Rate=1)
    {
        HidAllLine();
        var SymbolLines = lineData.SymbolLines();
        if (SymbolLines != null && SymbolLines.Count != 0)
        {
            AudioManager.instance.EffectSound_Play((int)Effect.holmes_LineEffect, 0.8f, false, 0f);
            PaidOnLine.text = string.Format("Paid On {0} Lines !", SymbolLines.Count);
            for (int index = 0; index < SymbolLines.Count; index++)
            {
                var Line = SymbolLines[index];
                for (int i = 0; i < Line.count; i++)
                {
                    slotMachine.SymbolEffects[Line.screenidx[i]].gameObject.SetActive(true);
                    slotMachine.SymbolEffects[Line.screenidx[i]].SetTrigger("All");
                    int symbolID = screen[Line.screenidx[i]];
                    slotMachine.SymbolSpineAnimPlay(Line.screenidx[i], symbolID);
                }

            }

            if (!isFreeSpin)
            {
                // In the base game the full line score is shown.
                paindScore.text = lineData.getScore().ToString();
            }
            else
            {
                
                // In free spins the displayed score is divided by Rate so the multiplier badge can
                // follow it. For example, a score of 600 at Rate 3 shows "200" and then "X3".
                paindScore.text = (lineData.getScore()/Rate).ToString();
            }
            if (isFreeSpin && Rate > 0)
            {
                yield return new WaitForSeconds(0.5f);
                paindScore_Rate.text = "X" + Rate.ToString();
                paindScore_RateAnimator.gameObject.SetActive(true);
                // Picks the badge style: Rate 1 to 5 uses trigger "1", 6 to 10 uses "2", and 11 or
                // more uses "3".
                if (Rate <= 5)
                {
                    paindScore_RateAnimator.SetTrigger("1");
                }
                else if (Rate >= 11)
                {
                    paindScore_RateAnimator.SetTrigger("3");
                }
                else
                {
                    paindScore_RateAnimator.SetTrigger("2");
                }
            }
            yield return new WaitForSeconds(1.7f);
            // The full score is added, not the divided one, so the shown value times the badge
            // equals the credited amount.
            slotMenu.Score += lineData.getScore();
        }
        else
        {
            paindScore.text = string.Empty;
            paindScore_RateAnimator.gameObject.SetActive(false);
            paindScore_Rate.text = string.Empty;
        }
        yield return new WaitForSeconds(0.1f);
        // Clears the badge, the texts and the lines on both the win and no-win paths.
        paindScore_RateAnimator.gameObject.SetActive(false);
        paindScore.text = string.Empty;
        paindScore_Rate.text = string.Empty;
        HidAllLine();
    }
    #endregion
    /// <summary>
    /// Runs LineLoop beside slotMenu.WaitScore and stops it once the menu finishes. It then clears
    /// the line texts, symbol animations and lines.
    /// </summary>
    IEnumerator WaitScore(ISpinResponse response)
    {
        var _Loop = StartCoroutine(LineLoop(response));

        yield return slotMenu.WaitScore();

        if (_Loop != null)
        {
            StopCoroutine(_Loop);
        }
        PaidOnLine.text = string.Empty;
        LinePays.text = string.Empty;
        paindScore.text = string.Empty;
        slotMachine.SymbolSpineAnimStop(false);
        HidAllLine();
    }
    /// <summary>
    /// Sets up a gradient line material, then cycles through the winning lines without end until
    /// WaitScore stops the coroutine. Each line waits 0.1 s, draws itself under LineObj, shows
    /// "Line X Pays Y", lights its cells with the "Single" effect, and is cleared after 1 s.
    /// </summary>
    IEnumerator LineLoop(ISpinResponse response)
    {
        var SymbolLines = response.SymbolLines();
        if (SymbolLines == null || SymbolLines.Count == 0)
        {
            yield break;
        }
        Color LINE_COLOR = new Color(255/255f, 206/255f, 0/255f);
        var mat_Y = new Material(LineShader);
        // The top and bottom bands are the line colour darkened by 0.4 in each channel. For
        // example, red 1.0 becomes 0.6 and green about 0.81 becomes about 0.41.
        Color dark_Y = new Color(LINE_COLOR.r - 0.4f, LINE_COLOR.g - 0.4f, LINE_COLOR.b - 0.4f);
        mat_Y.SetColor("_ColorTop", dark_Y);
        mat_Y.SetColor("_ColorMid", LINE_COLOR);
        mat_Y.SetColor("_ColorBot", dark_Y);
        mat_Y.SetFloat("_Middle", 0.25f);
        // Queue 3000 is Unity's Transparent queue, so the lines draw with transparent geometry
        // after opaque objects.
        mat_Y.renderQueue = 3000;
        lineController.material = mat_Y;
        slotMachine.SymbolSpineAnimStop(true);
        while (true)
        {
            for (int index = 0; index < SymbolLines.Count; index++)
            {
                var Line = SymbolLines[index];
                yield return new WaitForSeconds(0.1f);
                var lineDrawer = lineController.AddLine(Line.screenidx, Line.count);
                lineDrawer.gameObject.transform.SetParent(LineObj.transform);
                LinePays.text = string.Format("Line {0} Pays {1} ", Line.lineID, Line.score);
                for (int i = 0; i < Line.count; i++)
                {
                    slotMachine.SymbolEffects[Line.screenidx[i]].gameObject.SetActive(true);
                    slotMachine.SymbolEffects[Line.screenidx[i]].SetTrigger("Single");
                    slotMachine.LineLoopAnimPlay(Line.screenidx[i]);
                }
                AudioManager.instance.EffectSound_Play((int)Effect.holmes_LinePropsEffect, 0.8f, false, 0f);
                yield return new WaitForSeconds(1f);
                slotMachine.SymbolSpineAnimStop(true);
                HidAllLine();
            }
        }
    }
    /// <summary>
    /// Public entry point for a spin. It is ignored with an error log while a Play is already
    /// running.
    /// </summary>
    public void Spin(SlotMenu menu)
    {
        if (isPlaying)
        {
            Debuger.LogError("重複Spin");
            return;
        }
        StartCoroutine(Play());
    }
    #region 初始化 set
    /// <summary>
    /// Lays out the initial board from seat data and seeds lastScreen, so a refused first spin can
    /// land the reels back on it.
    /// </summary>
    public void SetSeatData(int machineNum, int unbonusCount, Stack<int>[] screen, List<int> screensymbol)
    {
        slotMenu.SetMachineNum(machineNum);
        this.unbonusCount.text = unbonusCount.ToString();
        lastScreen = screensymbol;
        slotMachine.setTempScreen(screensymbol, false);
        setScreen(screen);
    }
    /// <summary>
    /// Empties each reel's stack into that reel's symbol images. After Pop, Count is the slot index
    /// of the value just removed, so the top of the stack fills the highest slot. For a stack built
    /// from an array, element k lands in slot k: with 8 entries, the first pop fills slot 7 and the
    /// last fills slot 0. Reels beyond SymbolAnims.Length are left unread.
    /// </summary>
    void setScreen(Stack<int>[] screen)
    {

        for (int i = 0; i < screen.Length; i++)
        {
            if (i >= slotMachine.SymbolAnims.Length)
            {
                break;
            }
            while (screen[i].Count > 0)
            {
                int symbolid = screen[i].Pop();
                HolmesSymbolData.SymbolData data;
                int curID = 0;
                if (HolmesSymbolData.getSymbolDataDic.ContainsKey(symbolid))
                {
                    data = HolmesSymbolData.getSymbolDataDic[symbolid];
                    // Symbols without isNeedSprite use sprite 0. An ID of 20 uses the last entry
                    // of slotMachine.symbols instead of index 20.
                    curID = data.isNeedSprite ? data._SymbolID : 0;
                    slotMachine.SymbolAnims[i][screen[i].Count].sprite = slotMachine.symbols[curID == 20 ? slotMachine.symbols.Length - 1 : curID];
                    slotMachine.SymbolAnims[i][screen[i].Count].SetNativeSize();
                    slotMachine.setSpritePos(data._Postype, slotMachine.SymbolAnims[i][screen[i].Count]);
                }
                else
                {
                    // IDs missing from the symbol dictionary show sprite 0 with Mid placement.
                    slotMachine.SymbolAnims[i][screen[i].Count].sprite = slotMachine.symbols[0];
                    slotMachine.setSpritePos(HolmesSymbolData.PosType.Mid, slotMachine.SymbolAnims[i][screen[i].Count]);
                }
            }
        }
    }
    /// <summary>
    /// A bet of 0 clears the text and hides the all-line overlay. Otherwise the text shows Bet
    /// times 3, so Bet 5 shows "15".
    /// </summary>
    public void BetChange()
    {
        if (slotMenu.SlotBet.Bet == 0)
        {
            BetText.text = string.Empty;
            AllLine.SetActive(false);
        }
        else
        {
            AllLine.SetActive(true);
            BetText.text = (slotMenu.SlotBet.Bet * 3).ToString();
        }
    }
    #endregion
    /// <summary>
    /// Resets the line texts, counters, roulette effect, boards and badge each time the object is
    /// enabled.
    /// </summary>
    private void OnEnable()
    {
        if (!isOffline)
        {
            AudioManager.instance.BGM_Change((int)BGM.holmes_mainGame);

        }
        PaidOnLine.text = string.Empty;
        LinePays.text = string.Empty;
        unbonusCountObj.SetActive(true);
        freeSpinCountObj.SetActive(false);
        RouletteEffect.alpha = 0;
        RouletteEffect.gameObject.SetActive(false);
        MainBoard.SetActive(true);
        BonusBoard.SetActive(false);
        SpinText.gameObject.SetActive(false);
        paindScore_RateAnimator.gameObject.SetActive(false);
    }
    #region HidLine
    /// <summary>
    /// Hides the all-line overlay, removes the drawn lines and turns off every symbol effect.
    /// </summary>
    void HidAllLine()
    {
        AllLine.SetActive(false);
        lineController.ClearLines();
        for (int i = 0; i < slotMachine.SymbolEffects.Length; i++)
        {
            slotMachine.SymbolEffects[i].gameObject.SetActive(false);
        }
    }
    #endregion
    /// <summary>
    /// Splits the flat screen into six reels of six using the order table, so indices 0 to 35 are
    /// read. It then extends each reel below its visible cells so tall symbols are not cut off.
    /// Lookups into getSymbolDataDic throw for IDs missing from it. The result is one Stack per
    /// reel, with the last appended symbol on top, ready for setScreen.
    /// </summary>
    Stack<int>[] getScreenToGame(List<int> screensymbol, bool isFreeGame)
    {
        int[] order = new int[] { 0, 0, 0, 0, 0, 0, 1, 1, 1, 1, 1, 1, 2, 2, 2, 2, 2, 2, 3, 3, 3, 3, 3, 3, 4, 4, 4, 4, 4, 4, 5, 5, 5, 5, 5, 5 };
        var reelColumns = screensymbol
            .Select((x, i) => new { Index = i, Value = x })
            .GroupBy(x => order[x.Index])
            .Select(x => x.Select(v => v.Value).ToList())
            .ToList();

        List<int> allReels = new List<int>();
        for (int i = 0; i < reelColumns.Count; i++)
        {
            List<int> column = reelColumns[i];
            // Free game: only the reel's last piece is completed. symbleTable groups a tall
            // symbol's pieces three per column. For example, index 0 appends pieces 1 and 2, index
            // 4 appends piece 5, and index 5 adds nothing.
            if (isFreeGame)
            {
                int lastSymbol = column[column.Count - 1];
                HolmesSymbolData.SymbolData lastData = HolmesSymbolData.getSymbolDataDic[lastSymbol];
                List<int> pieces = HolmesSymbolData.symbleTable[lastData._SymbolID].ToList();
                int pieceIndex = pieces.IndexOf(lastSymbol);
                if (pieceIndex % 3 != 2)
                {
                    column.AddRange(pieces.GetRange(pieceIndex + 1, 2 - pieceIndex % 3));
                }
                else if (pieceIndex == 2)
                {
                    int[] bigSymbols = HolmesSymbolData.SymbolSpeciesTable[HolmesSymbolData.SymbolSpecies.Big];
                    var bigRandom = new HolmesSlotMachine.SymbolRandom(true);
                    int bigSymbolId = bigRandom.RandomSymbolId(bigSymbols, false);
                    List<int> bigPieces = HolmesSymbolData.symbleTable[bigSymbolId].ToList();
                    column.AddRange(bigPieces.GetRange(0, 3));
                    reelColumns[i + 1].AddRange(bigPieces.GetRange(3, 3));
                }
            }
            else
            {
                // Base game: each reel is padded to eight entries. At count 7 a random small
                // symbol is added. Before that, the tail's pieces decide what comes next: a Big
                // symbol completes its group of three, a Bonus symbol completes its pair, and a
                // Straight symbol at piece 0 adds piece 1. Anything else gets a random small
                // symbol. For example, six cells ending in Big piece 0 gain pieces 1 and 2 to
                // reach eight.
                while (column.Count < 8)
                {
                    System.Action addSmall = () =>
                    {
                        int[] smallSymbols = HolmesSymbolData.SymbolSpeciesTable[HolmesSymbolData.SymbolSpecies.Small];
                        var smallRandom = new HolmesSlotMachine.SymbolRandom(false);
                        column.Add(smallRandom.RandomSymbolId(smallSymbols, false));
                    };
                    if (column.Count == 7)
                    {
                        addSmall();
                        continue;
                    }
                    int tailSymbol = column[column.Count - 1];
                    HolmesSymbolData.SymbolData tailData = HolmesSymbolData.getSymbolDataDic[tailSymbol];
                    List<int> tailPieces = HolmesSymbolData.symbleTable[tailData._SymbolID].ToList();
                    int tailIndex = tailPieces.IndexOf(tailSymbol);
                    switch (tailData._Species)
                    {
                        case HolmesSymbolData.SymbolSpecies.Big:
                            if (tailIndex % 3 != 2)
                            {
                                column.AddRange(tailPieces.GetRange(tailIndex + 1, 2 - tailIndex % 3));
                            }
                            else
                            {
                                addSmall();
                            }
                            break;
                        case HolmesSymbolData.SymbolSpecies.Bonus:
                            if (tailIndex % 2 != 1)
                            {
                                column.AddRange(tailPieces.GetRange(tailIndex + 1, 1));
                            }
                            else
                            {
                                addSmall();
                            }
                            break;
                        case HolmesSymbolData.SymbolSpecies.Straight:
                            if (tailIndex == 0)
                            {
                                column.Add(tailPieces[1]);
                            }
                            else
                            {
                                addSmall();
                            }
                            break;
                        case HolmesSymbolData.SymbolSpecies.Small:
                            addSmall();
                            break;
                    }
                }
            }
        }

        // Reel lengths can now differ, so the reel index list is rebuilt from the real lengths
        // before regrouping.
        List<int> _order = new List<int>();
        for (int reel = 0; reel < reelColumns.Count; reel++)
        {
            allReels.AddRange(reelColumns[reel]);
            for (int n = 0; n < reelColumns[reel].Count; n++)
            {
                _order.Add(reel);
            }
        }
        return allReels
            .Select((x, i) => new { Index = i, Value = x })
            .GroupBy(x => _order[x.Index])
            .Select(x => new Stack<int>(x.Select(v => v.Value).ToArray()))
            .ToArray();
    }
    #region 假資料
    /// <summary>
    /// Canned response for offline play. It has a fixed 36-entry screen, no winning lines and a
    /// zero score.
    /// </summary>
    public class TestResponse : ISpinResponse
    {
        /// <summary>
        /// Six IDs per reel, grouped in the same order getScreenToGame uses.
        /// </summary>
        List<int> screensymbol = new List<int> { 1001, 1,101,102,2,201,1201,103,104,105,203,204,2001,16,3,301,302,
            11,2003,17,303,304,305,13,702,20,2001,10, 1001, 12, 705, 2002, 2003, 17, 11, 1101};
        /// <summary>
        /// Returns 1 no matter what setErrorCode is given, since setErrorCode's body is empty.
        /// </summary>
        int ISpinResponse.getErrorCode()
        {
            return 1;
        }

        System.Collections.IList ISpinResponseHistory.getHistory()
        {
            return null;
        }

        List<int> ISpinResponseHistory.getUnopen()
        {
            return null;
        }
        /// <summary>
        /// Pads the reels with the same rules as the base-game branch of getScreenToGame. It then
        /// regroups them with a fixed table of eight entries per reel, which assumes every reel
        /// ends with exactly eight.
        /// </summary>
        Stack<int>[] IScreen.getScreen()
        {
            int[] order = new int[] { 0, 0, 0, 0, 0, 0, 1, 1, 1, 1, 1, 1, 2, 2, 2, 2, 2, 2, 3, 3, 3, 3, 3, 3, 4, 4, 4, 4, 4, 4, 5, 5, 5, 5, 5, 5 };
            var symbols_arry = screensymbol
    .Select((x, i) => new { Index = i, Value = x })
    .GroupBy(x => order[x.Index])
    .Select(x => x.Select(v => v.Value)
    .ToList()).ToList();

            List<int> ThreeReels = new List<int>();
            for (int i = 0; i < symbols_arry.Count; i++)
            {
                while (symbols_arry[i].Count < 8)
                {
                    System.Action rand = () =>
                    {
                        int[] Small = HolmesSymbolData.SymbolSpeciesTable[HolmesSymbolData.SymbolSpecies.Small];
                        var SymbolRandom = new HolmesSlotMachine.SymbolRandom(false);
                        int symbolid = SymbolRandom.RandomSymbolId(Small, false);
                        symbols_arry[i].Add(symbolid);
                    };
                    if (symbols_arry[i].Count != 7)
                    {
                        int symbolid = symbols_arry[i][symbols_arry[i].Count - 1];
                        HolmesSymbolData.SymbolData Data = HolmesSymbolData.getSymbolDataDic[symbolid];
                        List<int> allSymbols = HolmesSymbolData.symbleTable[Data._SymbolID].ToList();

                        switch (Data._Species)
                        {
                            case HolmesSymbolData.SymbolSpecies.Big:

                                var what = allSymbols.IndexOf(symbolid);
                                if (what % 3 != 2)
                                {
                                    symbols_arry[i].AddRange(allSymbols.GetRange(what + 1, 2 - what % 3));
                                }
                                else
                                {
                                    rand();
                                }
                                break;
                            case HolmesSymbolData.SymbolSpecies.Bonus:
                                var what2 = allSymbols.IndexOf(symbolid);
                                if (what2 % 2 != 1)
                                {
                                    symbols_arry[i].AddRange(allSymbols.GetRange(what2 + 1, 1));
                                }
                                else
                                {
                                    rand();
                                }
                                break;
                            case HolmesSymbolData.SymbolSpecies.Straight:
                                var what3 = allSymbols.IndexOf(symbolid);
                                if (what3 == 0)
                                {
                                    symbols_arry[i].Add(allSymbols[1]);
                                }
                                else
                                {
                                    rand();
                                }
                                break;
                            case HolmesSymbolData.SymbolSpecies.Small:
                                rand();
                                break;

                        }




                    }
                    else
                    {
                        rand();
                    }
                }
            }
            for (int i = 0; i < symbols_arry.Count; i++)
            {
                ThreeReels.AddRange(symbols_arry[i]);
            }
            int[] _order = new int[] { 0, 0, 0, 0, 0, 0, 0, 0, 1, 1, 1, 1, 1, 1, 1, 1, 2, 2, 2, 2, 2, 2, 2, 2, 3, 3, 3, 3, 3, 3, 3, 3, 4, 4, 4, 4, 4, 4, 4, 4, 5, 5, 5, 5, 5, 5, 5, 5 };
            var results = ThreeReels
                    .Select((x, i) => new { Index = i, Value = x })
                    .GroupBy(x => _order[x.Index])
                    .Select(x => new Stack<int>(x.Select(v => v.Value).ToArray())).ToArray();
            return results;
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

        public int getScore()
        {
            return 0;
        }

        public List<int> getScreenList()
        {
            return screensymbol;
        }

        /// <summary>
        /// A null line list sends LineWin and LineLoop down their no-win paths.
        /// </summary>
        public List<HOLMESBingoLine> SymbolLines()
        {
            return null;
        }
    }
    /// <summary>
    /// getScreenList is also declared by IScreen. Both declarations have the same signature, so one
    /// implementation satisfies both.
    /// </summary>
    public interface ISpinResponse : IScreen, ISpinResponseHistory, ILine
    {
        void setErrorCode(int code);
        int getErrorCode();
        int getUnfullCount();
        string getScore();
        List<int> getScreenList();
    }
    /// <summary>
    /// getScreen gives per-reel stacks ready for setScreen, and getScreenList gives the flat list
    /// of symbol IDs.
    /// </summary>
    public interface IScreen
    {
        Stack<int>[] getScreen();
        List<int> getScreenList();
    }
    public interface ILine
    {
        int getScore();
        List<HOLMESBingoLine> SymbolLines();
    }
    #endregion

    /// <summary>
    /// Spin-button handler for the wheel. It opens the gate that RouletteSpin waits on and stops
    /// the countdown tick sound. The countdown coroutine sees the open gate on its next check and
    /// ends.
    /// </summary>
    public void RouletteSpinClick()
    {
        RouletteSpinBtn.interactable = false;
        isRouletteSpin = true;
        RouletteSpinBtnMask.DOKill();
        RouletteSpinBtnMask.gameObject.SetActive(false);
        SpinText.gameObject.SetActive(false);
        CountDownTime.text = string.Empty;
        AudioManager.instance.EffectSound_Stop((int)Effect.holmes_BonusSpinTiming);
    }
}
