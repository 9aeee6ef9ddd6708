/*
 * Runs a slot machine's control panel. Awake wires the bet, max-bet, spin, all-stop, auto-play,
 * score and introduction buttons, and keeps whether each one can be pressed in step with the bet
 * and the stage of the round. Bet changes go through a SlotBetControllerWitchCard that is built on
 * first use and raises onBetChange. A round starts through onSpin, either from the spin button or
 * from OnAutoPlayStart. It ends in the WaitScore coroutine, which waits for the score to be
 * collected, counts it away and sets Score to zero. Card_BetMax and resetTempBetCount save the
 * player's bet and restore it around a bet forced by a card.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.Events;
using DG.Tweening.Core;
using UnityEngine.UI;
using P31RestKit;
public class SlotMenu : MonoBehaviour
{
    [Serializable]
    public class SlotMenuEvent : UnityEvent<SlotMenu> { }
    [Serializable]
    public class SlotBetEvent : UnityEvent<int, int> { }
    public bool isOffline = false;
    public bool isHasJP = false;//遊戲有JP功能
    public bool isHasBonus = true;//遊戲有Bonus功能，遊戲物件Bonus功能請勿改動
    /// <summary>
    /// Passed to the history view in ShowHistory.
    /// </summary>
    public byte tableKind = 1;
    public decimal m_OtherBet = 0;
    [SerializeField] FlashScore flashScore;
    [SerializeField] Text machineNum, scoreMoney, betMoney, autocount, userMoney, userLV, Rate;
    [SerializeField] Button introduction, history, autoplaySet, autoplayStop;
    [SerializeField] Button bet, betMax, spin, allstop, score, scoreDouble;


    public Button scoreButton { get { return score; } }

    public Button scoreDoubleButton { get { return scoreDouble; } }

    public Text getBetMoneyText { get { return betMoney; } }

    [SerializeField] GearsGameObject start, autoplay;
    [SerializeField] FlashScore userMoney_flash;
    [SerializeField] ResourcePrefab introductionLoader;
    [SerializeField] Button BoardBtn;



    /// <summary>
    /// These fields back AutoCount and Score, whose setters also write the new value to the
    /// on-screen text.
    /// </summary>
    int autoplaycount, scoremoney;
    public int AutoCount
    {
        get { return autoplaycount; }
        // The assignment inside the condition stores the value before the comparison. int.MaxValue
        // is shown as ∞, and any other count is shown as its number, so 50 shows "50".
        set { autocount.text = ((autoplaycount = value) == int.MaxValue) ? "∞" : value.ToString(); }
    }

    public int Score
    {
        get { return scoremoney; }
        set { scoreMoney.text = (scoremoney = value).ToString(); }
    }
    public SlotBetEvent onBetChange;
    public SlotMenuEvent onSpin;
    public UnityEvent onBet, onBetMax;
    private SlotBetControllerWitchCard slotBet;
    /// <summary>
    /// Message IDs for the history request and its reply, cast to MessageTypeID in ShowHistory.
    /// </summary>
    public int C_Game_HISTORY_DATA, S_Game_HISTORY_DATA;
    public SlotBetControllerWitchCard SlotBet
    {
        get
        {
            if (slotBet == null)
            {
                // Built on first read with oneBetMoney, so that field must already be set by then.
                // The callback passes every bet change on to onBetChange. The slotBet field stays
                // null until this getter has run, and CheckMoney, BigWin and the auto-play button
                // read the field directly.
                slotBet = new SlotBetControllerWitchCard(20, oneBetMoney, (bet, betMoney) =>
                {
                    onBetChange.Invoke(bet, betMoney);
                });
            }
            return slotBet;
        }
    }
    public int oneBetMoney;
    public System.Action onAllstop;
    //auto play

    [HideInInspector]
    public AutoPlayData autoPlayData;
    [SerializeField]
    public BigWinBase bigWinAnimation;
    //設置機台ID
    public void SetMachineNum(int num)
    {
        machineNum.text = num.ToString();
    }

    /// <summary>
    /// Sets the bet to zero through the controller and clears the static MainStage.scoreController.
    /// </summary>
    private void OnDisable()
    {
        SlotBet.Bet = 0;
        MainStage.scoreController = null;
    }

    void Awake()
    {
        // The built-in behaviour (one bet step up, or GetBetMax) is used only when no persistent
        // listeners were set on onBet or onBetMax in the Inspector. Otherwise the button only
        // raises that event.
        if (onBet.GetPersistentEventCount() == 0)
        {
            bet.onClick.AddListener(() => { SlotBet.Bet++; });
        }
        else
        {
            bet.onClick.AddListener(onBet.Invoke);
        }

        if (onBetMax.GetPersistentEventCount() == 0)
        {
            betMax.onClick.AddListener(() => { SlotBet.Bet = SlotBet.GetBetMax(); });
        }
        else
        {
            betMax.onClick.AddListener(onBetMax.Invoke);
        }

        //游戏注编辑观测者部分
        onBetChange.AddListener((bet, betMoney) => { this.betMoney.text = betMoney.ToString(); });


        // Spin and auto-play setup can be pressed only while the bet is above zero, so a zero bet
        // blocks starting a round.
        onBetChange.AddListener((bet, betMoney) => { spin.interactable = (bet > 0); });

        onBetChange.AddListener((bet, betMoney) => { autoplaySet.interactable = (bet > 0); });


        // The spin listeners run in the order they were added. They lock spin, bet, max-bet and
        // auto-play setup, then raise onSpin, then hide BoardBtn and the game-card cancel button.
        // Idle re-enables them.
        spin.onClick.AddListener(() => { spin.interactable = false; });
        spin.onClick.AddListener(() => { this.bet.interactable = false; });
        spin.onClick.AddListener(() => { betMax.interactable = false; });
        spin.onClick.AddListener(() => { autoplaySet.interactable = false; });
        spin.onClick.AddListener(() => { onSpin.Invoke(this); });
        spin.onClick.AddListener(() => {

            if (BoardBtn != null)
            {
                BoardBtn.gameObject.SetActive(false);
            }

            if(ItemBoxController.Instance.IsUseGameCard)
                ItemBoxController.Instance.CloseCancelGameCardBtn(true);
        });

        // All-stop disables itself and hides BoardBtn before onAllstop runs. onAllstop is invoked
        // without a null check, so it must be assigned before this button is pressed.
        allstop.onClick.AddListener(() => { allstop.interactable = false; });
        allstop.onClick.AddListener(() => {
            if (BoardBtn != null)
            {
                BoardBtn.gameObject.SetActive(false);
            }
        });
        allstop.onClick.AddListener(() => { onAllstop.Invoke(); });
        autoplaySet.onClick.AddListener(() =>
        {
            // While hot key A is in use, pressing this button closes the auto-play panel through
            // esc. Otherwise it opens the panel with the current bet money and OnAutoPlayStart as
            // its callback.
            if (HotKeyManager.NowUse == HotKeyManager.UseKey.KeyA)
                UIManager.instance.GetUI<AutoPlayUI>().esc();
            else
                UIManager.instance.ShowUI<AutoPlayUI>().AutoPlaySetting(OnAutoPlayStart, slotBet.BetMoney, isHasJP, isHasBonus);
        });
        autoplayStop.onClick.AddListener(AutoplayStop);

        // Collecting the score clears waitScore, which ends the first wait in WaitScore. Score
        // double stops the flashes and clears isScoreing, which ends the second wait.
        score.onClick.AddListener(() => { waitScore = false; });
        scoreDouble.onClick.AddListener(() => { flashScore.StopFlash(); if (userMoney_flash != null) userMoney_flash.StopFlash(); });
        scoreDouble.onClick.AddListener(() => { UIManager.instance.GetUI<MainStageUI>().StopFlashMoney(); });
        scoreDouble.onClick.AddListener(() => { isScoreing = false; });
        // Acts as a toggle: it loads the introduction when none is loaded, and otherwise destroys
        // the loaded object.
        introduction.onClick.AddListener(() =>
        {
            //show introduction
            if (!introductionLoader.haveObject)
                introductionLoader.LoadGameObject();
            else
            {
                Destroy(introductionLoader.getprefabGameObject);
            }
        });

    }
    /// <summary>
    /// Copies the stored auto-play settings into a new T. It returns null when no settings are
    /// stored. The money limits are copied only when their flags are on, while JP stop, round
    /// count, offline spin, fast stop and bonus stop are always copied.
    /// </summary>
    public T GetAutoPlayData<T>() where T : SlotOptionBase, new()
    {
        if (autoPlayData == null)
            return default(T);

        T data = new T();
        if (autoPlayData.isCoinOver)
            data.setStopMaxMoney(autoPlayData.valueCoinOver);

        if (autoPlayData.isCoinLess)
            data.setStopMinMoney(autoPlayData.valueCoinLess);

        data.setStopJP(autoPlayData.isJPWinStop);

        data.setRound(autoPlayData.playcount);

        if (autoPlayData.isScoreover)
            data.setBigScoreMoney(autoPlayData.valueScoreover);

        data.setOfflinespin(autoPlayData.isOfflineAutoPlay);

        data.setIsfastStop(autoPlayData.isAutoAllStop);

        data.setIsbounsgame(autoPlayData.isBonousOrFreestop);

        return data;
    }

    /// <summary>
    /// Callback from the auto-play panel. It stores the settings, sets the autoplay gear to 1
    /// (which isAutoPlay reads) and shows the round count. It then locks spin and bet and starts
    /// the first round through onSpin, as a spin click would.
    /// </summary>
    void OnAutoPlayStart(AutoPlayData autoPlayData)
    {
        this.autoPlayData = autoPlayData;

        autoplay.index = 1;

        AutoCount = autoPlayData.playcount;

        spin.interactable = false;
        bet.interactable = false;
        betMax.interactable = false;

        UIManager.instance.GetUI<MessageLineUI>().AutopPlayMessage(true);

        onSpin.Invoke(this);

        if (ItemBoxController.Instance.IsUseGameCard)
            ItemBoxController.Instance.CloseCancelGameCardBtn(true);
				
        if (BoardBtn != null)
        {
            BoardBtn.gameObject.SetActive(false);
        }
    }

    public bool isAutoPlay
    {
        // Auto-play is on only while the autoplay gear's index is 1. AutoplayStop and Idle set it
        // back to 0.
        get { return autoplay.index == 1; }
    }

    public bool isAutoAllstop
    {
        get { return isAutoPlay && UIManager.instance.GetUI<AutoPlayUI>().isAutoAllstop; }
    }

    /// <summary>
    /// This coroutine and CheckAutoPlayJPStop both stop auto-play and wait on the same
    /// AutoPlay_BonusOpen message when their stop flag is set. Otherwise they finish at once.
    /// </summary>
    public IEnumerator CheckAutoPlayBonusStop()
    {
        if (autoPlayData == null || !autoPlayData.isBonousOrFreestop) yield break;

        AutoplayStop();
        yield return UIManager.instance.GetUI<MessageLineUI>().AutoPlay_BonusOpen();
    }
    public IEnumerator CheckAutoPlayJPStop()
    {
        if (autoPlayData == null || !autoPlayData.isJPWinStop) yield break;

        AutoplayStop();
        yield return UIManager.instance.GetUI<MessageLineUI>().AutoPlay_BonusOpen();
    }
    /// <summary>
    /// Returns whether auto-play may run another round. AutoCount + 1 and the current Score go to
    /// the panel's stop condition. If that condition is met, or the player cannot afford the bet,
    /// auto-play is stopped as a side effect and false is returned.
    /// </summary>
    public bool CheckAutoPlay()
    {
        if (!isAutoPlay) return false;

        //if score > AuotoPlayUI's score, return false and call AutoplayStop
        if (UIManager.instance.GetUI<AutoPlayUI>().CheckAutoPlayStopCondition(AutoCount + 1, Score))
        {
            AutoplayStop();
            return false;
        }

        if (!CheckMoney())
        {
            AutoplayStop();
            return false;
        }

        return true;
    }

    public bool CheckMoney()
    {
        return CheckMoney(slotBet.BetMoney);
    }
    /// <summary>
    /// Coins below betMoney (for example 40 against a bet of 50) call the main stage UI's no-money
    /// handler and return false. If getting or calling that UI throws, the method returns true
    /// instead.
    /// </summary>
    public bool CheckMoney(int betMoney)
    {
        if (User.instance.userData.CurrentGainRateCoins < betMoney)
        {
            try
            {
                MainStageUI main = UIManager.instance.GetUI<MainStageUI>();
                main.IfNoMoney_Call_RegisterUI();
                return false;
            }
            catch
            {
                return true;
            }
        }
        return true;
    }


    /// <summary>
    /// Tells the server to stop the auto-spin option, hides the auto-play message, and clears both
    /// the gear index and the stored settings. After this, GetAutoPlayData and the stop-check
    /// coroutines find no auto-play.
    /// </summary>
    public void AutoplayStop()
    {
        MessageHandler.instance.send(MessageTypeID.C_SLOT_COMMON_STOP_AUTO_SPIN_OPTION_REQUEST, null);
        UIManager.instance.GetUI<MessageLineUI>().AutopPlayMessage(false);
        autoplay.index = 0;
        autoPlayData = null;
    }

    /// <summary>
    /// start.index is set to 1 here, to 0 in Idle, and to 2 and then 3 in WaitScore.
    /// </summary>
    public void ShowAllstopBtn()
    {
        start.index = 1;
        if (BoardBtn != null)
        {
            BoardBtn.gameObject.SetActive(true);
        }
    }

    public void LockAllstopBtn()
    {
        allstop.interactable = false;
        if (BoardBtn != null)
        {
            BoardBtn.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Returns the panel to rest: every button is enabled, both gears go to 0 (which also makes
    /// isAutoPlay false), and BoardBtn is shown.
    /// </summary>
    public void Idle()
    {
        introduction.interactable = true;
        history.interactable = true;
        autoplaySet.interactable = true;
        autoplayStop.interactable = true;
        bet.interactable = true;
        betMax.interactable = true;
        spin.interactable = true;
        allstop.interactable = true;
        score.interactable = true;
        scoreDouble.interactable = true;
        start.index = 0;
        autoplay.index = 0;

        if (BoardBtn != null)
        {
            BoardBtn.gameObject.SetActive(true);
        }
    }

    public IEnumerator BigWin() { return BigWin(slotBet.BetMoney); }

    public bool HaveBigWin()
    {
        return JPWinUI.HaveBigWin(Score, slotBet.BetMoney);
    }

    /// <summary>
    /// When no bigWinAnimation is set, JPWinUI shows its own win display. Otherwise the animation
    /// plays only when GetBigWinType finds a win type for Score against betMoney.
    /// </summary>
    public IEnumerator BigWin(int betMoney)
    {
        if (bigWinAnimation == null)
        {
            yield return JPWinUI.ShowWin(Score, betMoney);
        }
        else
        {
            WinType winType;
            if (JPWinUI.GetBigWinType(Score, betMoney, out winType))
                yield return bigWinAnimation.ShowWin(winType, Score);
        }
    }



    public void LockAutoPlayStop(bool toLock)
    {
        autoplayStop.interactable = !toLock;
    }


    private bool waitScore = true;
    public IHistoryDataResponse mRecordAllData, mOneRecordData;
    /// <summary>
    /// A zero score only records the round and ends. Otherwise the coroutine posts the marquee
    /// message and waits until waitScore is cleared; under auto-play the check presses the score
    /// button itself. It then refreshes the player's attributes and counts Score down to 0 until
    /// the count finishes or score double is pressed. Finally it records the round, sets Score to
    /// zero and, unless a game card is in use, restores the saved bet.
    /// </summary>
    public IEnumerator WaitScore()
    {

        if (Score == 0)
        {
            MagicRecord.Record_OneDataUpdate(ref mOneRecordData, ref mRecordAllData);
            yield break;
        }

        MessageHandler.instance.send(MessageTypeID.C_SLOT_MARQUEEPOST, new SlotBasicGameMessageRequest()
            , null, false);

        // Runs before the wait so that a met stop condition or a lack of money ends auto-play,
        // which leaves the score buttons below for the player to press.
        CheckAutoPlay();

        waitScore = true;
        start.index = 2;

        if (BoardBtn != null)
        {
            BoardBtn.gameObject.SetActive(true);
        }

        Func<bool> check = () =>
        {
            score.interactable = scoreDouble.interactable = !isAutoPlay;

            if (BoardBtn != null)
            {
                BoardBtn.gameObject.SetActive(score.interactable);
            }

            if (isAutoPlay)
                score.onClick.Invoke();

            return waitScore;
        };
        // Runs check once before the wait so the button states and any automatic press take effect
        // before waiting starts.
        check();

        yield return new WaitWhile(check);
        start.index = 3;

        if (BoardBtn != null)
        {
            BoardBtn.gameObject.SetActive(true);
        }

        AudioManager.instance.EffectSound_Play(10037);

        yield return (StageManager.instance.getStageByType(StageType.STAGE_MAIN) as MainStage).UpdatePlayerAttribute();

        flashScore.StartFlashByUpdate(
            Score, 0,
            "F0",
            (o) => { isScoreing = false; }
            );
        // Set after the count starts. The wait below then keeps score double pressable only
        // outside auto-play until the count's callback or score double clears this flag.
        isScoreing = true;

        yield return new WaitWhile(() =>
        {
            scoreDouble.interactable = !isAutoPlay;
            return isScoreing;
        });

        MagicRecord.Record_OneDataUpdate(ref mOneRecordData, ref mRecordAllData);
        AudioManager.instance.EffectSound_Play(10038);
        Score = 0;

        // While a game card is in use the card's bet stays; otherwise the bet saved by Card_BetMax
        // comes back.
        if (!ItemBoxController.Instance.IsUseGameCard)
            resetTempBetCount();
    }


    /// <summary>
    /// The machine's history is asked of the server (C_Game_HISTORY_DATA) the first time; each spin's record then merges into it.
    /// </summary>
    public void ShowHistory()
    {
        // When UpdateDataAndShow returns false, the full history is requested with the two message
        // IDs, and is shown once the reply is stored in mRecordAllData.
        if (!UIManager.instance.GetUI<MagicRecord>().UpdateDataAndShow(mRecordAllData, tableKind))
        {
            MagicRecord.GetAllRecordData((MessageTypeID)C_Game_HISTORY_DATA, (MessageTypeID)S_Game_HISTORY_DATA, (r) =>
            {
                mRecordAllData = r;
                UIManager.instance.GetUI<MagicRecord>().UpdateDataAndShow(mRecordAllData, tableKind);
            });
        }
    }


    /// <summary>
    /// -1 means no bet is saved. Card_BetMax stores the player's bet here, and resetTempBetCount
    /// restores it.
    /// </summary>
    private int m_betTemp = -1;
    public int betTemp { get { return m_betTemp; } set { m_betTemp = value; } }

    private bool isScoreing = true;

    /// <summary>
    /// Does nothing when no bet is saved. Otherwise it restores the bet, marks the slot empty, and
    /// re-enables bet and max-bet unless auto-play is still running. CheckAutoPlay may itself stop
    /// auto-play here.
    /// </summary>
    public void resetTempBetCount()
    {
        if (betTemp < 0)
            return;

        slotBet.Bet = betTemp;
        betTemp = -1;

        if (!CheckAutoPlay())
        {
            bet.interactable = betMax.interactable = true;
        }
    }


    /// <summary>
    /// Saves the current bet, raising it to 1 when it is 0 or less, so a bet of 0 is saved as 1. It
    /// then forces cardBetCount and locks bet changes until resetTempBetCount runs.
    /// </summary>
    public void Card_BetMax(int cardBetCount)
    {
        betTemp = slotBet.Bet;
        betTemp = (betTemp <= 0) ? 1 : betTemp;
        slotBet.Bet = cardBetCount;

        bet.interactable = betMax.interactable = false;
    }
    

    /// <summary>
    /// Does nothing when no userMoney_flash is assigned.
    /// </summary>
    public void UpdateUserMoney_Flash(double fStart, double fEnd, int iDemicalNum = -1, VoidDelegate onFinish = null , Text SynText = null)
    {
        if (userMoney_flash != null)
        {
            userMoney_flash.StartFlashByUpdate(fStart, fEnd, iDemicalNum, onFinish, SynText);
        }
    }
    /// <summary>
    /// try to stop flash_score beafore settext.
    /// </summary>
    /// <param name="money"></param>
    public  void UpdateUserMoney(string money)
    {
        if(userMoney_flash == null  || userMoney == null)
        {
            return;
        }
        userMoney_flash.StopFlash();
        userMoney.text = money;
    }
   
    /// <summary>
    /// Runs the handler registered for Space in GameHotKey, so clicking the board acts like
    /// pressing that key. Nothing happens when that entry is null.
    /// </summary>
    public void OnBoardClick()
    {
        if (HotKeyManager.GameHotKey[HotKeyManager.HotKey.Space] != null)
        {
            HotKeyManager.GameHotKey[HotKeyManager.HotKey.Space]();
        }
    }
    
}
