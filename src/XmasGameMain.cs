/*
 * Drives one slot game round in a Unity MonoBehaviour. Spin starts the Play coroutine, which runs
 * Process once for a manual spin and then again for each autoplay spin. Process sends the spin
 * request and spins the reels until both the reply has arrived and the reels have stopped. It then
 * plays, in this order, any free-game bonus, the full-reel wild feature, the extra bonus popup and
 * the way-win scoring. Free games replay each server-supplied result on the same reels, fill an
 * energy meter from scatter hits and turn symbols wild at energy thresholds; afterwards they show
 * the total and restore the base screen saved from the triggering spin. Shared fields tie the
 * coroutines together: isPlaying blocks overlapping rounds, isFreeGame switches the listen and
 * wild logic, haveListen links the result check to the reel start and stop callbacks, and
 * wheelAudioArray holds the sound each reel plays when it stops.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

/// <summary>
/// 本案子遊戲主程式
/// </summary>
public partial class XmasGameMain : MonoBehaviour
{
    #region Attribute

    /// <summary>
    /// Set in Awake, so it refers to the most recently awakened instance.
    /// </summary>
    public static XmasGameMain instance;
    public Text unbonusCount;
    public Text freeSpinCount;
    public Text scoreMidText;

    public SlotMenu slotMenu;

    public SlotMachineController slotMachine;

    #region 假動畫延遲時間
    public float spinDelay = 0.0f;
    public float wheelDelay = 0.0f;
    public float winDelay = 0.0f;
    #endregion

    [System.Serializable]
    public class SetResult : UnityEvent<IEnumerable<int>> { }
    /// <summary>
    /// Invoked with each final result list as soon as it is known, for base spins and for every
    /// free game, while the reels are still spinning.
    /// </summary>
    public SetResult setResult;

    /// <summary>
    /// Start points slotMenu.onAllstop at this event, and Spin calls that callback every frame
    /// while auto all-stop is on.
    /// </summary>
    [HideInInspector]
    public UnityEvent onAllStop;

    public BigWinLoader BigWin;

    public CurveShowStateCount listen;
    public WaitListen waitListen;

    public XmasSlotMachine xmasSlotMachine;

    /// <summary>
    /// Seconds that Play waits between autoplay spins.
    /// </summary>
    public float autoPalyRate = 0.5F;

    public float autoplayWinDelay = 1.0F;

    /// <summary>
    /// Seconds that Score waits before asking the menu to wait for the score.
    /// </summary>
    public float autoplayWaitScore = 0.5F;

    /// <summary>
    /// Format used for the per-way message in LoopWay: {0} is the way's count and {1} its score
    /// after the scatter doubling.
    /// </summary>
    public string paidString = "Paid On {0} Ways Won {1}!";

    public Text paid;

    public RectTransform scoreTextBack;

    /// <summary>
    /// Set by CheckListen for each base spin, and always false during free games. SetListen reads
    /// it, as do the start and end callbacks for the reel at index 3.
    /// </summary>
    private bool haveListen = false;

    private bool isHaveFreeGame = false;

    /// <summary>
    /// 是否為FreeSpin
    /// </summary>
    public bool isFreeGame = false;

    /// <summary>
    /// 走到ExtraBonus的條件是否為TRUE
    /// </summary>
    private bool isExtraBonus = false;

    private int scatterCount = 0;

    /// <summary>
    /// Free-game counter shown in freeSpinCount. It starts at the bonus's initial round count,
    /// drops by one per free game and grows each time an energy stage completes.
    /// </summary>
    private int freeSpinCountInt = 0;

    public Transform extraBonusTransform;

    /// <summary>
    /// Set by Way only when a win may be skipped. OnStopAllWayDynamic runs it to end the win
    /// animation early, and it clears itself afterwards.
    /// </summary>
    private System.Action stopAllWayDynamic = null;

    private int[] orderX = new int[20] { 0, 0, 0, 0, 1, 1, 1, 1, 2, 2, 2, 2, 3, 3, 3, 3, 4, 4, 4, 4 };

    private int[] orderY = new int[20] { 0, 1, 2, 3, 0, 1, 2, 3, 0, 1, 2, 3, 0, 1, 2, 3, 0, 1, 2, 3 };

    /// <summary>
    /// Copy of the last base spin's result. FreeSpin never calls SetNowResultList, so after the
    /// free games this still holds the triggering spin's screen.
    /// </summary>
    public List<int> nowSpinResultList = new List<int>();

    #endregion

    #region const

    public CurveSlotShow slotShow;

    /// <summary>
    /// The free-game result now playing, replaced at the start of each free-game iteration.
    /// </summary>
    public XMASFreeGameData nowFreeGameData;

    #endregion

    #region Spine

    public XmasAnim_Background backgroundAnim;

    public XmasSpine_Sled sledAnim;

    public XmasAnim_Add addAnim;

    public XmasSpine_BigWILD bigWildAnim;

    #endregion

    #region Animation

    public XmasAnim_BGBingoLight bgBingoLightAnim;

    public XmasAnim_TotalScore totaleScoreAnim;

    public XmasAnim_Change changeAnim;

    public XmasAnim_Scatter scatterAnim;

    public XmasAnim_WILD wildAnim;

    public XmasAnim_BingoFrame bingoFrameAnim;

    public XmasAnim_WILD_Elf elfWildAnim;

    public XmasAnim_WILD_Elk elkWildAnim;

    public XmasAnim_WILD_Snowman snowmanWildAnim;

    public XmasAnim_AddEnergy addEnergyAnim;

    public XmasAnim_AddEnergyLight addEnergyLightAnim;

    public XmasAnim_AddSpeed addSpeedAnim;

    public Xmas_AddSpinController addSpinCtrl;

    public XmasBonusCountController bonusCountCtrl;

    public XmasUserMoneyTransformCtrl userMoneyTransformCtrl;

    public XmasAnim_RL_SnowCtrl rl_SnowCtrl;

    #endregion

    /// <summary>
    /// Chosen by CheckEnergyStage from the energy count and passed to the energy light and impact
    /// animations.
    /// </summary>
    [HideInInspector]
    public XmasFreeGameStage nowFreeGameStage = XmasFreeGameStage.Elf;

    /// <summary>
    /// One sound ID per reel stop, indexed by the stop callback's index. ResetWheelEndAudioArray
    /// fills every entry with the default, and the scatter checks overwrite entries 1 to 3.
    /// </summary>
    public int[] wheelAudioArray = new int[5];

    #region Unity

    void Awake()
    {
        instance = this;
    }

    void Start()
    {
        // Forwards the menu's all-stop callback to the onAllStop event, so listeners only need to
        // subscribe to this component.
        slotMenu.onAllstop = () =>
        {
            onAllStop.Invoke();
        };
    }
    #endregion

    /// <summary>
    /// 是否播放中
    /// </summary>
    public bool isPlaying { get; private set; }

    /// <summary>
    /// SetSeatData
    /// </summary>
    /// <param name="machineNum"></param>
    /// <param name="doSeatResponse"></param>
    public void SetSeatData(int machineNum, object doSeatResponse)
    {
        // Zero entries are stripped from the seat result before it is drawn; FreeSpin does the
        // same when restoring the screen. Example: {3,0,5} becomes {3,5}.
        const int zero = 0;
        slotMenu.SetMachineNum(machineNum);
        // The cast is unchecked, so an object that is not an ISeatResponse throws here.
        var response = (ISeatResponse)doSeatResponse;
        var result = response.GetResult();
        result.RemoveAll((a) => a == zero);
        slotMachine.SetScreen(result);

        // Shows the seat reply's unfull value, the same value Process shows after each spin.
        unbonusCount.text = response.getUnfull().ToString();
    }

    public void OnStopAllWayDynamic()
    {
        if (stopAllWayDynamic != null)
        {
            stopAllWayDynamic();
        }
    }

    /// <summary>
    /// Spin
    /// </summary>
    public void Spin()
    {
        // A second Spin while a round is running only logs an error, so Play is never started
        // twice.
        if (isPlaying == true)
        {
            Debuger.LogError("重複Spin");
            return;
        }
        // Clears the symbol layers, big wild, scatter highlights and stop sounds left by the
        // previous round; Play repeats these resets before each autoplay spin.
        xmasSlotMachine.OnStartResetSymbolLayer();
        bigWildAnim.OnSpin_CloseBigWild();
        bgBingoLightAnim.PlayNormal();
        ResetWheelEndAudioArray();
        scatterAnim.ReSetScatterForStopWheel();
        // StartCoroutine runs Play up to its first yield at once, so isPlaying is already true
        // when this call returns.
        StartCoroutine(Play());
    }

    /// <summary>
    /// Play
    /// </summary>
    /// <returns></returns>
    private IEnumerator Play()
    {
        // Stays true through the single spin and every autoplay spin, and is cleared only after
        // the autoplay loop ends.
        isPlaying = true;
        // The manual spin runs only when autoplay is off and the menu's money check passes;
        // otherwise only the autoplay loop below can spin.
        if (slotMenu.isAutoPlay == false && slotMenu.CheckMoney())
        {
            yield return Process();
        }
        while (slotMenu.CheckAutoPlay())
        {
            xmasSlotMachine.OnStartResetSymbolLayer();
            bigWildAnim.OnSpin_CloseBigWild();
            scatterAnim.ReSetScatterForStopWheel();
            bgBingoLightAnim.PlayNormal();
            ResetWheelEndAudioArray();
            yield return Process();
            // Counts below int.MaxValue are decremented after each autoplay spin. A count of
            // int.MaxValue is left as is, so it never runs down here.
            if (slotMenu.AutoCount < int.MaxValue)
            {
                slotMenu.AutoCount--;
            }

            yield return new WaitForSeconds(autoPalyRate);
        }
        slotMenu.Idle();
        isPlaying = false;
    }

    private IEnumerator Process()
    {
        // The request goes out before the reels start, so the reply can arrive while they spin.
        var spin = SendSpin();
        paid.text = "GOOD LUCK !";
        paid.gameObject.SetActive(true);
        AudioManager.instance.EffectSound_Play(250002, 0.8f);
        // Returns only after the server reply has arrived and the reels have stopped.
        yield return Spin(spin);
        slotMenu.LockAllstopBtn();
        // Cast to the concrete reply type to reach the bonus, big wild and extra bonus data.
        var spinResult = (SXMASSpinResponse)spin.result;
        paid.gameObject.SetActive(false);
        //Bonus
        if (spinResult.getBouns() != null && spinResult.getBouns().freeGames.Count > 0)
        {
            // Free games play before the triggering spin's big wild, extra bonus and way score.
            yield return slotMenu.CheckAutoPlayBonusStop();
            yield return new WaitForSeconds(1.0f);
            scatterAnim.PlayAnimation(GetSymbolScreenIndex(spinResult.GetResult(), XmasSymbolID.Scatter), Xmas_Scatter_Status.Scatter);
            yield return new WaitForSeconds(3.0f);
            scatterAnim.ResetDynamicObj();
            AudioManager.instance.Close_BGM_Sound();
            yield return FreeSpin(spinResult.getBouns());
        }
        //BigWILD
        if (spinResult.isShow())
        {
            sledAnim.PlayAnimationForSled();
            //關掉主遊戲BGM
            AudioManager.instance.Close_BGM_Sound();
            AudioManager.instance.EffectSound_Play(250004, 0.8f);
            yield return new WaitForSeconds(2.0f);

            // The sled animation plays whenever isShow is true. The full-reel wild steps run only
            // when the reply lists at least one such reel.
            if (spinResult.getWholeWheelWild() != null && spinResult.getWholeWheelWild().Count > 0)
            {
                AudioManager.instance.EffectSound_Play(250005, 0.8f);
                yield return new WaitForSeconds(3.0f);
                // Fixed waits pace the change, wild and big-wild animations, and all three are
                // driven by the same reel list.
                changeAnim.AllWheelWildChange(spinResult.getWholeWheelWild());
                AudioManager.instance.EffectSound_Play(250006, 0.8f);
                yield return new WaitForSeconds(1.0f);
                wildAnim.PlayAnimationForBigWild(spinResult.getWholeWheelWild());

                yield return new WaitForSeconds(0.5f);
                bigWildAnim.PlayBigWild(spinResult.getWholeWheelWild());

                yield return new WaitForSeconds(2.0f);
            }
        }
        //ExtraBonus
        CheckExtraBonus(spinResult);
        // Waits until the popup started by CheckExtraBonus calls back. With no extra bonus,
        // isExtraBonus is already false, so this ends at once.
        yield return StartCoroutine(WaitForExtraBonus());
        // The unfull value is updated only after the bonus, big wild and extra bonus have played.
        unbonusCount.text = spin.result.getUnfull().ToString();
        // Writes this spin's reply into the menu's one-record data through the ref field.
        MagicRecord.SetOneData<SXMASHistoryDataResponse>(spin.result, ref slotMenu.mOneRecordData);
        //WayScore
        yield return Score(spinResult.getWayResult(), spinResult);
        // Unused assets are unloaded and a collection is forced once per processed spin, after
        // scoring.
        Resources.UnloadUnusedAssets();
        System.GC.Collect();
    }

    /// <summary>
    /// Spin
    /// </summary>
    /// <param name="send"></param>
    /// <returns></returns>
    private IEnumerator Spin(MessageHandler.Send<ISpinResponse> send)
    {
        // The game score is reset before the reels start, so each round begins from zero.
        MainStage.ResetGameScore();
        WaitWhile wait = null;
        // The reel spin runs as its own coroutine; wait is yielded at the end, so this method also
        // waits for that coroutine.
        this.StartCoroutine(slotMachine.Spin(), out wait);
        // Suspends until the server reply arrives, while the reels keep spinning.
        yield return send;
        List<int> result = send.result.GetResult();
        SetNowResultList(send.result.GetResult());
        // CheckListen must run before SetListen, which reads haveListen. Both run before
        // setResult, so the listen settings are in place when the result reaches the reels.
        CheckListen(result);
        SetListen();
        // Also runs before setResult, so wheelAudioArray holds the right stop sounds before any
        // reel stops.
        CheckScatterCountForChangeAudio(result);
        setResult.Invoke(result);
        // Checked every frame until the reels stop. It shows the all-stop button for manual play
        // and, while auto all-stop is on, fires the all-stop callback each frame.
        yield return new WaitWhile(() =>
        {
            if (slotMenu.isAutoPlay == false)
                slotMenu.ShowAllstopBtn();

            if (slotMenu.isAutoAllstop)
                slotMenu.onAllstop();
            return slotMachine.isSpining;
        });
        yield return wait;
    }

    /// <summary>
    /// Way
    /// </summary>
    /// <param name="wayResult"></param>
    /// <param name="outStop"></param>
    /// <returns></returns>
    private IEnumerator Way(ISlot.IWayResult wayResult, ISpinResponse p_result,
        System.Action<System.Action, System.Action> outStop = null, bool p_skip = false)
    {
        // Cleared either by WayPlay's completion callback or by stopAllWayDynamic.
        var wait = true;

        // A zero score skips all win animation and returns at once.
        if (wayResult.getScore() > 0)
        {
            // Resets the symbol layer of each of the five reels before the win animation starts.
            for (int i = 0; i < 5; i++)
            {
                xmasSlotMachine.OnEndChangeSymbolLayer(null,i);
            }
            var coroutine = StartCoroutine(WayPlay(wayResult, p_result, () => wait = false));

            // Only a skippable win installs stopAllWayDynamic; otherwise nothing outside this
            // method can cut the animation short.
            if (p_skip == true)
            {
                stopAllWayDynamic = () =>
                {
                    if (coroutine != null)
                    {
                        StopCoroutine(coroutine);
                    }
                    wait = false;
                    bingoFrameAnim.ResetDynamicObj();
                    elfWildAnim.ResetDynamicObj();
                    elkWildAnim.ResetDynamicObj();
                    snowmanWildAnim.ResetDynamicObj();
                    wildAnim.ResetDynamicObj();
                    SwitchScoreText(false, string.Empty);
                    stopAllWayDynamic = null;
                };
            }

            yield return new WaitWhile(() => wait);

            // Stops WayPlay if it is still running, for example after a skip cleared wait.
            if (coroutine != null)
            {
                StopCoroutine(coroutine);
            }
        }
    }

    /// <summary>
    /// Way劇情
    /// </summary>
    /// <param name="wayResult"></param>
    /// <param name="outStop"></param>
    /// <returns></returns>
    private IEnumerator WayPlay(ISlot.IWayResult wayResult, ISpinResponse p_result,
        System.Action outStop = null)
    {
        AudioManager.instance.EffectSound_Play(250007, 0.8f);
        // The elf, elk and snowman wild highlights apply only in free games, and each one only
        // after its wild flag on the machine is set.
        if (isFreeGame == true)
        {
            if (xmasSlotMachine.isElf_WILD == true)
                elfWildAnim.PlayAnimation(GetAllWheelResult(wayResult.getWays(), XmasSymbolID.Elf, p_result));

            if (xmasSlotMachine.isElk_WILD == true)
                elkWildAnim.PlayAnimation(GetAllWheelResult(wayResult.getWays(), XmasSymbolID.Deer, p_result));

            if (xmasSlotMachine.isSnowman_WILD == true)
                snowmanWildAnim.PlayAnimation(GetAllWheelResult(wayResult.getWays(), XmasSymbolID.SnowMan, p_result));
        }

        wildAnim.PlayAnimation(GetSymbolScreenIndex(p_result.GetResult(), XmasSymbolID.WILD));
        bgBingoLightAnim.PlayWinning();
        bingoFrameAnim.PlayAnimation(GetAllWheelResult(wayResult.getWays()));

        // CheckScatterCount also writes wheelAudioArray as a side effect.
        int _scatterCount = CheckScatterCount(p_result.GetResult());
        int _scoreX = 0;
        // The plain way score is added at once; any scatter bonus is added later as the
        // difference.
        slotMenu.Score += wayResult.getScore();
        // The mid-screen text first shows the plain way score, and is replaced by the doubled
        // value when scatters count.
        SwitchScoreText(true, wayResult.getScore().ToString());
        paid.text = string.Format("<color=yellow>YOU WON {0} !</color>", wayResult.getScore());
        paid.gameObject.SetActive(true);

        yield return new WaitForSeconds(0.8f);

        if (_scatterCount > 0)
        {
            scatterAnim.PlayAnimation(GetSymbolScreenIndex(p_result.GetResult(), XmasSymbolID.Scatter), Xmas_Scatter_Status.X2);
            yield return new WaitForSeconds(1.0f);
            paid.gameObject.SetActive(false);
            SwitchScoreText(false, string.Empty);
            // Each counted scatter doubles the win. Example: a win of 100 with 2 scatters gives
            // 100 × 2² = 400; slotMenu.Score already received 100, so 300 more is added below.
            _scoreX = wayResult.getScore() * (int)System.Math.Pow(2d, _scatterCount);
            SwitchScoreText(true, _scoreX.ToString());

            yield return new WaitForSeconds(0.2f);
            slotMenu.Score += _scoreX - wayResult.getScore();
            paid.text = string.Format("<color=yellow>YOU WON {0} !</color>", _scoreX);
            paid.gameObject.SetActive(true);
            yield return new WaitForSeconds(1.0f);
        }

        yield return new WaitForSeconds(1.0f);

        bingoFrameAnim.ResetDynamicObj();
        elfWildAnim.ResetDynamicObj();
        elkWildAnim.ResetDynamicObj();
        snowmanWildAnim.ResetDynamicObj();
        wildAnim.ResetDynamicObj();
        SwitchScoreText(false, string.Empty);
        yield return null;

        // Tells Way the animation finished. outStop is invoked without a null check, so a caller
        // must pass one.
        outStop();
    }

    /// <summary>
    /// FreeSpin
    /// </summary>
    /// <param name="result"></param>
    /// <returns></returns>
    private IEnumerator FreeSpin(XMASBonusResult result)
    {
        // Set first so that CheckListen returns early and the way animations use the wild
        // highlights for the whole bonus.
        isFreeGame = true;
        yield return null;
        userMoneyTransformCtrl.ChangeUserMoneyTransform(isFreeGame);
        xmasSlotMachine.OnStartResetSymbolLayer();
        scatterAnim.ReSetScatterForStopWheel();
        ResetWheelEndAudioArray();
        backgroundAnim.SwitchGameBoardActive(false);
        backgroundAnim.ChangeWheelToFreeGameMode();
        backgroundAnim.NowToTempTransform();
        backgroundAnim.PlayAnimationForInToFreeGame();
        rl_SnowCtrl.FadeOut();
        AudioManager.instance.Close_BGM_Sound();
        AudioManager.instance.EffectSound_Play(250014, 0.8f);
        // The counter starts at the initial round count, not at the number of entries in
        // freeGames.
        freeSpinCountInt = result.initializeRound;
        freeSpinCount.text = freeSpinCountInt.ToString();

        yield return new WaitForSeconds(11f);

        IntoFreeGameAudio();
        yield return new WaitForSeconds(2f);

        // The extra spins per energy stage are shown here and later indexed by
        // CheckEnergyStageChange.
        addSpinCtrl.SetAddSpin(result.freeSpinCount);
        bonusCountCtrl.SwitchCountObjActive(isFreeGame);

        #region FreeGame

        yield return new WaitForSeconds(1.0f);
        WaitWhile wait = null;
        // Each entry is a complete free-game result sent by the server; the loop only replays it
        // on the reels.
        foreach (var data in result.freeGames)
        {
            nowFreeGameData = data;
            xmasSlotMachine.OnStartResetSymbolLayer();
            // No request is sent here: the result is set right after the reels start, and wait is
            // yielded until they stop.
            this.StartCoroutine(slotMachine.Spin(), out wait);
            AudioManager.instance.EffectSound_Play(250002, 0.8f);
            freeSpinCountInt--;
            freeSpinCount.text = freeSpinCountInt.ToString();
            CheckListen(data.GetResult());
            SetListen();
            setResult.Invoke(data.GetResult());
            yield return wait;

            List<int> _scatterIndex = GetSymbolScreenIndex(data.GetResult(), XmasSymbolID.Scatter);
            // Energy is added only if the screen shows the symbol and the free game reports a
            // scatter count above zero.
            if (_scatterIndex.Count > 0 && data.scatterCount > 0)
            {
                // The stage is chosen from the energy before this hit is added.
                CheckEnergyStage();
                // At 13 or more energy the meter is full, so no further energy animation runs.
                if (addEnergyAnim.nowEnergyCount < 13)
                {
                    scatterAnim.PlayAnimation(_scatterIndex, Xmas_Scatter_Status.Scatter);
                    yield return new WaitForSeconds(0.5f);
                    addEnergyLightAnim.PlayAnimation(_scatterIndex, nowFreeGameStage);
                    yield return new WaitForSeconds(1.5f);
                    addAnim.AddImpact(nowFreeGameStage);
                    // AddEnergy returns the length of its animation, and exactly that many seconds
                    // are waited.
                    float _waitTime = addEnergyAnim.AddEnergy(_scatterIndex.Count);
                    yield return new WaitForSeconds(_waitTime);

                    // Extra time is given only when a stage completed and symbols were turned
                    // wild.
                    if (CheckEnergyStageChange(data.GetResult(), result.freeSpinCount) == true)
                    {
                        yield return new WaitForSeconds(1.5f);
                    }
                }
            }

            scatterAnim.ResetDynamicObj();
            yield return null;

            // Way is called without the skip flag, so free-game wins cannot be cut short through
            // stopAllWayDynamic.
            yield return Way(data.getWayResult(), data);

            yield return new WaitForSeconds(0.5f);
            paid.gameObject.SetActive(false);

            ResetWheelEndAudioArray();//Reset音效
            scatterAnim.ReSetScatterForStopWheel();//Reset轉輪
            changeAnim.ResetDunamicObj();
            scatterAnim.ResetDynamicObj();
        }

        #endregion

        yield return new WaitForSeconds(2f);
        AudioManager.instance.Close_BGM_Sound();

        yield return TotalScore(result.totalscore);
        xmasSlotMachine.OnStartResetSymbolLayer();
        addEnergyAnim.ResetEnergy();
        addSpinCtrl.CloseObj();
        xmasSlotMachine.ResetWildSymbolToNormal();
        xmasSlotMachine.ChangeWILDSymbolTONormal();
        changeAnim.ResetDunamicObj();
        scatterAnim.ResetDynamicObj();
        scatterAnim.ReSetScatterForStopWheel();
        backgroundAnim.SwitchGameBoardActive(false);
        // _temp is the same list object as nowSpinResultList, so removing zeros also changes the
        // stored result.
        List<int> _temp = nowSpinResultList;
        _temp.RemoveAll((a) => a == 0);
        // Puts back the screen of the base spin that triggered the bonus, because the free games
        // overwrote the reels.
        slotMachine.SetScreen(_temp);
        backgroundAnim.ChangeWheelToNormalGameMode();
        backgroundAnim.NowToTempTransform();
        backgroundAnim.PlayAnimationForInToNormalGame();
        rl_SnowCtrl.FadeIn();
        isFreeGame = false;
        userMoneyTransformCtrl.ChangeUserMoneyTransform(isFreeGame);
        bonusCountCtrl.SwitchCountObjActive(isFreeGame);
        freeSpinCountInt = 0;
        freeSpinCount.text = "0";
        yield return new WaitForSeconds(4.0f);
    }

    /// <summary>
    /// TotalScore
    /// </summary>
    /// <param name="totalScore"></param>
    /// <returns></returns>
    private IEnumerator TotalScore(int totalScore)
    {
        // Assigns rather than adds, so the free-game total replaces whatever the bonus's way wins
        // had added to slotMenu.Score.
        slotMenu.Score = totalScore;
        totaleScoreAnim.PlayAnimation(totalScore.ToString());
        AudioManager.instance.EffectSound_Play(250020, 0.8f);

        yield return new WaitForSeconds(5.0f);

        totaleScoreAnim.EndAnimation();
        AudioManager.instance.EffectSound_Play(250021, 0.8f);

        yield return new WaitForSeconds(1.5f);

        yield return null;
    }

    /// <summary>
    /// Score
    /// </summary>
    /// <param name="wayResult"></param>
    /// <returns></returns>
    private IEnumerator Score(ISlot.IWayResult wayResult, SXMASSpinResponse p_result)
    {
        System.Action stop = null;
        var wait = true;
        // LoopWay calls back once its first pass, including the big win step, is over; the
        // callback hides the score texts and releases the wait below.
        var coroutine = StartCoroutine(LoopWay(wayResult, (s) =>
        {
            // s is the empty action that LoopWay passes in.
            s();
            paid.gameObject.SetActive(false);
            SwitchScoreText(false, string.Empty);
            wait = false;
        }, p_result));

        yield return new WaitForEndOfFrame();

        // Waits for that callback only when the score is at least 50 times the bet text, or during
        // autoplay; otherwise scoring carries on while LoopWay still runs. Example: with bet text
        // "10", a score of "500" waits and "499" does not. Both values go through int.Parse, which
        // throws on non-numeric text.
        if (int.Parse(p_result.getScore()) >= int.Parse(slotMenu.getBetMoneyText.text) * 50 || slotMenu.isAutoPlay == true)
            yield return new WaitWhile(() => wait);

        yield return new WaitForSeconds(autoplayWaitScore);
        yield return slotMenu.WaitScore();

        BackMainGameAudio();

        // After a win LoopWay never ends by itself, so it is stopped here once the score has been
        // handled.
        if (coroutine != null)
        {
            StopCoroutine(coroutine);
            if (stop != null)
            {
                stop();
            }
        }
        paid.gameObject.SetActive(false);
        bgBingoLightAnim.PlayNormal();
        bingoFrameAnim.ResetDynamicObj();
        elfWildAnim.ResetDynamicObj();
        elkWildAnim.ResetDynamicObj();
        snowmanWildAnim.ResetDynamicObj();
        scatterAnim.ResetDynamicObj();
        wildAnim.ResetDynamicObj();
    }

    /// <summary>
    /// BackMainGameAudio
    /// </summary>
    private void BackMainGameAudio()
    {
        // The BGM changes only when the current state differs, so a track that is already playing
        // is not restarted.
        if (AudioManager.instance.getNowBGMState != "Play_event_xmas_MainGame")
        {
            AudioManager.instance.BGM_Change(250001, 0.8f, true);
        }
    }

    private void IntoFreeGameAudio()
    {
        if (AudioManager.instance.getNowBGMState != "Play_event_xmas_FreeGame")
        {
            AudioManager.instance.BGM_Change(250015, 0.8f, true);
        }
    }

    /// <summary>
    /// LoopWay
    /// </summary>
    /// <param name="wayResult"></param>
    /// <param name="stop"></param>
    /// <returns></returns>
    private IEnumerator LoopWay(ISlot.IWayResult wayResult, System.Action<System.Action> stop,
        SXMASSpinResponse p_result)
    {
        var canSkip = false;
        // With no ways there is no way animation: only the big win step runs, and the callback is
        // invoked at once.
        if (wayResult.getWays().Count <= 0)
        {
            // Silences the BGM before the big win step for large wins, as the way branch below
            // also does.
            if (int.Parse(p_result.getScore()) >= int.Parse(slotMenu.getBetMoneyText.text) * 50)
            {
                AudioManager.instance.Close_BGM_Sound();
            }
            yield return slotMenu.BigWin();//大贏分

            BackMainGameAudio();

            System.Action __stop = () => { };
            stop(__stop);
            yield break;
        }

        yield return null;
        // Wins of 50 times the bet or more cannot be skipped; smaller wins can be skipped only
        // outside autoplay.
        if (int.Parse(p_result.getScore()) >= int.Parse(slotMenu.getBetMoneyText.text) * 50)
            canSkip = false;
        else
            canSkip = !slotMenu.isAutoPlay;

        yield return Way(wayResult, p_result, (a, b) => { }, p_skip: canSkip);
        if (int.Parse(p_result.getScore()) >= int.Parse(slotMenu.getBetMoneyText.text) * 50)
        {
            AudioManager.instance.Close_BGM_Sound();
        }
        yield return slotMenu.BigWin();//大贏分

        System.Action _stop = () => { };
        BackMainGameAudio();
        paid.gameObject.SetActive(true);

        // Hands control back to Score, then cycles through the ways until Score stops this
        // coroutine.
        stop(_stop);
        // Each pass shows every way in turn for 1.5 seconds with its own highlights and score
        // text; the loop has no exit of its own.
        while (true)
        {
            foreach (var way in wayResult.getWays())
            {
                AudioManager.instance.EffectSound_Play(250009, 0.8f);
                if (isFreeGame == true)
                {
                    if (xmasSlotMachine.isElf_WILD == true)
                        elfWildAnim.PlayAnimation(GetSymbolScreenIndex(p_result.GetResult(), way.GetScreenIdx(), XmasSymbolID.Elf));

                    if (xmasSlotMachine.isElk_WILD == true)
                        elkWildAnim.PlayAnimation(GetSymbolScreenIndex(p_result.GetResult(), way.GetScreenIdx(), XmasSymbolID.Deer));

                    if (xmasSlotMachine.isSnowman_WILD == true)
                        snowmanWildAnim.PlayAnimation(GetSymbolScreenIndex(p_result.GetResult(), way.GetScreenIdx(), XmasSymbolID.SnowMan));
                }
                wildAnim.PlayAnimation(GetSymbolScreenIndex(p_result.GetResult(), way.GetScreenIdx(), XmasSymbolID.WILD));
                bingoFrameAnim.PlayAnimation(way.GetScreenIdx());
                int _scatterCount = CheckScatterCount(p_result.GetResult());
                int _scoreX = 0;
                // Uses the same doubling as WayPlay, applied per way. Example: a way worth 20 with
                // 1 counted scatter shows 40.
                _scoreX = way.getScore() * (int)System.Math.Pow(2d, _scatterCount);
                paid.text = string.Format(paidString, way.getCount(), _scoreX);
                paid.gameObject.SetActive(true);


                yield return new WaitForSeconds(1.5f);

                bingoFrameAnim.ResetDynamicObj();
                elfWildAnim.ResetDynamicObj();
                elkWildAnim.ResetDynamicObj();
                snowmanWildAnim.ResetDynamicObj();
                wildAnim.ResetDynamicObj();
            }
        }
    }

    /// <summary>
    /// 送出請求
    /// </summary>
    /// <returns></returns>
    private MessageHandler.Send<ISpinResponse> SendSpin()
    {
        var send = new CXMASSpinRequest();
        send.setBetcount(slotMenu.SlotBet.Bet);
        send.setSeatid(User.instance.seatData.CurrentSeatData.getSeatId());
        send.setHalltype(User.instance.GameType);
        send.setOption(slotMenu.GetAutoPlayData< XMASOption>());

        // The item serial is attached only while a game card is in use.
        if (ItemBoxController.Instance.IsUseGameCard)
        {
            send.setItemSn(ItemBoxController.Instance.GetGameCardSn);
        }

        return new MessageHandler.Send<ISpinResponse>
            (
                MessageTypeID.C_XMAS_SLOT_SPIN,
                MessageTypeID.S_XMAS_SLOT_SPIN,
                send,
                false,
                ModuleIDType.DYNAMIC,
                string.Empty,
                TimeoutState.TIMEOUT_RETURN_LOBBY,
                20f
            );
    }

    void OnEnable()
    {
        AudioManager.instance.BGM_Change(250001, 0.8f, true);
    }

    /// <summary>
    /// 確認獎金遊戲
    /// </summary>
    /// <param name="p_result"></param>
    private void CheckListen(List<int> p_result)
    {
        // 如果是FreeSpin則返回
        if (isFreeGame == true)
        {
            haveListen = false;
            return;
        }

        // Counts cells equal to 21 in indices 4 to 7 and 8 to 11, the groups the code calls wheel
        // 2 and wheel 3. Example: one such cell in each group gives 2, so haveListen becomes true;
        // a single one in total leaves it false.
        int _scatterCount = 0;
        List<int> _wheel2 = System.Linq.Enumerable.ToList<int>(System.Linq.Enumerable.Skip<int>(p_result, 4).Take<int>(4));
        List<int> _wheel3 = System.Linq.Enumerable.ToList<int>(System.Linq.Enumerable.Skip<int>(p_result, 8).Take<int>(4));
        for (int i = 0; i < _wheel2.Count; i++)
        {
            if (_wheel2[i] == 21)
            {
                _scatterCount++;
            }
        }
        for (int i = 0; i < _wheel3.Count; i++)
        {
            if (_wheel3[i] == 21)
            {
                _scatterCount++;
            }
        }

        // 如果需要進入獎勵遊戲則給予true
        if (_scatterCount > 1)
        {
            haveListen = true;
        }
        else
        {
            haveListen = false;
        }
    }

    /// <summary>
    /// 設定進入獎勵遊戲
    /// </summary>
    private void SetListen()
    {
        if (haveListen == true)
        {
            // With listen on, only counts[3] and wait[4] are set; the other counts keep whatever
            // values they already had.
            listen.counts[3] = 60;
            waitListen.wait[4] = true;
        }
        else
        {
            for (int i = 0; i < listen.counts.Length; i++)
            {
                listen.counts[i] = 0;
            }
        }
    }

    /// <summary>
    /// Called for each reel start. For the reel at index 3 with listen on, it shows the speed-up
    /// object and starts the sound that OnSlotEnd later stops.
    /// </summary>
    public void OnSlotStart(Transform t, int slotindex)
    {
        if (haveListen == true && slotindex == 3)
        {
            addSpeedAnim.SwitchAddSpeedDynamicObj(true);
            AudioManager.instance.EffectSound_Play(250011, 0.8f);
        }
    }

    public void OnSlotEnd(Transform t, int slotindex)
    {
        // For the reel at index 3, wait[4] is always cleared and SetWaitTime(4) called, whether or
        // not listen was on.
        if (slotindex == 3)
        {
            waitListen.wait[4] = false;
            waitListen.SetWaitTime(4);
        }
        if (haveListen == true && slotindex == 3)
        {
            addSpeedAnim.SwitchAddSpeedDynamicObj(false);
            AudioManager.instance.EffectSound_StopByPlayingID(250011);
        }
    }

    private void UpdateFreeGameCount(int p_count)
    {
        freeSpinCount.text = p_count.ToString();
    }

    /// <summary>
    /// 取得盤面線上所有結果
    /// </summary>
    /// <returns></returns>
    private List<int> GetAllWheelResult(List<ISlot.IWay> p_ways)
    {
        List<int> _wheel = new List<int>();

        for (int i = 0; i < p_ways.Count; i++)
        {
            // Union drops duplicates, so a cell on several ways appears once. Example: ways at
            // {0,4,8} and {1,4,9} give {1,4,9,0,8}.
            _wheel = System.Linq.Enumerable.ToList<int>(System.Linq.Enumerable.Union<int>(p_ways[i].GetScreenIdx(), _wheel));
        }
        return _wheel;
    }

    private List<int> GetAllWheelResult(List<ISlot.IWay> p_ways, XmasSymbolID p_SymbolID, ISpinResponse p_result)
    {
        List<int> _wheel = new List<int>();

        for (int i = 0; i < p_ways.Count; i++)
        {
            _wheel = System.Linq.Enumerable.ToList<int>(System.Linq.Enumerable.Union<int>(p_ways[i].GetScreenIdx(), _wheel));
        }

        List<int> _temp = new List<int>();
        // Positions taken from the ways index straight into the result, so each one must fall
        // within its range.
        List<int> _p_result = new List<int>(p_result.GetResult());
        for (int i = 0; i < _wheel.Count; i++)
        {
            // Keeps only the positions whose symbol equals the requested ID.
            if (_p_result[_wheel[i]] == (int)p_SymbolID)
            {
                _temp.Add(_wheel[i]);
            }
        }
        return _temp;
    }

    /// <summary>
    /// 確認Scatter數量換音效
    /// </summary>
    /// <param name="p_result"></param>
    private void CheckScatterCountForChangeAudio(List<int> p_result)
    {
        List<int> _wheel2 = System.Linq.Enumerable.ToList<int>(System.Linq.Enumerable.Skip<int>(p_result, 4).Take<int>(4));
        List<int> _wheel3 = System.Linq.Enumerable.ToList<int>(System.Linq.Enumerable.Skip<int>(p_result, 8).Take<int>(4));
        List<int> _wheel4 = System.Linq.Enumerable.ToList<int>(System.Linq.Enumerable.Skip<int>(p_result, 12).Take<int>(4));

        // Entries 1 to 3 of wheelAudioArray change only when their group holds a 21; entries 0 and
        // 4 keep the reset sound.
        for (int i = 0; i < _wheel2.Count; i++)
        {
            if (_wheel2[i] == 21)
            {
                wheelAudioArray[1] = 250022;
            }
        }
        for (int i = 0; i < _wheel3.Count; i++)
        {
            if (_wheel3[i] == 21)
            {
                wheelAudioArray[2] = 250022;
            }
        }
        for (int i = 0; i < _wheel4.Count; i++)
        {
            if (_wheel4[i] == 21)
            {
                wheelAudioArray[3] = 250022;
            }
            // Entry 3 gets the second sound only when groups 2, 3 and 4 all hold a 21. This runs
            // after the plain assignment, so it takes precedence. Example: 21s in groups 2 and 3
            // alone set only entries 1 and 2.
            if (wheelAudioArray[1] == 250022 && wheelAudioArray[2] == 250022 && _wheel4[i] == 21)
            {
                wheelAudioArray[3] = 250012;
            }
        }


    }

    /// <summary>
    /// Counts 21s in indices 4 to 15 only, so the first and last groups never add to the
    /// multiplier. Like CheckScatterCountForChangeAudio it marks wheelAudioArray, but never sets
    /// the second sound.
    /// </summary>
    private int CheckScatterCount(List<int> p_result)
    {
        int _count = 0;
        List<int> _wheel2 = System.Linq.Enumerable.ToList<int>(System.Linq.Enumerable.Skip<int>(p_result, 4).Take<int>(4));
        List<int> _wheel3 = System.Linq.Enumerable.ToList<int>(System.Linq.Enumerable.Skip<int>(p_result, 8).Take<int>(4));
        List<int> _wheel4 = System.Linq.Enumerable.ToList<int>(System.Linq.Enumerable.Skip<int>(p_result, 12).Take<int>(4));
        for (int i = 0; i < _wheel2.Count; i++)
        {
            if (_wheel2[i] == 21)
            {
                wheelAudioArray[1] = 250022;
                _count++;
            }
        }
        for (int i = 0; i < _wheel3.Count; i++)
        {
            if (_wheel3[i] == 21)
            {
                wheelAudioArray[2] = 250022;
                _count++;
            }
        }
        for (int i = 0; i < _wheel4.Count; i++)
        {
            if (_wheel4[i] == 21)
            {
                wheelAudioArray[3] = 250022;
                _count++;
            }
        }

        return _count;
    }

    /// <summary>
    /// 透過symbolID取得相對應的轉輪畫面位置
    /// </summary>
    /// <param name="p_result"></param>
    /// <param name="p_symbolID"></param>
    /// <returns></returns>
    private List<int> GetSymbolScreenIndex(List<int> p_result, XmasSymbolID p_symbolID)
    {
        List<int> _screenIndex = new List<int>();
        for (int i = 0; i < p_result.Count; i++)
        {
            if (p_result[i] == (int)p_symbolID)
            {
                _screenIndex.Add(i);
            }
        }
        return _screenIndex;
    }

    /// <summary>
    /// 透過單一position透過symbolID取得相對應的轉輪畫面位置
    /// </summary>
    /// <param name="p_result"></param>
    /// <param name="p_single"></param>
    /// <param name="p_symbolID"></param>
    /// <returns></returns>
    private List<int> GetSymbolScreenIndex(List<int> p_result, List<int> p_single, XmasSymbolID p_symbolID)
    {
        List<int> _screenIndex = new List<int>();

        List<int> _temp = new List<int>();
        for (int i = 0; i < p_single.Count; i++)
        {
            // Every position in p_single must be a valid index into p_result.
            _temp.Add(p_result[p_single[i]]);
        }

        for (int i = 0; i < _temp.Count; i++)
        {
            if (_temp[i] == (int)p_symbolID)
            {
                // Returns the positions themselves, not the symbols, in p_single's order.
                _screenIndex.Add(p_single[i]);
            }
        }
        return _screenIndex;
    }

    /// <summary>
    /// 確認集氣量
    /// </summary>
    public void CheckEnergyStage()
    {
        // Energy below 3 gives Elf, 3 to 7 Elk and 8 to 12 Snowman; at 13 or more the stage is
        // left unchanged.
        if (addEnergyAnim.nowEnergyCount < 3)
            nowFreeGameStage = XmasFreeGameStage.Elf;
        else if (addEnergyAnim.nowEnergyCount < 8)
            nowFreeGameStage = XmasFreeGameStage.Elk;
        else if (addEnergyAnim.nowEnergyCount < 13)
            nowFreeGameStage = XmasFreeGameStage.Snowman;
    }

    /// <summary>
    /// 確認能量階段變化
    /// </summary>
    public bool CheckEnergyStageChange(List<int> p_result, List<int> p_addFreeSpinCount)
    {
        bool _elfChecked = false;
        bool _elkChecked = false;
        bool _snowmanChecked = false;

        //確認Elf階段
        if (addEnergyAnim.nowEnergyCount >= 3 && xmasSlotMachine.isElf_WILD == false)
        {
            List<int> _screenIndex = GetSymbolScreenIndex(p_result, XmasSymbolID.Elf);
            // Entries 0, 1 and 2 of p_addFreeSpinCount hold the extra spins for the elf, elk and
            // snowman stages, so the list needs one more entry than the highest stage index
            // reached. Several stages can complete in one call when energy passes more than one
            // threshold, each only while its wild flag is still false.
            ElfStageComplete(_screenIndex, p_addFreeSpinCount[0]);
            _elfChecked = true;
        }
        //確認ELK階段
        if (addEnergyAnim.nowEnergyCount >= 8 && xmasSlotMachine.isElk_WILD == false)
        {
            List<int> _screenIndex = GetSymbolScreenIndex(p_result, XmasSymbolID.Deer);
            ElkStageComplete(_screenIndex, p_addFreeSpinCount[1]);
            _elkChecked = true;
        }
        //確認Snowman階段
        if (addEnergyAnim.nowEnergyCount >= 13 && xmasSlotMachine.isSnowman_WILD == false)
        {
            List<int> _screenIndex = GetSymbolScreenIndex(p_result, XmasSymbolID.SnowMan);
            SnowmanStageComplete(_screenIndex, p_addFreeSpinCount[2]);
            _snowmanChecked = true;
        }

        if (_elfChecked == true || _elkChecked == true || _snowmanChecked == true)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Elf階段離開時
    /// </summary>
    /// <param name="p_screenIndex"></param>
    /// <param name="p_freeSpinCount"></param>
    public void ElfStageComplete(List<int> p_screenIndex, int p_freeSpinCount)
    {
        // Adds the stage's extra spins to the counter and its display, then runs the change
        // animation on the given positions; the elk and snowman versions below do the same.
        addAnim.NormalElfChangeToWildElf(p_freeSpinCount);
        freeSpinCountInt += p_freeSpinCount;
        freeSpinCount.text = freeSpinCountInt.ToString();
        AudioManager.instance.EffectSound_Play(250018, 0.8f);
        changeAnim.PlayAnimation(p_screenIndex, Xmas_Change_Status.Elf);
    }

    /// <summary>
    /// Elk階段離開時
    /// </summary>
    /// <param name="p_screenIndex"></param>
    /// <param name="p_freeSpinCount"></param>
    public void ElkStageComplete(List<int> p_screenIndex, int p_freeSpinCount)
    {
        addAnim.NormalElkChangeToWildElk(p_freeSpinCount);
        freeSpinCountInt += p_freeSpinCount;
        freeSpinCount.text = freeSpinCountInt.ToString();
        AudioManager.instance.EffectSound_Play(250018, 0.8f);
        changeAnim.PlayAnimation(p_screenIndex, Xmas_Change_Status.Elk);
    }

    /// <summary>
    /// Snowman階段離開時
    /// </summary>
    /// <param name="p_screenIndex"></param>
    /// <param name="p_freeSpinCount"></param>
    public void SnowmanStageComplete(List<int> p_screenIndex, int p_freeSpinCount)
    {
        addAnim.NormalSnowManChangeToWildSnowMan(p_freeSpinCount);
        freeSpinCountInt += p_freeSpinCount;
        freeSpinCount.text = freeSpinCountInt.ToString();
        AudioManager.instance.EffectSound_Play(250018, 0.8f);
        changeAnim.PlayAnimation(p_screenIndex, Xmas_Change_Status.SnowMan);
    }

    /// <summary>
    /// 確認ExtraBonus
    /// </summary>
    /// <param name="p_result"></param>
    private void CheckExtraBonus(SXMASSpinResponse p_result)
    {
        SBriraTraData _briratraData = null;

        _briratraData = p_result.getBriratra();

        // A missing extra bonus, or one without bingo, leaves isExtraBonus false, so
        // WaitForExtraBonus returns at once.
        if (_briratraData != null && _briratraData.getBingo() == true)
        {
            extraBonusTransform.gameObject.SetActive(true);
            isExtraBonus = true;
            // Only this completion callback clears isExtraBonus; until it runs, WaitForExtraBonus
            // holds the round. The score is cast to int for the popup.
            ExtraBonusPopup.Show((int)_briratraData.getBriratraScore(), extraBonusTransform, 3.0f, () =>
            {
                extraBonusTransform.gameObject.SetActive(false);
                isExtraBonus = false;
            }, true);
        }
    }

    /// <summary>
    /// 等待ExtraBonus結束
    /// </summary>
    /// <returns></returns>
    private IEnumerator WaitForExtraBonus()
    {
        // Polls once per frame.
        while (isExtraBonus)
        {
            yield return null;
        }
    }

    /// <summary>
    /// 重設手拉桿輪帶力拉桿音效ARRAY
    /// </summary>
    public void ResetWheelEndAudioArray()
    {
        for (int i = 0; i < wheelAudioArray.Length; i++)
        {
            wheelAudioArray[i] = 250003;
        }
    }

    /// <summary>
    /// 播放停輪wav
    /// </summary>
    /// <param name="symbolTransform"></param>
    /// <param name="Index"></param>
    public void OnEndAudio(Transform symbolTransform, int Index)
    {
        // Index must lie within wheelAudioArray, which has five entries.
        AudioManager.instance.EffectSound_Play(wheelAudioArray[Index],0.8f);
    }



    /// <summary>
    /// 設置當前線轉盤的結果
    /// </summary>
    /// <param name="p_result"></param>
    public void SetNowResultList(List<int> p_result)
    {
        // Copies element by element into the existing list, so later changes to the caller's list
        // do not reach the stored result.
        nowSpinResultList.Clear();
        for (int i = 0; i < p_result.Count; i++)
        {
            nowSpinResultList.Add(p_result[i]);
        }
    }

    /// <summary>
    /// 自訂等待器
    /// </summary>
    /// <param name="p_waitTime"></param>
    /// <param name="p_action"></param>
    /// <returns></returns>
    public IEnumerator MyWait(float p_waitTime, System.Action p_action)
    {
        yield return new WaitForSeconds(p_waitTime);
        // Runs the action after the delay; p_action is invoked without a null check.
        p_action();
    }

    /// <summary>
    /// 設置大贏分字串動畫
    /// </summary>
    /// <param name="p_switch"></param>
    /// <param name="p_score"></param>
    public void SwitchScoreText(bool p_switch, string p_score)
    {
        // Showing sets the text before activating the object; hiding deactivates it before setting
        // the text.
        if (p_switch == true)
        {
            scoreMidText.text = p_score;
            scoreMidText.gameObject.SetActive(true);
        }
        else
        {
            scoreMidText.gameObject.SetActive(false);
            scoreMidText.text = p_score;
        }
    }
}
