/*
 * Runs the round flow of a five-reel slot screen with 15 cells. Play repeats Process for one
 * manual spin and then while auto-play continues. Process builds the spin request with SendSpin,
 * spins the reels in Spin, plays the bonus intro and free spins when a bonus is returned, and then
 * settles the score in Score, which runs LineLoop and LineWin. ScatterCount sets haveListen and
 * ListenIndex, which OnSlotStart and OnSlotEnd read to drive the reel speed-up effects. LineWin
 * may set stopAllLineWin, which the stop button calls, and Temp_Screen holds a seat screen until
 * OnEnable draws it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public partial class MonsterGameMain : MonoBehaviour
{
    /// <summary>
    /// Event that receives each finished result screen; Spin and FreeSpin invoke it after the reels
    /// start, and it is serializable so listeners can be wired in the inspector.
    /// </summary>
    [Serializable]
    public class SetResult : UnityEvent<IEnumerable<int>>
    {
    }

    /// <summary>
    /// True for the whole Play coroutine, including every auto-play round, so Spin rejects a second
    /// start until Play reaches Idle.
    /// </summary>
    public bool isPlaying { get; private set; }

    /// <summary>
    /// When true, no request is built, Spin draws the fixed TestSpin screen, and Process ends right
    /// after the reels stop because there is no server response.
    /// </summary>
    public bool isOffline;

    public Image BG;
    /// <summary>
    /// Index 0 is shown in the main game and on enable; FreeSpin switches to index 1 and back to 0.
    /// </summary>
    public Sprite[] BG_Sprite;

    public Text unbonusCount;

    public Text freeSpinCount;

    public Text multiNum;

    public Text scoreMidText;
    public Text BetText;
    public SlotMenu slotMenu;
    public SlotMachineController slotMachine;

    public MonsterSlotMachine m_slotMachine;

    public SetResult setResult;

    public UnityEvent onAllStop;

    public Elf_TitleController Title;

    /// <summary>
    /// Per-reel counts that ScatterCount clears and then fills for the reels after the second
    /// counted 21.
    /// </summary>
    public CurveShowStateCount listen;

    /// <summary>
    /// Step for those counts: the a-th reel after the triggering reel gets ListenCount * a.
    /// </summary>
    public int ListenCount;

    public Monster_ChooseMain ChooseMain;

    public MonsterLine LineController;

    public Text PaidOnLine;

    public Text LinePays;

    public Text TotalScore_1;

    public Text TotalScore_2;

    public Animator SlotLight;

    public Animator BG_Animator;

    public Animator slotMachine_Animator;

    public Animator FreeRock;

    public Animator FiveOfTwo;

    public Animator TotalScoreAnim;

    public Text FiveOfTwo_SpinCount;

    public Text FiveOfTwo_multiNum;

    public Monster_Scatter Scatter;

    public GameObject RetriggerAdd;

    public GameObject AllLineImage;

    public GameObject FreeGameLight;

    public Monster_TitleBoard[] TitleBoards;

    /// <summary>
    /// Screen from SetSeatData, kept until OnEnable draws it and clears it.
    /// </summary>
    private List<int> Temp_Screen;

    /// <summary>
    /// 25 lines of five cell indices in the range 0–14. Since index / 3 gives the reel, each entry
    /// holds one cell per reel in reel order 0 to 4, and index % 3 is the row; for example, {0, 4,
    /// 8, 10, 12} gives rows 0, 1, 2, 1, 0.
    /// </summary>
    private static List<List<int>> AllLinePosList = new List<List<int>>()
    {
        new List<int>{1, 4, 7, 10, 13},
        new List<int>{0, 3, 6, 9, 12},
        new List<int>{2, 5, 8, 11, 14},
        new List<int>{0, 4, 8, 10, 12},
        new List<int>{2, 4, 6, 10, 14},
        new List<int>{1, 3, 6, 9, 13},
        new List<int>{1, 5, 8, 11, 13},
        new List<int>{0, 3, 7, 11, 14},
        new List<int>{2, 5, 7, 9, 12},
        new List<int>{1, 5, 7, 9, 13},
        new List<int>{1, 3, 7, 11, 13},
        new List<int>{0, 4, 7, 10, 12},
        new List<int>{2, 4, 7, 10, 14},
        new List<int>{0, 4, 6, 10, 12},
        new List<int>{2, 4, 8, 10, 14},
        new List<int>{1, 4, 6, 10, 13},
        new List<int>{1, 4, 8, 10, 13},
        new List<int>{0, 3, 8, 9, 12},
        new List<int>{2, 5, 6, 11, 14},
        new List<int>{0, 5, 8, 11, 12},
        new List<int>{2, 3, 6, 9, 14},
        new List<int>{1, 3, 8, 9, 13},
        new List<int>{1, 5, 6, 11, 13},
        new List<int>{0, 5, 6, 11, 12},
        new List<int>{2, 3, 8, 9, 14}
     };

    public CurveSlotShow slotShow;

    public GearsGameObject gearsStart;

    /// <summary>
    /// Set by LineWin only when a quick stop is allowed; the delegate sets the field back to null
    /// when it runs, so it takes effect only once.
    /// </summary>
    private Action stopAllLineWin;

    private void Start()
    {
        // Forwards the menu's all-stop to onAllStop, which Spin also triggers each frame while
        // auto all-stop is on.
        slotMenu.onAllstop = () =>
        {
            onAllStop.Invoke();
        };
        // The short delay lets the reel objects finish setting up before the end-of-spin state is
        // applied to a restored screen.
        if (Temp_Screen != null)
        {
            InvokeAction.InvokeCoroutine(this, () =>
            {
                m_slotMachine.SetScreenEnd();
            }, 0.01f);
        }
    }

    /// <summary>
    /// The response must implement ISeatResponse, or the cast throws. Its screen is drawn now and
    /// also kept so that OnEnable can draw it again.
    /// </summary>
    public void SetSeatData(int machineNum, object doSeatResponse)
    {
        slotMenu.SetMachineNum(machineNum);
        var temp = (ISeatResponse)doSeatResponse;
        unbonusCount.text = temp.getUnfull().ToString();
        Temp_Screen = temp.GetResult();
        slotMachine.SetScreen(temp.GetResult());
    }

    public void Spin()
    {
        // Rejects a second start while a round or an auto-play run is still active.
        if (isPlaying)
        {
            Debuger.LogError("重複Spin");
            return;
        }
        StartCoroutine(Play());
    }

    private bool haveListen;

    private int ListenIndex = -1;

    public Animator[] AddSpeeds;

    /// <summary>
    /// Pause after each auto-play round and after each free spin.
    /// </summary>
    public float autoPalyRate = 0.5f;

    public float autoplayWaitScore = 0.5f;

    public float waitBigwinWitchWayTime = 7;

    public float waitBigwinTime = 4;

    private IEnumerator Play()
    {
        isPlaying = true;
        // A manual round needs CheckMoney to pass, while offline play skips the check. The
        // auto-play loop below then runs even if this round was skipped.
        if ((!slotMenu.isAutoPlay && slotMenu.CheckMoney()) || isOffline)
            yield return Process();
        while (slotMenu.CheckAutoPlay())
        {
            yield return Process();
            // A count of int.MaxValue is never decremented, so it does not run down.
            if (slotMenu.AutoCount < int.MaxValue)
                slotMenu.AutoCount--;
            yield return new WaitForSeconds(autoPalyRate);
        }

        slotMenu.Idle();
        isPlaying = false;
    }

    private IEnumerator Process()
    {
        AllLineImage.gameObject.SetActive(false);
        // The request is built before the reels are reset, then passed to Spin, which waits for
        // it. Offline it is null.
        var spin  = SendSpin();
        yield return m_slotMachine.reSetSymbol();
        yield return new WaitForEndOfFrame();
        yield return Spin(spin);
        slotMenu.LockAllstopBtn();
        // A null spin gives a null result, and the round stops after the speed effects are ended.
        var spinResult = spin == null ? null : (SMONSTERSpinResponse)spin.result;

        yield return new WaitForSeconds(0.1f);
       
        AllStopAddSpeed();
        if (spinResult == null)
            yield break;
        // Bonus path: the music is silenced, the auto-play bonus stop is checked, the intro plays
        // on the bonus-trigger cells, the free spins run, and then the menu score is set to the
        // server's bonus total.
        if (spinResult.getBouns() != null)
        {
            AudioManager.instance.BGM_Change(BGM.event_empty,0.8f,true);
            yield return slotMenu.CheckAutoPlayBonusStop();
            yield return Change5of2Play(spinResult.getScatter().screenIDXs);
            yield return FreeSpin(spinResult.getBouns(),spinResult.getScreensymbol());
            slotMenu.Score = spinResult.getBouns().totalscore;
            yield return new WaitForSeconds(1);
        }

        unbonusCount.text = spinResult.getUnfull().ToString();
        // The record is saved before Score runs, so the history already holds this round while the
        // win is being shown.
        MagicRecord.SetOneData<SMONSTERHistoryDataResponse>(spinResult, ref slotMenu.mOneRecordData);
        yield return Score(spinResult);
        yield return new WaitForEndOfFrame();

        Resources.UnloadUnusedAssets();
        GC.Collect();
    }

    private IEnumerator Spin(MessageHandler.Send<ISpinResponse> send)
    {
        // The reel animation starts at once, and only afterwards does the coroutine wait for the
        // server reply. The reels therefore keep spinning until the result arrives.
        MainStage.ResetGameScore();
        StartCoroutine(slotMachine.Spin());

        List<int> result;
        if (!isOffline)
        {
            yield return send;
            
            result = send.result.GetResult();
        }
        else
        {
            ISpinResponse testSpin = new TestSpin();
            result = testSpin.GetResult();
        }
        
        // Listen state is worked out from the full result before setResult sends it to the reels,
        // so OnSlotStart and OnSlotEnd already see it.
        ScatterCount(result);
        m_slotMachine.ScatterCount = 0;
        setResult.Invoke(result);
        LineController.screen = result;
        // The predicate runs every frame. In manual play it keeps the all-stop button shown, and
        // with auto all-stop it fires onAllstop on every frame until slotMachine stops spinning.
        yield return new WaitWhile(() =>
        {
            if (!slotMenu.isAutoPlay)
                slotMenu.ShowAllstopBtn();
            if(slotMenu.isAutoAllstop)
                slotMenu.onAllstop.Invoke();
            return slotMachine.isSpining;
        });
    }

    /// <summary>
    /// Counts cells holding 21 on reels 0–3 (reel = index / 3). A 21 on reel 4 is not counted. When
    /// the count reaches 2 for the first time, listening starts on the next reel. Example with the
    /// TestSpin screen and five counts: 21 sits at indices 1, 10 and 13. At index 10 the reel is 3
    /// and the count becomes 2, so ListenIndex = 4 and the loop runs for a = 1 only, setting
    /// counts[4] = ListenCount. Index 13 is on reel 4, so it adds nothing.
    /// </summary>
    private void ScatterCount(List<int> result)
    {

        var ScatterCount = 0;
        haveListen = false;
        ListenIndex = -1;
        for (int i = 0; i < listen.counts.Length; i++)
        {
            listen.counts[i] = 0;
        }
        for (int i = 0; i < result.Count; i++)
        {
            if (result[i] == 21)
            {
                int j = i / 3;
                if (j != 4)
                {
                    ScatterCount += 1;
                }

                if (ScatterCount >=2)
                {
                    if (!haveListen)
                    {
                        ListenIndex = j + 1;
                        for (int a = 1; a < listen.counts.Length - j; a++)
                        {
                            listen.counts[j + a] = ListenCount * a;
                        }
                    }

                    haveListen = true;
                }
            }
        }
        // With fewer than two counted cells, no reel is held for anticipation.
        if (ScatterCount < 2)
        {
            listen.SetAllStop();
        }
    }

    /// <summary>
    /// Bonus intro. It plays the scatter animation on the given cells and closes the main machine,
    /// then waits 4.5 s for the transition before it opens the choose screen. Auto-click follows
    /// the current auto-play state.
    /// </summary>
    private IEnumerator Change5of2Play(List<int> index)
    {
        yield return Scatter.PlayScatter2(index);
        Scatter.CloseScatter();
        BG_Animator.SetTrigger("5of2");
        slotMachine_Animator.SetTrigger("Close");
        TitleBoards[0].BoardOut(1);
        AudioManager.instance.EffectSound_Play(210004,0.8f);
        FreeRock.SetTrigger("End");
        yield return new WaitForSeconds(4.5f);
        AudioManager.instance.BGM_Change(210003,0.8f,true);
        TitleBoards[0].BoardIn(0.5f);
        TitleBoards[1].BoardIn(0.5f);
        ChooseMain.gameObject.SetActive(true);
        FreeRock.gameObject.SetActive(false);
        ChooseMain.isAutoClick = slotMenu.isAutoPlay;
    }

    
    /// <summary>
    /// Runs the full free-game sequence. The player makes two choices, the rune rounds and
    /// multiplier are revealed, and the background is switched after a 20 s staged wait. Each
    /// server free game is then replayed, the total is shown, and the base screen from mainScreen
    /// is restored.
    /// </summary>
    private IEnumerator FreeSpin(MONSTERBonusResult result,List<int> mainScreen)
    {
        ChooseMain.setChooseList(result.runes);
        yield return new WaitForSeconds(0.1f);
        Title.setNowStay(false);
        freeSpinCount.text = result.initRounds.ToString();
        multiNum.text = "X" + result.initMulti.ToString();
        ChooseMain.DownLine_Text.text = string.Format(StringTable_AMFConfig.instance.GetString(60200531), 2);
        // Waits until ChooseMain records two picks. In auto-play one pick is made about every 2.5
        // s, and in manual play this simply polls each frame.
        while (ChooseMain.count < 2)
        {
            if (slotMenu.isAutoPlay)
            {
                yield return new WaitForSeconds(1);
                ChooseMain.AutoClick();
                yield return new WaitForSeconds(1.5f);
            }

            yield return null;
        }

        ChooseMain.DownLine_Text.text = string.Empty;
        ChooseMain.StopCountDown();
        yield return new WaitForSeconds(3.5f);
        freeSpinCount.text = result.runeRounds.ToString();

        multiNum.text = "X" + result.runeMulti.ToString();
        ChooseMain.setAllData();
        yield return new WaitForSeconds(2);
        TitleBoards[0].BoardOut(1);
        TitleBoards[1].BoardOut(1);
        FiveOfTwo.SetTrigger("End");
        ChooseMain.ClearText();
        AudioManager.instance.BGM_Change(210007,1,true);
        FiveOfTwo_SpinCount.text = "+" + result.runeRounds.ToString();
        FiveOfTwo_multiNum.text = "X" + result.runeMulti.ToString();

        yield return new WaitForSeconds(5);
        SlotLight.gameObject.SetActive(false);

        //換圖
        yield return new WaitForSeconds(15);
        
        BG.sprite = BG_Sprite[1];
        
        FreeGameLight.SetActive(true);
        BG_Animator.SetTrigger("FreeGame");
        slotMachine_Animator.SetTrigger("Open");
        TitleBoards[0].BoardIn(0.5f);
        TitleBoards[1].BoardIn(0.5f);
        AudioManager.instance.EffectSound_Play(210019,0.8f);
        AudioManager.instance.BGM_Change(210002,0.8f,true);
        yield return new WaitForSeconds(5);
        yield return new WaitForSeconds(1);
        ChooseMain.gameObject.SetActive(false);
        // count is only the on-screen counter. The number of spins comes from the length of
        // freeGames, and a retrigger raises only the displayed value.
        int count = result.runeRounds;
        WaitWhile wait = null;
        foreach (MonsterGameMain.ISpinResponse data in result.freeGames)
        {
            count--;
            freeSpinCount.text = count.ToString();
            Scatter.CloseScatter();
            yield return m_slotMachine.reSetSymbol();
            yield return new WaitForEndOfFrame();
            // The reel spin starts first, and the result and listen state are applied while it is
            // turning. The wait handle returned through out is then awaited until the reels stop.
            this.StartCoroutine(slotMachine.Spin(),out wait);
            LineController.screen = data.GetResult();
            m_slotMachine.ScatterCount = 0;
            setResult.Invoke(data.GetResult());
            ScatterCount(data.GetResult());
            yield return wait;
            // Every entry must be a MONSTERFreeGameData, because the as-cast result is
            // dereferenced without a null check.
            var FreeGameData = data as MONSTERFreeGameData;
            if (FreeGameData.scatter != null && FreeGameData.scatter.rounds > 0)
            {
                RetriggerAdd.SetActive(true);
                AudioManager.instance.EffectSound_Play(210018,0.8f);
                yield return new WaitForSeconds(2);
                RetriggerAdd.SetActive(false);
                count += FreeGameData.scatter.rounds;
                freeSpinCount.text = count.ToString();
            }
            
            
            // Uses no quick stop and the free-spin mode, so LineWin adds the line score to
            // slotMenu.Score here, on top of any scatter score that AllLineWinPlay adds.
            if(FreeGameData.scatter != null || ((data.getLineResult() != null && data.getLineResult().getLines().Count>0)))
                yield return LineWin(FreeGameData.scatter,data.getLineResult(),false,true);
            
            yield return new WaitForSeconds(autoPalyRate);
        }
        
        // slotMenu.Score now holds the sum gathered over the free spins. It is shown next to the
        // rune multiplier and the server total.
        yield return TotalScore(slotMenu.Score,result.runeMulti,result.totalscore);
        Title.setNowStay(true);
        m_slotMachine.ScatterWildClear();
        slotMachine.SetScreen(mainScreen);
        LineController.screen = mainScreen;
        BG_Animator.SetTrigger("MainGame");
        FreeGameLight.SetActive(false);
        TotalScoreAnim.SetTrigger("Close_1");
        TitleBoards[1].BoardOut(1);
        yield return new WaitForSeconds(1);
        TotalScoreAnim.gameObject.SetActive(false);
        SlotLight.gameObject.SetActive(true);
        
        BG.sprite = BG_Sprite[0];

        FreeRock.gameObject.SetActive(true);
        m_slotMachine.SetScreenEnd();
    }

    /// <summary>
    /// Shows the server's values only. For example, score 500 and multiple 3 display "500X3" and
    /// "=1500" when totalScore is 1500. Nothing is computed here, and the menu score is replaced by
    /// totalScore after 2 s.
    /// </summary>
    private IEnumerator TotalScore(int score, int multiple, int totalScore)
    {
        AudioManager.instance.BGM_Change(210020,0.8f,true);
        TotalScore_1.text = $"{score}X{multiple}";
        TotalScore_2.text = $"={totalScore}";
        TotalScoreAnim.gameObject.SetActive(true);
        yield return new WaitForSeconds(2);
        
        slotMenu.Score = totalScore;
        yield return new WaitForSeconds(2.5f);
    }

    public void OnStopAllLineWinBtnClick()
    {
        if (stopAllLineWin == null) return;
        stopAllLineWin();
    }
    

    /// <summary>
    /// Starts AllLineWinPlay alongside this coroutine and waits until that coroutine calls onEnd or
    /// the quick stop runs. SymbolLines is never null, so the branch depends on whether there is a
    /// scatter or at least one line.
    /// </summary>
    private IEnumerator LineWin(MONSTERScatter _Scatter,ISlot.ILineResult lineData,bool canQuick = false, bool isFreeSpin = false)
    {
        bool wait = true;
        var tempIdx = gearsStart.index;
        var SymbolLines = new List<MONSTERBingoLine>();
        if (lineData != null)
        {
            for (int i = 0; i < lineData.getLines().Count; i++)
            {
                SymbolLines.Add(lineData.getLines()[i] as MONSTERBingoLine);
            }
        }

        // The coroutine is started before the branch. With no scatter and no lines it calls onEnd
        // at once.
        var coroutine = StartCoroutine(AllLineWinPlay(_Scatter, isFreeSpin, SymbolLines, () =>
        {
            wait = false;
        }));
        if (_Scatter != null || SymbolLines != null && SymbolLines.Count != 0)
        {
            if (SymbolLines.Count != 0)
                PaidOnLine.text = string.Format("Paid On {0} Lines !", SymbolLines.Count);
            else PaidOnLine.text = string.Empty;
            yield return new WaitForSeconds(0.1f);
            if (canQuick)
            {
                stopAllLineWin = () =>
                {
                    StopCoroutine(coroutine);
                    wait = false;
                    scoreMidText.DOFade(0, 0);
                    scoreMidText.gameObject.SetActive(false);
                    scoreMidText.text = string.Empty;
                    LineController.ClearLineRenderers();
                    stopAllLineWin = null;
                };
            }
            
            // Line score is added here only in free spins. In the main game, Score later sets the
            // menu score from the server total.
            if(isFreeSpin && lineData != null)
                slotMenu.Score += lineData.getScore();
            yield return new WaitWhile(() => wait);
            yield return new WaitForSeconds(0.1f);
            if(isFreeSpin)
                PaidOnLine.text = string.Empty;
            
            LineController.ClearLineRenderers();
        }
        else
        {
            scoreMidText.text = string.Empty;
            PaidOnLine.text = string.Empty;
        }
        if(SlotLight.gameObject.activeSelf)
            SlotLight.SetTrigger("Normal_Loop");
        yield return new WaitForSeconds(0.1f);
        scoreMidText.text = string.Empty;
    }

    /// <summary>
    /// First, any scatter win is added to slotMenu.Score and its amount is shown for about 1.6 s.
    /// Then all lines are drawn together with their summed score. For example, lines paying 20 and
    /// 30 show 50, and this sum is only displayed, not added.
    /// </summary>
    private IEnumerator AllLineWinPlay(MONSTERScatter _Scatter,bool isFreeSpin,List<MONSTERBingoLine> SymbolLines,Action onEnd)
    {
        if (_Scatter != null)
        {
            slotMenu.Score += _Scatter.score;
            scoreMidText.text = _Scatter.score.ToString();
            
            scoreMidText.gameObject.SetActive(true);
            scoreMidText.DOFade(1, 0);
                
            yield return new WaitForSeconds(0.1f);
            Scatter.ScatterPlay(_Scatter.screenIDXs);
            yield return new WaitForSeconds(1);
            
            scoreMidText.DOFade(0, 0.3f);
            yield return new WaitForSeconds(0.5f);
            scoreMidText.gameObject.SetActive(false);
            scoreMidText.text = string.Empty;
            Scatter.CloseScatter();
        }
        
        int score = 0;
        // With no lines, onEnd still runs, so the waiting LineWin does not hang.
        if (SymbolLines == null || SymbolLines.Count == 0)
        {
            onEnd();
            yield break;
        }

        yield return new WaitForEndOfFrame();
        for (int i = 0; i < SymbolLines.Count; i++)
        {
            LineController.AddLineRenderer(SymbolLines[i].screenidx, SymbolLines[i].count, true, false);
            score += SymbolLines[i].score;
        }
        AudioManager.instance.EffectSound_Play(210015,0.8f);
        yield return new WaitForEndOfFrame();
        LineController.showSpineAnim();
        
        scoreMidText.gameObject.SetActive(true);
        scoreMidText.text = score.ToString();
        
        scoreMidText.DOFade(1, 0);
        yield return new WaitForSeconds(1);
        
        scoreMidText.DOFade(0, 0.3f);
        yield return new WaitForSeconds(0.5f);
        
        scoreMidText.text = string.Empty;
        scoreMidText.gameObject.SetActive(false);
        LineController.ClearLineRenderers();
        
        onEnd();
    }

    /// <summary>
    /// Skips rounds that have neither a scatter nor a line result. In auto-play, or when a big win
    /// is due, it waits for LineLoop's onEnd. Otherwise the score is settled at once while the line
    /// animation continues.
    /// </summary>
    private IEnumerator Score(SMONSTERSpinResponse spinResult)
    {
        if (spinResult.getScatter() == null && spinResult.getLineResult()==null)
            yield break;
        var wait = true;
        var coroutine = StartCoroutine(LineLoop(spinResult,()=>{wait = false;}));
        if (slotMenu.HaveBigWin() || slotMenu.isAutoPlay)
        {
            yield return new WaitWhile(()=> wait);
        }
            
        // getScore must hold an integer string, because int.Parse throws on anything else.
        slotMenu.Score = int.Parse(spinResult.getScore());
        yield return slotMenu.WaitScore();
        
        BackMainGameAudio();
        // Stops the endless line cycle in LineLoop and then clears every piece of line and scatter
        // display.
        if(coroutine != null)StopCoroutine(coroutine);

        scoreMidText.text = string.Empty;
        PaidOnLine.text = string.Empty;
        LinePays.text = string.Empty;
        Scatter.CloseScatter();
        LineController.ClearLineRenderers();
    }

    private void BackMainGameAudio()
    {
        // Switches back to the main-game track only when another track is active, so the music is
        // not restarted.
        if (AudioManager.instance.getNowBGMState != "Play_event_monster_maingame")
        {
            AudioManager.instance.BGM_Change(210001,0.8f,true);
        }
    }

    /// <summary>
    /// A quick stop is allowed only in manual play without a big win. After the first presentation
    /// and any big win, onEnd is called, and the loop then cycles through the lines one at a time,
    /// 1.5 s each, until Score stops the coroutine.
    /// </summary>
    private IEnumerator LineLoop(SMONSTERSpinResponse spinResult, Action onEnd)
    {
        var lineResult = spinResult.getLineResult();
        var canQuick = false;
        if (slotMenu.HaveBigWin())
        {
            canQuick = false;
        }
        else
        {
            canQuick = !slotMenu.isAutoPlay;
        }
        
        yield return LineWin(spinResult.getScatter(),lineResult,canQuick);

        
        slotMenu.Score = int.Parse(spinResult.getScore());
        if (slotMenu.HaveBigWin())
        {
            yield return new WaitForSeconds(.5f);
            AudioManager.instance.BGM_Change(BGM.event_empty,0.8f,true);
            yield return slotMenu.BigWin();
        }

        if (!AudioManager.instance.IsPlaying(210001))
        {
            AudioManager.instance.BGM_Change(210001,0.8f,true);
        }
        // onEnd runs before the endless loop, so Score can go on while the lines keep cycling.
        onEnd();
        var SymbolLines = new List<MONSTERBingoLine>();
        if (lineResult != null)
        {
            for (int i = 0; i < lineResult.getLines().Count; i++)
            {
                SymbolLines.Add(lineResult.getLines()[i] as MONSTERBingoLine);
            }
        }
        if (SymbolLines == null || SymbolLines.Count == 0)
        {
            yield break;
        }
        while (true)
        {
            for (int i = 0; i < SymbolLines.Count; i++)
            {
                LineController.AddLineRenderer(SymbolLines[i].screenidx, SymbolLines[i].count, true, true);
                LinePays.text = string.Format("Line {0} Pays {1} ", SymbolLines[i].lineID, SymbolLines[i].score);
                yield return new WaitForEndOfFrame();
                AudioManager.instance.EffectSound_Play(210016,0.8f);
                LineController.showSpineAnim();
                yield return new WaitForSeconds(1.5f);
                LineController.ClearLineRenderers();
            }
            scoreMidText.text = string.Empty;
            LineController.ClearLineRenderers();
        }

    }

    /// <summary>
    /// Returns null offline. Otherwise it fills in the bet, seat, hall type and auto-play option,
    /// plus the game card serial when a card is in use. The handler waits 20 for the reply and
    /// returns to the lobby on timeout.
    /// </summary>
    private MessageHandler.Send<ISpinResponse> SendSpin()
    {
        if (isOffline)
            return null;
        var send = new CMONSTERSpinRequest();
        send.setBetcount(slotMenu.SlotBet.Bet);
        send.setSeatid(User.instance.seatData.CurrentSeatData.getSeatId());
        send.setHalltype(User.instance.GameType);
        send.setOption(slotMenu.GetAutoPlayData<MONSTEROption>());
        
        if (ItemBoxController.Instance.IsUseGameCard)
        {
            send.setItemSn(ItemBoxController.Instance.GetGameCardSn);
        }
        
        return new MessageHandler.Send<ISpinResponse>(MessageTypeID.C_MONSTER_SLOT_SPIN, MessageTypeID.S_MONSTER_SLOT_SPIN, send, false, ModuleIDType.DYNAMIC, string.Empty, TimeoutState.TIMEOUT_RETURN_LOBBY, 20);
        
    }
    

    /// <summary>
    /// Resets the music, background and line texts each time the object is enabled, then draws a
    /// pending seat screen once and clears it.
    /// </summary>
    private void OnEnable()
    {
        AudioManager.instance.BGM_Change(210001,0.8f,true);
        BG.sprite = BG_Sprite[0];
        PaidOnLine.text = string.Empty;
        LinePays.text = string.Empty;
        if (Temp_Screen != null)
        {
            slotMachine.SetScreen(Temp_Screen);
            m_slotMachine.SetScreenEnd();
            Temp_Screen = null;
        }
    }

    /// <summary>
    /// Only the reel at ListenIndex starts its speed-up effect. Turning the object off and on again
    /// restarts its animator.
    /// </summary>
    public void OnSlotStart(Transform t, int slotindex)
    {
        if (haveListen)
        {
            if (slotindex == ListenIndex)
            {
                AudioManager.instance.EffectSound_Play(210012,0.8f);
                AddSpeeds[slotindex].gameObject.SetActive(false);
                AddSpeeds[slotindex].gameObject.SetActive(true);
                if(SlotLight.gameObject.activeSelf)
                    SlotLight.SetTrigger("Scatter_Start");
            }
        }
    }

    public void OnSlotEnd(Transform t, int slotindex,bool isAllstop)
    {
        if (!haveListen)
        {
            return;
        }

        // An all-stop ends every active speed-up effect at once instead of moving from reel to
        // reel.
        if (isAllstop)
        {
            AllStopAddSpeed();
            return;
        }
        // For each listened reel that stops, its effect ends and the next reel's effect starts.
        // When the last reel (4) stops, the light returns to its normal loop.
        if (slotindex >= ListenIndex)
        {
            if (!isAllstop)
            {
                AddSpeeds[slotindex].SetTrigger("End");
                if (slotindex == 4)
                {
                    if(SlotLight.gameObject.activeSelf)
                        SlotLight.SetTrigger("Normal_Loop");
                }
                else
                {
                    if (slotindex + 1 < AddSpeeds.Length)
                    {
                        AudioManager.instance.EffectSound_Play(210012,0.8f);
                        AddSpeeds[slotindex + 1].gameObject.SetActive(true);
                    }
                }
            }
        }
    }

    public void BetChange()
    {
        // A zero bet clears the bet text and line display. Any other bet shows Bet * 4, so a bet
        // of 25 shows 100.
        if (slotMenu.SlotBet.Bet == 0)
        {
            BetText.text = string.Empty;
            LineController.ClearLineRenderers();
            AllLineImage.gameObject.SetActive(false);
        }
        else
        {
            AllLineImage.gameObject.SetActive(true);
            BetText.text = (slotMenu.SlotBet.Bet * 4).ToString();
        }
    }

    public void AllStopAddSpeed()
    {
        // Triggers End only on active animators, so an inactive effect is not restarted.
        for (int i = 0; i < AddSpeeds.Length; i++)
        {
            if (AddSpeeds[i].gameObject.activeSelf)
            {
                AddSpeeds[i].SetTrigger("End");
            }
        }
    }

    /// <summary>
    /// Fixed offline response. The screen has 21 at indices 1, 10 and 13, so ScatterCount counts
    /// two and starts listening on reel 4. Its score is null, but offline rounds end before Score
    /// runs.
    /// </summary>
    public class TestSpin : ISpinResponse
    {
        public int getErrorCode()
        {
            return 1;
        }

        public System.Collections.IList getHistory()
        {
            return null;
        }

        public List<int> GetResult()
        {
            return new List<int>
            {
                1, 21, 3, 4, 2, 
                6, 7, 1, 9, 1, 
                21, 3, 4, 21, 6
            };
        }

        public string getScore()
        {
            return null;
        }

        public int getUnfull()
        {
            return 0;
        }

        public List<int> getUnopen()
        {
            return null;
        }

        public ISlot.ILineResult getLineResult()
        {
            return null;
        }
    }
}
