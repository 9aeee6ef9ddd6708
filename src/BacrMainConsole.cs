/*
 * Runs the on-screen console of a baccarat table: it takes chip and bet-area clicks, runs the
 * betting countdown, shows and voices each round's result, and resets the view as the game moves
 * between steps. Chip, bet-area and button clicks are passed on to mBacr_Table, but only while
 * BtnToggle is on; StartBet turns it on and CountDownEnd turns it off. CountDown drives three
 * timers from one call: the betting seconds, the wait-server clock and the bonus activity clock.
 * The betting tick and the wait-server clock share the intcount counter. Every assignment to
 * NowStep runs CleanLastStep, which always ends any running countdown first.
 */
using System;
using System.Diagnostics;
using DG.Tweening;
using Message;
using UnityEngine;
using UnityEngine.UI;
using Debug = UnityEngine.Debug;

public class BacrMainConsole : MonoBehaviour
{
    public Bacr_Table          mBacr_Table;
    public GameObject          GameIntro;
    public GameObject          BtnIntro;
    public GameObject[]        Chips;
    public GameObject          Chose_Img;
    public GameObject          Arrow;
    public GameObject          JPWin;
    public Activity            BounusActivity;
    public Bacr_RoadMapUI      RoadMap;
    public Bacr_PokerShow      PokerShow;
    public Text                BetTime;
    public Text                WinnerMoney;
    public Image               MessageBoxImg; //錯誤訊息框
    public Text                MessageBoxText;
    public Image               RedCardIcon;
    public Text                Log;
    public WinnerTitle         mWinnerTitle;
    public Image               BetTextImage;
    public Text[]              ChipText;
    public Sprite[]            ChipBody;
    public Sprite[]            ChipHead;
    public Sprite[]            WinnerText;
    public Button[]            ButtonArray;
    public Text[]              BetNumText;
    public Text[]              LimitText;
    public Sprite[]            WaitText;
    public Text                WaitServerTime;
    /// <summary>
    /// Set as a public callback; nothing in this class invokes it.
    /// </summary>
    public Action              ServerCloseIdle;
    /// <summary>
    /// Betting seconds left; StartBet fills it and each CountDown tick lowers it.
    /// </summary>
    private byte               BetTimecount = 0;
    private bool               BtnToggle    = false;
    public  bool               alreadyBet   = false;
    /// <summary>
    /// Selected chip number parsed from the chip's object name; 255 means no chip is chosen yet,
    /// and BetAreaHandle refuses bets in that state.
    /// </summary>
    private byte               NowBetNum    = 255;
    private Bacr_DataBase.GamblingStep eNowGameStep;
    private bool isBeting = false;
    public  bool isWaitingServer = false;

    /// <summary>
    /// Call counter shared by the betting tick and the wait-server clock, so each of them acts only
    /// on every second or third call to CountDown.
    /// </summary>
    private byte intcount = 0;
    /// <summary>
    /// Target server time at which the wait-server overlay closes.
    /// </summary>
    private DateTime mWaitCount;

    public Bacr_DataBase.GamblingStep NowStep
    {
        get { return eNowGameStep; }
        // The setter has side effects: it runs CleanLastStep even when the same step is assigned
        // again.
        set
        {
            eNowGameStep = value;
            CleanLastStep(eNowGameStep);
        }
    }

    public void CallRed()
    {
        // Sends a fixed debug command string to the zone server.
        MessageHandler.instance.send(MessageTypeID.C_ZONE_DEBUG_COMMAND_REQUEST, "bacr add 2");
    }
    private byte                       fade_time = 0;
    private BacrTableSettingInfo mTableSetting;
    
    private void OnDestroy()
    {
        // GameIntro is destroyed explicitly along with this console.
        Destroy(GameIntro);
    }
    
    private void Start()
    {
        Chose_Img.SetActive(false);
        NowBetNum = 255;
        BetTime.gameObject.SetActive(false);
        SetWaitingText(false, WaitTextKind.Beting);
        JPWin.SetActive(false);
        GameIntro.SetActive(false);
        mWinnerTitle.obj.SetActive(false);
        // Clears any leftover card objects under the discard group.
        for (int a = 0; a < PokerShow.DisGroup.transform.childCount; a++)
            Destroy(PokerShow.DisGroup.transform.GetChild(a).gameObject);
    }

    public void ChipChose(GameObject chip)
    {
        if (!BtnToggle) return;
        AudioManager.instance.EffectSound_Play(EffectSound.Play_event_Play_event_token, false, 0f, 0.8f);
        Chose_Img.SetActive(true);
        Chose_Img.transform.SetParent(chip.transform);
        Chose_Img.transform.localPosition = Vector3.zero;
        // byte.Parse throws if the chip's object name is not a number from 0 to 255.
        NowBetNum = byte.Parse(chip.name);
    }

    public void BetAreaHandle(GameObject btn)
    {
        // A click that arrives in the same frame as Space, Return or keypad Enter is ignored, so a
        // key press that triggers the button does not place a bet.
        if (Input.GetKeyDown(KeyCode.Space) || Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter)) return;
        if (!BtnToggle) return;
        if (NowBetNum == 255)
        {
            ShowMessageBox(StringTable_AMFConfig.instance.GetString(1901045));
            return;
        }

        // The bet area is taken from the parent object's name, which must match a TableArea member
        // exactly, or Enum.Parse throws.
        mBacr_Table.SetBetSelf(
            (Bacr_Table.TableArea) Enum.Parse(typeof(Bacr_Table.TableArea), btn.transform.parent.name),
            NowBetNum);
    }

    public void BtnHandle(GameObject btn)
    {
        // Only the bet-limit panel and the game explanation work while betting buttons are off;
        // every other button needs BtnToggle.
        if(!BtnToggle && btn.name != "Betlimit" && btn.name != "GameExplan") return;
        switch (btn.name)
        {
            case "Betlimit":
                // The button is disabled for the 0.5 second slide so a second click cannot start
                // another tween; the completion callback enables it again.
                btn.GetComponent<Button>().enabled = false;
                // The target is picked from the Arrow field's x scale: -1 slides the panel to 470,
                // anything else to 773. After the slide, the child named "arrow" gets x scale -1
                // at 773 and 1 at 470.
                int _x  = Arrow.transform.localScale.x == -1 ? 470 : 773;
                Tween a = btn.transform.parent.DOLocalMoveX(_x, 0.5f).SetEase(Ease.OutQuad).OnComplete(
                    () =>
                    {
                        btn.GetComponent<Button>().enabled = true;
                        btn.transform.parent.Find("arrow").localScale =
                            new Vector3(_x == 773 ? -1 : 1, 1, 1);
                    });
                a.Play();
                break;
            case "BetConfirm":
                SetWaitingText(false, WaitTextKind.Beting);
                // Confirmation is sent only when BetCheck approves the current bets.
                if (mBacr_Table.BetCheck()) mBacr_Table.BetConfirm(true);
                break;
            case "LastBet":
                mBacr_Table.SetLastBet();
                break;
            case "CleanBet":
                mBacr_Table.CleanBet();
                break;
            case "GameExplan":
                if(!GameIntro.activeSelf)
                GameIntro.SetActive(true);
                break;
        }
    }

    public void StartBet(int time)
    {
        // A player who has already bet this round gets the disabled buttons and the waiting sprite
        // instead of the betting prompt.
        if (!alreadyBet)
        {
            AudioManager.instance.EffectSound_Play(EffectSound.Play_event_VOICE_BCR_W01_YZ, false, 0, 0.8f);
            SetButtonState(true);
            SetWaitingText(true, WaitTextKind.Beting);
        }
        else
        {
            SetButtonState(false);
            SetWaitingText(true, WaitTextKind.Waiting);
        }
        BetTime.gameObject.SetActive(true);
        BetTime.text     = (time < 10 ? "0" : string.Empty) + time;
        // The cast keeps only the low 8 bits, so time must stay within 0 to 255.
        BetTimecount     = (byte) time;
        // A zero counter makes the first tick come on the third CountDown call; after that a tick
        // comes on every second call.
        this.intcount    = 0;
        this.isBeting    = true;
        this.BetTextImage.enabled = false;
    }

    private void CountDown()
    {
        if (isBeting)
        {
            // Tick: the display shows the count before the decrement. For StartBet(3) the text
            // reads "03", then "03", "02", "01" on the next ticks, and the tick after BetTimecount
            // reaches 0 shows "00" and ends betting.
            if (this.intcount >= 2)
            {
                if (BetTimecount == 0)
                {
                    BetTime.text = "00";
                    CountDownEnd();
                    AudioManager.instance.EffectSound_Play(EffectSound.Play_event_Baccarat_FinalCountDown, false, 0, 0.8f);
                }
                else
                {
                    BetTimecount--;
                    int flag = BetTimecount+1;
                    BetTime.text = (flag < 10 ? "0" : string.Empty) + flag;
                    BetTextImage.enabled = true;
                    // The countdown sound plays when the shown number is 5 or less.
                    if (BetTimecount < 5)
                    {
                        AudioManager.instance.EffectSound_Play(EffectSound.UI_CountDown, false, 0, 0.8f);
                    }
                }

                this.intcount = 0;
            }
            // Hides the sprite on the call after a tick, so it blinks once per tick.
            if (this.intcount == 1)
            {
                BetTextImage.enabled = false;
            }

            this.intcount++;
        }
        else
        {
            // Outside betting, the sprite toggles on every call.
            BetTextImage.enabled = !BetTextImage.enabled;
        }

        if (this.isWaitingServer)
        {
            // OpenWaitServer sets intcount to 99, so the clock refreshes on the first call after
            // it opens.
            if (this.intcount >= 2)
            {
                this.BetTextImage.enabled = false;
                TimeSpan diff = this.mWaitCount - User.instance.Game2ServerTime;
                // Once the target time is reached, the mask and clock are removed, but the text is
                // still written on this call.
                if (diff.TotalSeconds <= 0)
                {
                    this.PokerShow.SetMask(false);
                    this.isWaitingServer = false;
                    this.WaitServerTime.gameObject.SetActive(false);
                }

                string hours   = diff.Hours < 10 ? "0" + diff.Hours.ToString() : diff.Hours.ToString();
                string minutes = diff.Minutes < 10 ? "0" + diff.Minutes.ToString() : diff.Minutes.ToString();
                string second  = diff.Seconds < 10 ? "0" + diff.Seconds.ToString() : diff.Seconds.ToString();
                this.WaitServerTime.text = hours + ":" + minutes + ":" + second;

                this.intcount            = 0;
            }

            this.intcount++;
        }

        //Bonus倒數
        if (this.BounusActivity.obj.activeInHierarchy && this.BounusActivity.endtime != 0)
        {
            TimeSpan diff = TimerManager.instance.transDateTime(this.BounusActivity.endtime, LoginConfig.serverTimeZone) - User.instance.Game2ServerTime;
            {
                string minutes = diff.Minutes < 10 ? "0" + diff.Minutes.ToString() : diff.Minutes.ToString();
                string seconds = diff.Seconds < 10 ? "0" + diff.Seconds.ToString() : diff.Seconds.ToString();
                this.BounusActivity.time.text = minutes + ":" + seconds;
            }

            // Once the seconds part of the difference goes negative, the countdown stops. The
            // bonus display is reset now, or, if a bet is already placed, the reset waits until
            // Calculation_Results has settled the chips.
            if (diff.Seconds < 0)
            {
                this.BounusActivity.endtime = 0;
                this.BounusActivity.time.text = string.Empty;
                if (!this.alreadyBet)
                {
                    RestBouns();
                }
                else
                {
                    InstanceMaker<Bacr_DataBase>.Instance.isRestBouns = true;
                }
            }
        }
    }

    private void RestBouns()
    {
        // Shows zero wins out of FIRST_COMBO_NUM and the FIRST_COMBO_SCORE prize, formatted with
        // thousands separators.
        this.BounusActivity.win.text =
            $"<color=#FFFFA0FF>連勝</color> <color=#8EF8FFFF>{0}</color>/{Bacr_DataBase.FIRST_COMBO_NUM}";
        this.BounusActivity.money.text =
            $"<color=#FFFFA0FF>獎金</color> {Bacr_DataBase.FIRST_COMBO_SCORE.ToString("N0")}";
    }

    public void OpenWaitServer(DateTime time)
    {
        this.intcount = 99;
        this.PokerShow.SetMask(true);
        this.isWaitingServer = true;
        this.WaitServerTime.gameObject.SetActive(true);
        this.mWaitCount = time;
    }

    private void CountDownEnd()
    {
        // Confirms bets automatically only while betting is still open and the player has not
        // confirmed yet. Called again from CleanLastStep after betting is closed, it only turns
        // the controls off.
        if (!alreadyBet && isBeting) mBacr_Table.BetConfirm(false);
        isBeting = false;
        SetButtonState(false);
        BetTime.gameObject.SetActive(false);
        BacrUI.BacrLog("--------------[押注階段 結束]----------------");
        BacrUI.BacrLog("等待下一步進行");
    }

    public void Calculation_Results(BacrGameResult _win)
    {
        Bacr_RoadMapRule.ScoreType winner = InstanceMaker<Bacr_DataBase>.Instance.GetWinner(_win.Winner);
        mWinnerTitle.obj.SetActive(true);
        PokerShow.mVeiwCard.mAnim.gameObject.SetActive(false);
        PokerShow.mVeiwCard.mAnim.ClearEvent();
        // Passes the total card count, and flags the case where the player has two cards and the
        // banker has three.
        PokerShow.ShowPoker((byte) (InstanceMaker<Bacr_DataBase>.Instance.playerCards.Count +
                                    InstanceMaker<Bacr_DataBase>.Instance.bankerCards.Count),null,InstanceMaker<Bacr_DataBase>.Instance.playerCards.Count==2&&InstanceMaker<Bacr_DataBase>.Instance.bankerCards.Count==3);
        PokerShow.Mask.GetComponent<Image>().DOFade(0, 0.1f);
        SetWaitingText(false, WaitTextKind.Score);

        int PlayerPoint = 0;
        int BankerPoint = 0;
        for (int a = 0; a < InstanceMaker<Bacr_DataBase>.Instance.bankerCards.Count; a++)
        {
            BacrUI.BacrLog("莊家第" + (a + 1) + " 張:" + InstanceMaker<Bacr_DataBase>.Instance.bankerCards[a].index);
            BankerPoint += Bacr_AMFConfig.instance
                .GetCardInfor(InstanceMaker<Bacr_DataBase>.Instance.bankerCards[a].index).value;
        }

        for (int a = 0; a < InstanceMaker<Bacr_DataBase>.Instance.playerCards.Count; a++)
        {
            BacrUI.BacrLog("閒家第" + (a + 1) + " 張:" + InstanceMaker<Bacr_DataBase>.Instance.playerCards[a].index);
            PlayerPoint += Bacr_AMFConfig.instance
                .GetCardInfor(InstanceMaker<Bacr_DataBase>.Instance.playerCards[a].index).value;
        }

        // Baccarat points are the card value sum modulo 10; for example, 7 + 8 = 15 gives 5.
        PlayerPoint %= 10;
        BankerPoint %= 10;
        mWinnerTitle.t1.text = PlayerPoint.ToString();
        mWinnerTitle.t2.text = BankerPoint.ToString();
        BacrUI.BacrLog("結算>> 莊總和:" + BankerPoint + "  閒總和:" + PlayerPoint);
        mWinnerTitle.ligt.enabled = true;
        mWinnerTitle.ligt.gameObject.SetActive(true);
        // The light's position marks the winning side; a tie switches to the second title sprite
        // and hides the light.
        mWinnerTitle.img.sprite   = WinnerText[0];
        EffectSound eff = EffectSound.None;
        if (winner == Bacr_RoadMapRule.ScoreType.Player)
        {
            mWinnerTitle.ligt.transform.localPosition = new Vector3(-206f, 136, -1499);
            eff                                     = EffectSound.Play_event_VOICE_BCR_W01_PLwin;
        }

        if (winner == Bacr_RoadMapRule.ScoreType.Banker)
        {
            mWinnerTitle.ligt.transform.localPosition = new Vector3(115, 136, -1499);
            eff                                     = EffectSound.Play_event_VOICE_BCR_W01_BKwin;
        }

        if (winner == Bacr_RoadMapRule.ScoreType.Tie)
        {
            mWinnerTitle.img.sprite         = WinnerText[1];
            mWinnerTitle.ligt.transform.localPosition = new Vector3(0f, 113, -1499);
            mWinnerTitle.ligt.enabled                 = false;
            eff                                     = EffectSound.Play_event_VOICE_BCR_W01_Draw;
        }

        AudioManager.instance.EffectSound_Play(eff, false, 0, 0.8f);

        if (_win.BankerPair || _win.PlayerPair)
        {
            // Pair voices start after 2 seconds; when both pairs occur, the banker pair plays
            // first and the player pair 2 seconds later.
            new InvokeCoroutine(this, 2, () =>
            {
                if (_win.BankerPair && _win.PlayerPair)
                {
                    AudioManager.instance.EffectSound_Play(EffectSound.Play_event_VOICE_BCR_W01_BKpair, false, 0, 0.8f);
                    new InvokeCoroutine(this, 2, ()=>
                    {
                        AudioManager.instance.EffectSound_Play(EffectSound.Play_event_VOICE_BCR_W01_PLpair, false, 0, 0.8f);
                    });
                }
                else
                {
                    if (_win.BankerPair) AudioManager.instance.EffectSound_Play(EffectSound.Play_event_VOICE_BCR_W01_BKpair, false, 0, 0.8f);
                    if (_win.PlayerPair) AudioManager.instance.EffectSound_Play(EffectSound.Play_event_VOICE_BCR_W01_PLpair, false, 0, 0.8f);
                }
            });
        }

        // Chips are settled 2 seconds after the result shows; a bonus reset deferred by CountDown
        // is applied right after.
        new InvokeCoroutine(this, 2, () =>
        {
            mBacr_Table.CalculateChip(_win);
            if (InstanceMaker<Bacr_DataBase>.Instance.isRestBouns)
                RestBouns();
        });
        
        // After 4 seconds the title closes and the cards are collected.
        new InvokeCoroutine(this, 4, () =>
        {
            mWinnerTitle.obj.SetActive(false);
            SetWaitingText(true, WaitTextKind.Score);
            PokerShow.ReceivePoker();
        });
    }

    public void HideWinnerShow()
    {
        mWinnerTitle.obj.SetActive(false);
        JPWin.gameObject.SetActive(false);
    }

    public void CleanLastStep(Bacr_DataBase.GamblingStep step)
    {
        // The certificate check runs before anything else, and the step cleanup still runs after a
        // kick.
        CheckCert();
        CountDownEnd();
        // Only the score step keeps the winner title on screen.
        if (step != Bacr_DataBase.GamblingStep.CALCULATE_SCORE) HideWinnerShow();
        switch (step)
        {
            case Bacr_DataBase.GamblingStep.CALCULATE_SCORE:
                SetRedCardIcon(false);
                // Resets the bet flag so the next StartBet offers betting again.
                alreadyBet = false;

                break;
            case Bacr_DataBase.GamblingStep.DEALT:
                PokerShow.HidePoker();
                break;
            case Bacr_DataBase.GamblingStep.DISCARD:
                SetWaitingText(true, WaitTextKind.Waiting);
                break;
            case Bacr_DataBase.GamblingStep.HITS:

                break;
            case Bacr_DataBase.GamblingStep.OPEN_CARD:

                break;
            case Bacr_DataBase.GamblingStep.PLAYER_BET:
                PokerShow.HidePoker();
                SetRedCardIcon(false);
                break;
            case Bacr_DataBase.GamblingStep.SHUFFLE_CARD:
                PokerShow.HidePoker();
                mBacr_Table.CleanTable();
                SetRedCardIcon(false);
                break;
            // Startup, like shuffle, clears the table's bets and hides the cards.
            case Bacr_DataBase.GamblingStep.STARTUP:
                PokerShow.HidePoker();
                mBacr_Table.CleanTable();
                SetRedCardIcon(false);
                break;
            case Bacr_DataBase.GamblingStep.WAIT_SERVER:
                break;
            case Bacr_DataBase.GamblingStep.SERVER_IDLE:
                break;
        }
    }

    private void CheckCert()
    {
        // On a trial table, any user whose Level is not 0 gets a system message and is sent back
        // to the previous page.
        if (Bacr_DataBase.isTrialTable)
        {
            if (User.instance.userData.Level != 0)
            {
                //踢掉
                MessageBoxUI msg = UIManager.instance.GetUI<MessageBoxUI>(
                    true);
                msg.ShowSystemWindow(StringTable_AMFConfig.instance.GetString(7006018), MessageBoxType.BOX_OK, null,
                    null, null, null, false, null, true, 7, 548);
                UIManager.instance.GetUI<BacrUI>(true).LastPage();
            }
        }
    }

    private void Update()
    {
        fade_time++;
        // Every sixth frame, the message box alpha falls by 0.1. ShowMessageBox sets alpha to 2.5,
        // which still draws as fully opaque, so the box holds for 15 steps (about 90 frames)
        // before it visibly fades over 10 more. The text uses the alpha that was just lowered,
        // minus 0.1 more, so it stays one step ahead of the box.
        if (fade_time > 5)
        {
            if (MessageBoxImg.color.a > 0)
            {
                fade_time              = 0;
                MessageBoxImg.color = new Color(0,0,0, MessageBoxImg.color.a - 0.1f);
                MessageBoxText.color   = new Color(255,255,255, MessageBoxImg.color.a - 0.1f);
            }
        }
    }

    public void ShowMessageBox(string msg)
    {
        // Alpha above 1 makes the box stay opaque for a while before Update's fade shows.
        MessageBoxImg.color = new Color(0,0,0,2.5f);
        MessageBoxText.text = msg;
    }

    public void SetButtonState(bool flag)
    {
        BtnToggle = flag;
        for (int a = 0; a < ButtonArray.Length; a++)
        {
            // When buttons turn on, the first button is enabled only if CheckLastBet finds a
            // recorded bet.
            if (a == 0 && flag) ButtonArray[a].interactable = CheckLastBet();
            else ButtonArray[a].interactable                = flag;
        }
    }

    /// <summary>
    /// Each value's position selects its sprite in WaitText, so the order must match that array.
    /// </summary>
    public enum WaitTextKind
    {
        Waiting,
        Beting,
        Score,
        WaitServer,
        Playing
    }

    public void SetWaitingText(bool on, WaitTextKind kind)
    {
        switch (kind)
        {
            case WaitTextKind.WaitServer:
            case WaitTextKind.Playing:
                // The server-wait and playing sprites need a wider frame, 350 instead of 221.
                BetTextImage.GetComponent<RectTransform>().sizeDelta = new Vector2(350, 70f);
                break;
            default:
                BetTextImage.GetComponent<RectTransform>().sizeDelta = new Vector2(221, 70f);
                break;

        }
        BetTextImage.sprite = WaitText[(int) kind];
        // Turning the text on or off acts on the parent object, not on the image itself.
        BetTextImage.transform.parent.gameObject.SetActive(on);
    }

    [Serializable]
    public struct Activity
    {
        public Text bet;
        public Text win;
        public Text money;
        public Text time;
        public GameObject obj;
        /// <summary>
        /// End of the bonus period in server time units; it is converted with transDateTime in the
        /// server time zone, and 0 means inactive.
        /// </summary>
        public long endtime;
    }

    [Serializable]
    public struct WinnerTitle
    {
        /// <summary>
        /// t1 shows the player's point and t2 the banker's.
        /// </summary>
        public Text t1;
        public Text t2;
        public Image img;
        public RawImage ligt;
        public GameObject obj;
    }

    public void SetRedCardIcon(bool on)
    {
        RedCardIcon.enabled = on;
    }

    public void GetPointSound(Bacr_PokerShow.WhosTrun player, int point)
    {
        string str = "Play_event_VOICE_BCR_W01_";
        // The sound name is built from the turn and the point; for example, turn value 0 with
        // point 7 gives Play_event_VOICE_BCR_W01_PL7dian. Enum.Parse throws if no such EffectSound
        // exists.
        str += (byte) player == 0 ? "PL" : "BK";
        str += point;
        str += "dian";
        AudioManager.instance.EffectSound_Play((((EffectSound) (Enum.Parse(typeof(EffectSound), str)))),false,0,0.8f);
    }

    private bool CheckLastBet()
    {
        // Checks the first five TableArea values for any non-zero amount recorded in Record_Bet.
        for (byte a = 0; a < 5; a++)
        {
            Bacr_Table.TableArea winType = (Bacr_Table.TableArea) a;
            if (mBacr_Table.Record_Bet[winType] != 0)
            {
                return true;
            }
        }

        return false;
    }

    public BacrTableSettingInfo TableSettingInfor
    {
        get { return mTableSetting; }
        set
        {
            mTableSetting           = value;
            BacrTableSettingInfo a = mTableSetting;
            // ChipLimit order is player, player pair, banker pair, banker, tie. LimitText uses
            // another order: banker max, tie max, then the per-area minimum twice.
            mBacr_Table.ChipLimit[0] = a.maxPlayerBetMoney;
            mBacr_Table.ChipLimit[1] = a.maxPlayerPairBetMoney;
            mBacr_Table.ChipLimit[2] = a.maxBankerPairBetMoney;
            mBacr_Table.ChipLimit[3] = a.maxBankerBetMoney;
            mBacr_Table.ChipLimit[4] = a.maxTieBetMoney;

            LimitText[0].text = a.maxBankerBetMoney.ToString();
            LimitText[1].text = a.maxTieBetMoney.ToString();
            LimitText[2].text = a.minimizeBetValueInOnePart.ToString();
            LimitText[3].text = a.minimizeBetValueInOnePart.ToString();
            mBacr_Table.ChipVaule[0]      = a.coin1Value;
            mBacr_Table.ChipVaule[1]      = a.coin2Value;
            mBacr_Table.ChipVaule[2]      = a.coin3Value;
            mBacr_Table.ChipVaule[3]      = a.coin4Value;
            mBacr_Table.ChipVaule[4]      = a.coin5Value;
            // The loop runs over ChipText, so ChipVaule must have at least as many entries. Values
            // of 1000 or more are divided by 1000 and shown with a K, so 5000 reads as 5K.
            for (byte i = 0; i < ChipText.Length; i++)
            {
                if (mBacr_Table.ChipVaule[i] >= 1000)
                    ChipText[i].text = (mBacr_Table.ChipVaule[i] / 1000) + "K";
                else
                    ChipText[i].text = mBacr_Table.ChipVaule[i].ToString();
            }
        }
    }
}
