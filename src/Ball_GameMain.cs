/*
 * Runs one seat of a cascading slot game with five columns of three cells, taking button and
 * space-key input, sending spin requests, passing the server's screen to the Ball_SlotMachine
 * reels, then playing the result as explosions on the Ball_PhysicalMain symbols before paying out.
 * Control goes from BtnSpin or StartAutoPlay into Spin, which starts the reel coroutines and
 * receives the SetResult and SetAllStop callbacks. SpinRcv later gives the screen to SetResult,
 * and the reels call StartShow once they stop. StartShow branches into Explosin, StartBouns or
 * BigWildStop, which lead on to FreeSpin, Bouns.BackNormalGame, ShowBigWin or SetAllAnswer.
 * SpinResPack, Bomb_list, n_SorceNum and the free-spin counters are shared by every step and hold
 * data only after SpinRcv has stored a response.
 */
using DG.Tweening;
using P31RestKit;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Unity component for the game screen; its statics GAME_STATE and SPACE_STATE are shared by every
/// instance.
/// </summary>
public class Ball_GameMain : MonoBehaviour
{
    /// <summary>
    /// Set true by BtnToggle(false) while a round runs and back to false when the buttons reopen,
    /// in RestAllState or when Spin finds too few coins.
    /// </summary>
    public bool isPlaying;
    public BookWindows book;
    /// <summary>
    /// Set by SpinRcv to Bouns when the response carries free-game entries, and reset to Norml by
    /// StartBouns so that later free spins are not read as a new bonus.
    /// </summary>
    public static GameState                                     GAME_STATE    = GameState.Norml;
    /// <summary>
    /// Read by BtnSpace to decide what the space key does: Wait does nothing, the other values call
    /// BtnSpin, BtnStopSpin or GetScore.
    /// </summary>
    public static SpaceState                                    SPACE_STATE   = SpaceState.Wait;
    /// <summary>
    /// Assigned only in local test mode; otherwise Awake sets it to null.
    /// </summary>
    public static Ball_GameMain                                 Inst;
    public        Text                                          SeatNo_txt;
    public        Text                                          BonusCount_txt;
    public        Text                                          BetNum_txt;
    public        Text                                          Sorce_txt;
    public        Text                                          Score_Effect;
    public        Text                                          WayPaidText;
    public        Ball_EffectPool                               Effect_Pool;
    public        GameObject[]                                  WildImage;
    public        Button                                        SpinBtn;
    public        Button                                        StopSpinBtn;
    public        Button                                        AutoBtn;
    public        Button                                        StopAutoBtn;
    public        Button                                        GetScoreBtn;
    public        Button                                        BetBtn;
    public        Button                                        MaxBetBtn;
    public        Button                                        HistroyBtn;
    public        Button                                        IntroBtn;
    public        Button                                        BoardBtn;
    public        Image                                         Tilte_mul;
    public        Text                                          StopAutoText;
    public        Ball_JackChenController                       JackChen;
    public        FlashScore                                    flash_Score;
    public        RawImage                                      ReanderMat;
    public        Ball_PhysicalMain                             phyMain;
    public        Ball_SlotMachine                              slotMachine;
    public        Ball_Bouns                                    Bouns;
    public        SBALLHistoryDataResponse                      mRecordAllData;
    public        SBALLHistoryDataResponse                      mOneRecordData;
    private       Action<Stack<int>[]>                          action;
    private       Action                                        stop_action;
    public        bool                                          waitDebit;
    /// <summary>
    /// True while flash_Score is counting up a payout; a second GetScore call in that time cancels
    /// the count-up instead of starting another.
    /// </summary>
    public        bool                                          isScoreing;
    /// <summary>
    /// When true, ballUI resolves to BallUI.Inst, Awake publishes Inst, and Spin feeds
    /// ballUI.BombPack straight into SpinRcv instead of sending a request.
    /// </summary>
    public        static bool                                   isLoaclTest = false;
    private       int                                           n_SeatNum;
    /// <summary>
    /// Backing field of SorceNum; Explosin and BigWildStop add to it directly, skipping the setter,
    /// so Sorce_txt is written by hand where needed.
    /// </summary>
    private       int                                           n_SorceNum;
    private       int                                           n_BounsNum;
    /// <summary>
    /// Free spins left in the current bonus; StartBouns loads it from defreespinCount and Explosin
    /// lowers it by one at the start of each cascade.
    /// </summary>
    public        int                                           FreeSpinCount;
    public        SlotBet                                       BetSetting;
    public        Sprite[]                                      FreeGameSprie;
    public        Image[]                                       FreeGameImage;
    private       string                                        gameType;
    private       string                                        SeatID;
    /// <summary>
    /// Starts at -1 and only gets a real count when StartAutoPlay runs.
    /// </summary>
    private       int                                           m_autoPlayCount = -1;
    private       bool                                          isSpining;
    public        bool                                          isAutoPlay;
    /// <summary>
    /// Copied from the auto-play settings; when true, SetAllStop is invoked about a second after
    /// each auto spin so the reels stop early.
    /// </summary>
    private       bool                                          isFastAutoPlay;
    private       bool                                          isFakeWild;
    /// <summary>
    /// Set by SpinRcv when the response has big-wild columns; StartShow uses it to route into
    /// BigWildStop, and BtnToggle(true), GetScore and SetAllAnswer clear it.
    /// </summary>
    private       bool                                          isBigWild;
    public        Sprite[]                                      WildSprite;
    public        Transform                                     m_Cube_left;
    public        Transform                                     m_Cube_Right;
    public        BALLOption                                    AutoOption     = new BALLOption();
    /// <summary>
    /// Index into SpinResPack.bouns.freegame for the free spin being played; StartBouns resets it
    /// to 0, Explosin raises it and FreeSpin reads it.
    /// </summary>
    private       int                                           nowFreeCount;
    /// <summary>
    /// Start as empty delegates so that BtnStopSpin or a response arriving before any reel spin
    /// calls nothing; slotMachine.Spin replaces both through its out parameters.
    /// </summary>
    private       Action<Stack<int>[]>                          SetResult      = r => { };
    private       Action                                        SetAllStop     = () => { };
    /// <summary>
    /// Last spin response; almost every step of the round reads it, and Explosin and FreeSpin
    /// overwrite its screensymbol as the cascade goes on.
    /// </summary>
    private       SBALLSpinResponse                             SpinResPack;
    /// <summary>
    /// Steps of the cascade being shown, from way.bomblist of a normal spin (SpinRcv) or from the
    /// current free game's wayResult.bomblist (FreeSpin).
    /// </summary>
    private       List<BALLBombResult>                          Bomb_list      = new List<BALLBombResult>();
    /// <summary>
    /// Set by StartShow when the response has big wilds; only the first explosion step in Explosin
    /// honours it, after which it is cleared.
    /// </summary>
    private       bool                                          IgnoreWildSymbol;
    /// <summary>
    /// Filled by StartWild with the WildImage index of each big-wild column that is shown; cleared
    /// at the start of each SpinRcv.
    /// </summary>
    public        List<int>                                     WildPos      = new List<int>();

    /// <summary>
    /// Bonus total parsed from SpinResPack.score in StartBouns.
    /// </summary>
    public int toaltScore;
    /// <summary>
    /// Screen after the latest explosion step; Explosin writes it back to SpinResPack.screensymbol
    /// and passes it to the scatter checks and the bonus.
    /// </summary>
    private List<int> final_List;
    /// <summary>
    /// Count of explosion steps in the current cascade; picks where the multiplier marker is
    /// placed.
    /// </summary>
    private int       mul_count;
    /// <summary>
    /// Maps a screen index to a column and row pair: the column is index / 3 and the row counts
    /// down from 2 as index % 3 rises, so index 4 gives {1,1} and index 5 gives {1,0}.
    /// </summary>
    public static int[][] BlockMap = new int[][]
    {
        new int[]{0,2},
        new int[]{0,1},
        new int[]{0,0},
        new int[]{1,2},
        new int[]{1,1},
        new int[]{1,0},
        new int[]{2,2},
        new int[]{2,1},
        new int[]{2,0},
        new int[]{3,2},
        new int[]{3,1},
        new int[]{3,0},
        new int[]{4,2},
        new int[]{4,1},
        new int[]{4,0},
    };

    public BallUI ballUI
    {
        // In local test mode the BallUI singleton is used; otherwise the UI is fetched from
        // UIManager.
        get { return isLoaclTest ? BallUI.Inst : UIManager.instance.GetUI<BallUI>(true); }
    }

    /// <summary>
    /// The setters of SeatNum, SorceNum and BounsNum write the text label first, then store the
    /// value, so the display always follows assignments made through the property.
    /// </summary>
    public int SeatNum
    {
        get => n_SeatNum;
        set
        {
            SeatNo_txt.text = value.ToString();
            n_SeatNum       = value;
        }
    }

    public int SorceNum
    {
        get => n_SorceNum;
        set
        {
            Sorce_txt.text = value.ToString();
            n_SorceNum     = value;
        }
    }

    public int BounsNum
    {
        get => n_BounsNum;
        set
        {
            BonusCount_txt.text = value.ToString();
            n_BounsNum          = value;
        }
    }

    public int autoPlayCount
    {
        get => m_autoPlayCount;
        // Values above 99999999 are shown as "∞", so a very large round count set by the auto-play
        // panel reads as endless play.
        set
        {
            m_autoPlayCount = value;
            if(m_autoPlayCount > 99999999)
                StopAutoText.text = "∞";
            else
                StopAutoText.text = m_autoPlayCount.ToString();
        }
    }

    /// <summary>
    /// In local test mode the component publishes itself as Inst; on the iPhoneX mask type the two
    /// side cubes are moved and rescaled to fixed values.
    /// </summary>
    private void Awake()
    {
        Inst = isLoaclTest ? this : null;
        if(UIManager.instance.m_MaskType == MaskType.iPhoneX)
        {
            m_Cube_left.localPosition   = new Vector3(432.2f, -29.2154f, 896.5526f);
            m_Cube_left.localScale      = new Vector3(380.1951f, 401.4993f, 1f);
            m_Cube_Right.localPosition  = new Vector3(-603.2f, -29.21539f, 894.5541f);
            m_Cube_Right.localScale     = new Vector3(88.69899f, 401.4995f, 1f);
        }
    }

    /// <summary>
    /// Space key handler; it does nothing during auto play, otherwise it follows SPACE_STATE.
    /// </summary>
    public void BtnSpace()
    {
        if(isAutoPlay) return;
        switch(SPACE_STATE)
        {
            case SpaceState.Wait:
                break;
            case SpaceState.Spin:
                BtnSpin();
                break;
            case SpaceState.StopSpin:
                BtnStopSpin();
                break;
            case SpaceState.GetScore:
                GetScore();
                break;
        }
    }

    /// <summary>
    /// A bet of 0 disables the spin button and hides the board button instead of spinning; a spin
    /// already running is ignored.
    /// </summary>
    public void BtnSpin()
    {
        if(!SpinBtn.interactable) return;
        if(BetSetting.Bet == 0)
        {
            SpinBtn.interactable = false;
            BoardBtn.gameObject.SetActive(false);
            return;
        }
        if(isSpining) return;
        Spin(null);
    }
    /// <summary>
    /// Stops the reels early: it locks the stop button, sets slotMachine.isFastStop and calls the
    /// SetAllStop callback taken from the last slotMachine.Spin call.
    /// </summary>
    public void BtnStopSpin()
    {
        if(!StopSpinBtn.interactable) return;
        StopSpinBtn.interactable = false;
        BoardBtn.gameObject.SetActive(false);
        JackChen.BlackIdle();
        SetAllStop();
        slotMachine.isFastStop = true;
        SPACE_STATE            = SpaceState.Wait;
    }

    /// <summary>
    /// Raises the bet by one step, shows the resulting BetMoney and enables spin and auto play, so
    /// the space key spins next.
    /// </summary>
    public void BtnBet()
    {
        if(!BetBtn.interactable) return;
        AudioManager.instance.EffectSound_Play(EffectSound.Play_UI_BET, false, 0, 0.8f);
        SpinBtn.interactable = true;
        BoardBtn.gameObject.SetActive(true);
        BetSetting.Bet++;
        BetNum_txt.text    = BetSetting.BetMoney.ToString();
        AutoBtn.interactable = true;
        SPACE_STATE          = SpaceState.Spin;
    }

    /// <summary>
    /// Same as BtnBet but jumps straight to the maximum bet through SetBetMax.
    /// </summary>
    public void BtnMaxBet()
    {
        if(!MaxBetBtn.interactable) return;
        AudioManager.instance.EffectSound_Play(EffectSound.Play_UI_BET, false, 0, 0.8f);
        SpinBtn.interactable = true;
        BoardBtn.gameObject.SetActive(true);
        AutoBtn.interactable = true;
        BetSetting.SetBetMax();
        BetNum_txt.text = BetSetting.BetMoney.ToString();
        SPACE_STATE = SpaceState.Spin;
    }

    /// <summary>
    /// When the A hotkey is the one in use, the auto-play panel is closed; otherwise the panel
    /// opens with StartAutoPlay as its confirm callback and the current bet.
    /// </summary>
    public void BtnAutoPlay()
    {
        if(!AutoBtn.interactable) return;
        if(HotKeyManager.NowUse == HotKeyManager.UseKey.KeyA)
            UIManager.instance.GetUI<AutoPlayUI>().esc();
        else
        {
            AudioManager.instance.EffectSound_Play(EffectSound.Play_UI_BET, false, 0, 0.8f);
            UIManager.instance.ShowUI<AutoPlayUI>().AutoPlaySetting(StartAutoPlay, BetSetting.BetMoney);
        }
    }

    /// <summary>
    /// Dispatches on the GameObject name of the pressed button; names not listed are ignored.
    /// </summary>
    public void BtnHandle(Button btn)
    {
        switch(btn.name)
        {
            case "Spin":
                BtnSpin();
                break;
            case "StopSpin":
                BtnStopSpin();
                break;
            case "Bet":
                BtnBet();
                break;
            case "MaxBet":
                BtnMaxBet();
                break;
            case "AutoPlay":
                BtnAutoPlay();
                break;
            case "StopAutoPlay":
                StopAutoPlay();
                break;
            case "GetScore":
                GetScore();
                break;
            case "GameInfor":
                AudioManager.instance.EffectSound_Play(EffectSound.Play_UI_BET, false, 0, 0.8f);
                OpenBookWindow();
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Confirm callback of the auto-play panel; it builds the BALLOption sent with every auto spin
    /// request, sets the coin and score limits only when their checkbox is on, then starts the
    /// first spin at once.
    /// </summary>
    private void StartAutoPlay(AutoPlayData data)
    {
        AutoOption = new BALLOption();
        AutoOption.setRound(data.playcount);
        AutoOption.setIsfastStop(data.isAutoAllStop);
        AutoOption.setOfflinespin(data.isOfflineAutoPlay);
        AutoOption.setStopJP(data.isJPWinStop);
        if(data.isCoinOver)
            AutoOption.setStopMaxMoney(data.valueCoinOver);
        if(data.isScoreover)
            AutoOption.setBigScoreMoney(data.valueScoreover);
        if(data.isCoinLess)
            AutoOption.setStopMinMoney(data.valueCoinLess);
        AutoOption.setIsbounsgame(data.isBonousOrFreestop);//true就是開，否則關。

        AutoBtn.gameObject.SetActive(false);
        isFastAutoPlay = data.isAutoAllStop;
        autoPlayCount  = data.playcount;
        isAutoPlay     = true;
        UIManager.instance.ShowUI<MessageLineUI>().AutopPlayMessage(true);
        Spin(AutoOption);
    }
    /// <summary>
    /// Plays one free spin from the stored response without a new server request; Explosin calls it
    /// while FreeSpinCount is not zero.
    /// </summary>
    public void FreeSpin()
    {
        slotMachine.startTime = Time.time;
        slotMachine.ServerLagTime = 0;
        slotMachine.Rolling.Clear();
        // Each of columns 2 to 4 has a 15% chance of being added to Rolling, against 10% in a
        // normal spin.
        for (int i = 2; i < 5; i++)
        {
            if (UnityEngine.Random.Range(0, 100) <15 )
            {
                slotMachine.Rolling.Add(i);
            }
        }

        // slotMachine.Spin starts the reels and hands back new SetResult and SetAllStop delegates,
        // so it has to run before SetResult is called below.
        foreach (IEnumerator ie in slotMachine.Spin(StartShow, out SetResult, out SetAllStop))
            StartCoroutine(ie);
        // Shows FreeSpinCount minus one; for example, with 5 left the label reads 4.
        BounsNum               = FreeSpinCount - 1;
        Tilte_mul.fillAmount   = 0;
        JackChen.BlackIdle();
        int[,] _dy = new int[5, 3];
        if (SpinResPack.bouns.freegame.Count < nowFreeCount)
        {
            Debug.LogError("FreeGame資料筆數有誤  總筆數為:" + SpinResPack.bouns.freegame.Count + "筆");
        }
        // Uses the free game at nowFreeCount, which Explosin has already raised for this spin.
        Bomb_list = SpinResPack.bouns.freegame[nowFreeCount].wayResult.bomblist;
        slotMachine.nextScreen.Clear();
        if (Bomb_list.Count != 0)
        {
            // Only the first explosion step is given to DropCheack to prepare
            // slotMachine.nextScreen.
            DropCheack(Bomb_list[0]);
        }
        // Overwrites screensymbol so that StartShow and Explosin read the free-game screen instead
        // of the triggering spin's screen.
        SpinResPack.screensymbol = SpinResPack.bouns.freegame[nowFreeCount].screen;
        SetResult(SlotTools.DataToList(SpinResPack.bouns.freegame[nowFreeCount].screen, _dy));
        PhySymbolToggle(false);
        slotMachine.slotObj.gameObject.SetActive(true);
    }

    /// <summary>
    /// Starts a paid spin; _AutoOption is null for a manual spin and the auto-play settings
    /// otherwise.
    /// </summary>
    private void Spin(BALLOption _AutoOption)
    {
        UIManager.instance.GetUI<BallUI>().m_dataScoreMoneyUpdate = null;
        if (BetSetting.BetMoney == 0)
            return;
        // When the bet is larger than the player's coins, the register prompt is shown, the
        // buttons reopen and auto play stops, without spinning.
        if(BetSetting.BetMoney > User.instance.userData.CurrentGainRateCoins)
        {
            MainStageUI nowStage = UIManager.instance.GetUI<MainStageUI>();
            nowStage.IfNoMoney_Call_RegisterUI();
            AutoBtn.gameObject.SetActive(true);
            BtnToggle(true);
            isPlaying = false;
            if(_AutoOption != null)
                StopAutoPlay();
            return;
        }


        SpinBtn.interactable = false;
        BoardBtn.gameObject.SetActive(false);
        SPACE_STATE = SpaceState.Wait;
        isSpining = true;
        AudioManager.instance.EffectSound_Play(EffectSound.Play_UI_Spin, false, 0, 0.8f);
        slotMachine.isFastStop = false;
        if (_AutoOption != null)
        {
            slotMachine.isFastStop = _AutoOption.IsfastStop();
        }

        // Start time of the spin; SpinRcv subtracts it from the arrival time to get
        // slotMachine.ServerLagTime.
        slotMachine.startTime = Time.time;

        if(!JackChen.isAim)
            JackChen.BlackFowrd();
        slotMachine.Rolling.Clear();
        // Each of columns 2 to 4 has a 10% chance of being added to Rolling.
        for(int i = 2; i < 5; i++)
        {
            if(UnityEngine.Random.Range(0,100) <10)
            {
                slotMachine.Rolling.Add(i);
            }
        }

        // Reels start before the request goes out, so the reels already turn while the response is
        // awaited.
        foreach(IEnumerator ie in slotMachine.Spin(StartShow, out SetResult, out SetAllStop))
            StartCoroutine(ie);
        BtnToggle(false);
        if(isLoaclTest)
            SpinRcv(ballUI.BombPack);
        else
        {
            CBALLSpinRequest re = new CBALLSpinRequest();
            waitDebit    = true;
            // The request carries the bet step, not BetMoney; the seat and hall type fall back to
            // the user's current ones when this component has none stored.
            re.betcount  = BetSetting.Bet;
            re.setSeatid(SeatID ?? User.instance.seatData.CurrentSeatData.getSeatId());
            re.setHalltype(gameType ?? User.instance.GameType);
            re.option    = _AutoOption;
            // When a game card is in use, its serial number is attached and its cancel button
            // closed.
            if(ItemBoxController.Instance.IsUseGameCard)
            {
                re.itemSn = ItemBoxController.Instance.GetGameCardSn;
                ItemBoxController.Instance.CloseCancelGameCardBtn();
            }
            // Waits up to 20 for the reply with the TIMEOUT_RETURN_LOBBY policy; SpinRcv runs only
            // when the error code passes CheckReturnSucess.
            MessageHandler.instance.send(MessageTypeID.C_BALL_SLOT_SPIN, MessageTypeID.S_BALL_SLOT_SPIN, re, response =>
            {
                SBALLSpinResponse SpinRsp = response as SBALLSpinResponse;
                string            result  = SpinRsp.errorCode.ToString();

                if(MessageErrorCodeManager.instance.CheckReturnSucess(result, MessageBoxPos.Msg))
                    SpinRcv(SpinRsp);
            }, null, false, ModuleIDType.DYNAMIC, string.Empty, TimeoutState.TIMEOUT_RETURN_LOBBY, 20);
        }
    }

    /// <summary>
    /// Applies a spin response: it stores it, gives the screen to the reels, sets the game state
    /// and decides whether the big-wild or fake-wild show plays.
    /// </summary>
    public void SpinRcv(object obj)
    {
        var getobj = obj as SBALLSpinResponse;
        // Records this spin in mOneRecordData; SetAllAnswer or GetScore later merges it into
        // mRecordAllData.
        MagicRecord.SetOneData(getobj, ref mOneRecordData);
        SpinResPack          = getobj;
        slotMachine.wildDelay  = 0;
        WildPos.Clear();
        // Must run after SpinResPack is stored, as CheckListen reads its screen.
        CheckListen();
        int[,] _dy = new int[5, 3];
        if(getobj.screensymbol == null)
        {
            Debug.LogError("收到回傳 但沒有答案");
        }
        slotMachine.ServerLagTime = Time.time - slotMachine.startTime;
        slotMachine.nextScreen.Clear();
        if (SpinResPack.way.bomblist.Count>0)
        {
            DropCheack(SpinResPack.way.bomblist[0]);
        }
        // SlotTools.DataToList turns the flat screen into per-column stacks, using the 5 by 3
        // array _dy, and SetResult passes them to the reels.
        SetResult(SlotTools.DataToList(getobj.screensymbol,_dy));
        ReanderMat.material.renderQueue = 3200;
        Bomb_list                       = SpinResPack.way.bomblist;
        slotMachine.isBigWild             = getobj.bigwild.Count != 0 ? true : false;
        if (!slotMachine.isBigWild)
        {
            // With no big wild, a fake wild show plays with a chance of 1 in 440.
            slotMachine.isFakeWild = UnityEngine.Random.Range(0,440)<1;
        }
        GAME_STATE                      = getobj.bouns != null && getobj.bouns.freegame.Count != 0 ? GameState.Bouns : GameState.Norml;
        // In a manual spin without a wild show, the stop button appears 0.6 s after the response.
        if (!isAutoPlay && !slotMachine.isBigWild && !slotMachine.isFakeWild)
        {
            new InvokeCoroutine(this,0.6f, delegate 
            {
                StopSpinBtn.gameObject.SetActive(true);
                BoardBtn.gameObject.SetActive(true);
                StopSpinBtn.interactable = true;
                SPACE_STATE             = SpaceState.StopSpin;
            });
        }
        // During either wild show the stop button stays locked; slotMachine.wildDelay is set to 8
        // s for the big wild and 6 s for the fake one.
        if (slotMachine.isBigWild || slotMachine.isFakeWild)
        {
            StopSpinBtn.interactable=false;
            BoardBtn.gameObject.SetActive(false);
            Debug.Log("Wild有資料... 進入Wild表演");
            if (slotMachine.isBigWild)
            {
                slotMachine.wildDelay = 8f;
                StartCoroutine(StartWild());
                isBigWild = true;
            }
            else
            {
                slotMachine.wildDelay = 6f;
                isFakeWild         = true;
                new InvokeCoroutine(this, 1f, delegate {
                    AudioManager.instance.EffectSound_Play(120005, 0.8f, false);
                    ReanderMat.material.renderQueue = 3000;
                    JackChen.AirPlant.Play("Fake_air");
                    JackChen.PlayAnim("Call_Fake");
                });
            }
        }
        else
        {
            // With no wild show and fast auto play on, SetAllStop is called after 1 s.
            if (isAutoPlay&& isFastAutoPlay)
                new InvokeCoroutine(this,1 ,SetAllStop);
        }
    }

    /// <summary>
    /// Called by the reels once every column has stopped; it ends the spin lock and picks the show
    /// for the result.
    /// </summary>
    public void StartShow()
    {
        isSpining = false;
        StopSpinBtn.interactable = false;
        BoardBtn.gameObject.SetActive(false);
        bool _haveWay=false;
        // A cascade runs when the result has explosion steps or free spins are still left.
        if(SpinResPack.way.bomblist.Count > 0)
        {
            _haveWay = true;
        }
        else if(FreeSpinCount > 0)
        {
            _haveWay = true;
        }
        if(_haveWay)
        {
            ReanderMat.material.renderQueue = 3200;
            Debug.Log("Way有資料... 進入連爆表演");
            // Big-wild images are cleared before the cascade, and IgnoreWildSymbol keeps Explosin
            // from animating the big-wild cells in the first step.
            if (SpinResPack.bigwild.Count>0)
            {
                IgnoreWildSymbol = true;
                CleanBigWild();
            }
            phyMain.RestAllPostion();
            StartCoroutine(Explosin());
        }
        else if(GAME_STATE == GameState.Bouns)
        {
            if (isBigWild)
            {
                BigWildStop();
            }
            else
            {
                CheckScatter(SpinResPack.screensymbol);
                StartBouns(SpinResPack.screensymbol);
            }
        }
        else if(!Bouns.Title.activeInHierarchy)
        {
            new InvokeCoroutine(this, 1, Bouns.BackNormalGame);
        }
        else if (isBigWild)
        {
            BigWildStop();
        }
        else if (JPWinUI.HaveBigWin(n_SorceNum, BetSetting.BetMoney))
        {
            ShowBigWin(n_SorceNum);
        }
        else
        {
            SetAllAnswer();
        }
    }

    /// <summary>
    /// Starts the bonus round: it loads the free-spin count, shows it with two sprites, and passes
    /// the positions of symbol 11 on the final screen to Ball_Bouns.StartShow.
    /// </summary>
    public void StartBouns(List<int> FianlScreen)
    {
        ReanderMat.material.renderQueue = 3001;
        FreeSpinCount                   =  SpinResPack.bouns.defreespinCount;
        toaltScore                      = int.Parse(SpinResPack.score);
        var Tempint1 = 0;
        var Tempint2 = 0;
        // Picks the tens sprite and the units sprite: 15 spins gives sprites 0 and 3, and 20 gives
        // 1 and 2; other counts keep sprite 0 for both.
        if(FreeSpinCount / 10 == 1) Tempint1 = 0;
        if(FreeSpinCount / 10 == 2) Tempint1 = 1;
        if(FreeSpinCount % 10 == 0) Tempint2 = 2;
        if(FreeSpinCount % 10 == 5) Tempint2 = 3;

        FreeGameImage[1].sprite = FreeGameSprie[Tempint2];
        FreeGameImage[0].sprite = FreeGameSprie[Tempint1];

        nowFreeCount                    = 0;
        slotMachine.ListenCount         = 10;
        // Reset so that the free spins that follow do not start a new bonus.
        GAME_STATE                      = GameState.Norml;
        Tilte_mul.fillAmount            = 0;
        List<int> goldList              = new List<int>();
        for (int i = 0; i < FianlScreen.Count; i++)
        {
            if (FianlScreen[i] == 11)
            {
                goldList.Add(i);
            }
        }
        var Map_data = new List<int[]>();
        // Pairs each position with the next one, so positions 2, 7 and 13 give [2,7] and [7,13];
        // with fewer than two positions no pair is made.
        for (int i = 0; i < goldList.Count-1; i++)
        {
            int[] _da = new int[2];
            _da[0]=goldList[i];
            _da[1]=goldList[i+1];
            Map_data.Add(_da);
        }

        // When auto play is set to stop on a bonus, it is turned off first and the bonus starts
        // only after the message line's callback.
        if(AutoOption.getIsbounsgame() == true)
        {
            //此為遊戲表演開始前，調整StopAuto的浮層，令其不被前一次表演的ui所壓印(偶爾會發生)
            isAutoPlay = false;
            AutoBtn.gameObject.SetActive(true);
            UIManager.instance.GetUI<MessageLineUI>().AutoPlay_BonusOpen(delegate
            {
                StartCoroutine(gameObject.transform.Find("BounsGame").GetComponent<Ball_Bouns>().StartShow(Map_data, FianlScreen, SpinResPack.bouns.totalscore));
            });
        }
        else
        {
            StartCoroutine(gameObject.transform.Find("BounsGame").GetComponent<Ball_Bouns>().StartShow(Map_data, FianlScreen, SpinResPack.bouns.totalscore));
        }
    }

    /// <summary>
    /// Plays each step of Bomb_list in turn: it pays the ways, animates and breaks the exploded
    /// cells, moves their symbols in the list, lets gravity refill the screen, and after the last
    /// step chooses what follows.
    /// </summary>
    private IEnumerator Explosin()
    {
        // A cascade that runs during free spins uses up one free spin and moves to the next
        // free-game entry.
        if(FreeSpinCount > 0)
        {
            FreeSpinCount--;
            nowFreeCount++;
        }
        slotMachine.slotObj.SetActive(false);
        PhySymbolToggle(true);
        final_List              = SpinResPack.screensymbol;
        mul_count               = 0;
        float      mul          = 0f;
        Tilte_mul.gameObject.SetActive(false);
        for (int exp_No = 0; exp_No < Bomb_list.Count; exp_No++)
        {
            mul_count++;
            int        nowScore  = 0;
            // Each step's way scores go both to the step total shown by ShowSocre and straight
            // into n_SorceNum.
            for (int i = 0; i < Bomb_list[exp_No].ways.Count; i++)
            {
                nowScore    += Bomb_list[exp_No].ways[i].score;
                n_SorceNum  += Bomb_list[exp_No].ways[i].score;
            }
            List<int>  exp_List  = Bomb_list[exp_No].bombIdx;
            final_List           = Bomb_list[exp_No].screen;
            List<int>  fill_List = new List<int>();
            if (Bomb_list[exp_No].filldata.wheel == null)
            {
                Debug.Log("wheel 為空");
            }
            else
            {
                for (int i = 0; i < 5; i++)
                {
                    if (i < Bomb_list[exp_No].filldata.wheel.Count)
                    {
                        for (int j = 2; j >= 0; j--)
                        {
                            if (j < Bomb_list[exp_No].filldata.wheel[i].Count)
                            {
                                fill_List.Add(Bomb_list[exp_No].filldata.wheel[i][j]);
                            }
                            else
                            {
                                fill_List.Add(99);
                            }
                        }
                    }
                    else
                    {
                        break;
                    }
                }
            }
            ShowSocre(nowScore,Bomb_list[exp_No].ways.Count);
            Sorce_txt.text = n_SorceNum.ToString();
            AudioManager.instance.EffectSound_Play(120009, 0.8f);
            List<int> IgnoreSymbol = new List<int>();
            // Each big-wild column value c (counted from 1) covers screen indices 3c-1, 3c-2 and
            // 3c-3, so column 2 covers 5, 4 and 3.
            if (IgnoreWildSymbol)
            {
                for (int i = 0; i < SpinResPack.bigwild.Count; i++)
                {
                    IgnoreSymbol.Add((SpinResPack.bigwild[i] * 3) -1);
                    IgnoreSymbol.Add((SpinResPack.bigwild[i] * 3) -2);
                    IgnoreSymbol.Add((SpinResPack.bigwild[i] * 3) -3);
                }
            }

            // Each exploded cell gets an aim effect offset from its image position, and its win
            // animation plays unless the cell is covered by a big wild in the first step.
            for(int i = 0; i < exp_List.Count; i++)
            {
                int[] map = BlockMap[exp_List[i]];
                GameObject bar = Effect_Pool.GetEffect(Ball_EffectPool.EffectType.Aim);
                var pos = phyMain.PhysList[exp_List[i]].img.rectTransform.anchoredPosition + new Vector2(-238, 152);
                bar.transform.localPosition = new Vector3(pos.x, pos.y, -1200);
                bar.SetActive(true);
                var anim = AnimGet((Ball_SlotMachine.SimpleType)SpinResPack.screensymbol[exp_List[i]]);
                if(anim != "None")
                {
                    if(!IgnoreWildSymbol||!IgnoreSymbol.Contains(exp_List[i]))
                    {
                        var obj = phyMain.PhysList[exp_List[i]].anim.gameObject;
                        obj.SetActive(true);
                        phyMain.PhysList[exp_List[i]].anim.Play(anim);
                    }
                }
                else
                {
                    phyMain.PhysList[exp_List[i]].anim.gameObject.SetActive(false);
                }
            }
            IgnoreWildSymbol = false;
            yield return new WaitForSeconds(1);
            for(int i = 0; i < exp_List.Count; i++)
            {
                phyMain.PhysList[exp_List[i]].anim.gameObject.SetActive(false);
            }
            yield return new WaitForSeconds(0.5f);
            // Six or more exploded cells trigger the big fire and a 0.5 s wait instead of 0.2 s.
            JackChen.Fire(exp_List.Count >= 6);
            var FirewiatTime = exp_List.Count >= 6 ? 0.5f : 0.2f;
            yield return new WaitForSeconds(FirewiatTime);
            // Breaks one cell every 0.1 s; Picecount keeps the index for the delayed hide of each
            // cell.
            for (int i = 0; i < exp_List.Count; i++)
            {
                int[] map = BlockMap[exp_List[i]];
                GameObject obj = Effect_Pool.GetEffect(Ball_EffectPool.EffectType.Broken);
                var pos = phyMain.PhysList[exp_List[i]].img.rectTransform.anchoredPosition + new Vector2(-237, 152);
                obj.transform.localPosition = pos;
                obj.transform.localPosition += new Vector3(0, 0,-3500);
                obj.SetActive(true);
                obj.transform.Find("Spark_4_PRE").gameObject.SetActive(true);
                phyMain.PhysList[i].anim.gameObject.SetActive(false);
                int Picecount = exp_List[i];
                if (i%2==0)
                {
                    AudioManager.instance.EffectSound_Play(120027, 0.7f);
                }
                new InvokeCoroutine(this,0.5f, delegate
                {
                    phyMain.PhysList[Picecount].img.gameObject.SetActive(false);
                    phyMain.PhysList[Picecount].anim.Play("SymolAnim");
                });
                yield return new WaitForSeconds(0.1f);
            }
            AudioManager.instance.EffectSound_Stop(120008);
            AudioManager.instance.EffectSound_Stop(120001);
            // The big fire loop is ended by an explicit animation, while the small one just
            // returns to idle.
            if (JackChen.Anim.IsPlaying("Fire_Big_Loop"))
            {
                AudioManager.instance.EffectSound_Play(120027, 0.7f);
                yield return new WaitForSeconds(0.4f);
                JackChen.PlayAnim("Fire_Big_End");
            }
            else
            {
                JackChen.BlackIdle();
                yield return new WaitForSeconds(0.6f);
            }
            // Exploded images are shifted up 430 units and shown again before AddGravity is
            // called.
            for (int i = 0;i<exp_List.Count;i++)
            {
                int expNo=exp_List[i];
                phyMain.PhysList[expNo].img.GetComponent<RectTransform>().anchoredPosition += new Vector2(0, 430);
                phyMain.PhysList[expNo].img.gameObject.SetActive(true);
            }
            // Each exploded object moves to offset 2 of its own column: (index / 3) * 3 + 2, so
            // index 7 goes to 8.
            for (int i = 0; i < exp_List.Count; i++)
            {
                Ball_PhysicalMain.PrefromObj _obj = new Ball_PhysicalMain.PrefromObj();
                _obj = phyMain.PosGetPrefromObj(exp_List[i]);
                _obj.type = (Ball_SlotMachine.SimpleType)exp_List[i];
                phyMain.PhysList.Remove(phyMain.PosGetPrefromObj(exp_List[i]));
                var Temp = (exp_List[i] / 3) * 3 + 2;
                phyMain.PhysList.Insert(Temp, _obj);
            }



            // Sprites are reassigned by list position from the screen after this step.
            for (int i = 0; i < final_List.Count; i++)
            {
                phyMain.PhysList[i].img.sprite = slotMachine.GetSprtie(final_List[i]);
            }
            // Updates each entry's index to its position in the list after the moves above.
            for (int i = 0; i < phyMain.PhysList.Count; i++)
            {
                Ball_PhysicalMain.PrefromObj Prefrom_temp = phyMain.PhysList[i];
                Prefrom_temp.index    = phyMain.PhysList.IndexOf(phyMain.PhysList[i]);
                phyMain.PhysList[i] = Prefrom_temp;
            }

            phyMain.AddGravity(exp_List.Count > 6 ? 0.3f : 0.2f);
            // Outside the bonus title the multiplier marker moves right as the steps add up: x is
            // 22, 87, 155, 222 for steps 1 to 4 and 290 from step 5 on.
            if (!Bouns.Title.activeInHierarchy)
            {
                Tilte_mul.gameObject.SetActive(mul_count != 0);
                switch (mul_count)
                {
                    case 1:
                        mul = 22;
                        break;

                    case 2:
                        mul = 87;
                        break;

                    case 3:
                        mul = 155;
                        break;

                    case 4:
                        mul = 222;
                        break;
                }

                if (mul_count >= 5)
                {
                    mul = 290;
                }
                Tilte_mul.transform.localPosition = new Vector3(mul, 205, 0);
                Effect_Pool.ShineEffect.gameObject.SetActive(true);
                Effect_Pool.ShineEffect.transform.localPosition = new Vector3(mul, 205, 0);
            }
            yield return new WaitForSeconds(1f);
            // Keeps screensymbol in step with the cascade, so later checks read the screen left
            // after this step.
            SpinResPack.screensymbol = final_List;
            Effect_Pool.ShineEffect.gameObject.SetActive(false);
        }
        Tilte_mul.gameObject.SetActive(false);
        slotMachine.SetImage(final_List);
        // Outside the bonus, a scatter pay on the final screen holds for 2 s and then puts the
        // reels back.
        if(!Bouns.Title.activeInHierarchy && CheckScatter(final_List))
        {
            yield return new WaitForSeconds(2f);
            PhySymbolToggle(false);
            slotMachine.slotObj.SetActive(true);
        }
        // Free spins left continue with the next one after 0.6 s.
        if (FreeSpinCount != 0)
        {
            yield return new WaitForSeconds(0.6f);
            FreeSpin();
        }
        else if (SpinResPack.bouns!=null && GAME_STATE == GameState.Bouns)
        {
            CheckScatter(final_List);
            StartBouns(final_List);
        }
        else
        {
            if (Bouns.Title.activeInHierarchy && CheckScatter(final_List))
            {
                yield return new WaitForSeconds(2f);
            }
            PhySymbolToggle(false);
            slotMachine.slotObj.SetActive(true);
            // With Bouns.Title hidden the game returns to normal play; otherwise a big win is
            // shown or SetAllAnswer runs.
            if (!Bouns.Title.activeInHierarchy)
            {
                yield return new WaitForSeconds(1f);
                Bouns.BackNormalGame();
            }
            else if (JPWinUI.HaveBigWin(n_SorceNum, BetSetting.BetMoney))
            {
                yield return new WaitForSeconds(1f);
                ShowBigWin(n_SorceNum);
            }
            else
            {
                SetAllAnswer();
            }
        }
    }

    /// <summary>
    /// Shows the big-win screen and calls SetAllAnswer once it closes.
    /// </summary>
    public void ShowBigWin(int Score)
    {
        JPWinUI.ShowWin(Score, BetSetting.BetMoney,() => SetAllAnswer());
    }

    /// <summary>
    /// Plays the big-wild show: character call, shake, then one effect per column, with big-wild
    /// images on the columns listed in bigwild.
    /// </summary>
    private IEnumerator StartWild()
    {
        ReanderMat.material.renderQueue = 3000;
        yield return new WaitForSeconds(1f);
        AudioManager.instance.EffectSound_Play(120002, 0.8f);
        if (UnityEngine.Random.Range(0, 100) <= 50)
        {
            JackChen.PlayAnim("Call");
        }
        else
        {
            JackChen.PlayAnim("Call2");
        }
        JackChen.AirPlant.Play("Take 001");
        yield return new WaitForSeconds(2.5f);
        ReanderMat.material.renderQueue = 3001;
        yield return new WaitForSeconds(1f);
        var ShakeObj = slotMachine.transform.parent;
        ShakeObj.DOShakePosition(1.5f, 30, 20, 40);
        ReanderMat.transform.DOShakePosition(1.5f, 30, 20, 40);
        // Columns 0 and 4 only get a bomb effect; columns 1 to 3 get a big-wild effect, hidden
        // after 3 s.
        for(int i = 0; i < 5; i++)
        {
            GameObject bar = Effect_Pool.GetEffect(Ball_EffectPool.EffectType.Bomb);
            if(i > 0 && i < 4)
            {
                var re = i;
                bar = Effect_Pool.GetEffect(Ball_EffectPool.EffectType.BigWild);
                // bigwild holds columns counted from 1, hence i + 1; the image at that list index
                // is placed at x = -110 + i * 160, so column 1 gives 50.
                var index = SpinResPack.bigwild.IndexOf(i + 1);
                if (index >= 0)
                new InvokeCoroutine(this, 0.5f, delegate
                {
                    WildImage[index].GetComponent<RectTransform>().anchoredPosition = new Vector3(-110 + re * 160, 20, -600);
                    WildImage[index].gameObject.SetActive(true);
                });
                new InvokeCoroutine(this, 3f, () => bar.SetActive(false));
                if(SpinResPack.bigwild.Contains(i + 1))
                {
                    WildPos.Add(index);
                }
            }
            bar.SetActive(true);
            bar.transform.localPosition = new Vector3(-160 + (i * 160), -300, -600);
            yield return new WaitForSeconds(0.2f);
        }
        // slotMachine.isBigWild is cleared 2 s after the last column effect.
        new InvokeCoroutine(this, 2f,delegate 
        {
            slotMachine.isBigWild = false;
        });
    }

    /// <summary>
    /// Result of a spin with big wilds: it animates every cell named by the first step's ways, adds
    /// the way score, then goes to the bonus, a big win or SetAllAnswer.
    /// </summary>
    private void BigWildStop()
    {
        if(SpinResPack.way.bomblist.Count != 0)
        {
            List<int> exp_List = new List<int>();
            // Gathers each cell index from every way's screenidx once, without duplicates.
            for(int i = 0; i < SpinResPack.way.bomblist[0].ways.Count; i++)
            {
                List<int> Num = SpinResPack.way.bomblist[0].ways[i].screenidx;
                for(int j = 0; j < Num.Count; j++)
                {
                    if(!exp_List.Contains(Num[j]))
                    {
                        exp_List.Add(Num[j]);
                    }
                }
            }

            phyMain.RestAllPostion(SpinResPack.screensymbol);
            AudioManager.instance.EffectSound_Play(120009, 0.8f);
            ShowSocre(SpinResPack.way.totalscore);
            for (int i = 0; i < exp_List.Count; i++)
            {
                var anim = AnimGet((Ball_SlotMachine.SimpleType)SpinResPack.screensymbol[exp_List[i]]);
                if(anim != "None")
                {
                    phyMain.PhysList[exp_List[i]].anim.gameObject.SetActive(true);
                    phyMain.PhysList[exp_List[i]].anim.Play(anim);
                }
                else
                {
                    phyMain.PhysList[exp_List[i]].anim.gameObject.SetActive(false);
                }
            }
        }
        n_SorceNum += SpinResPack.way.totalscore;
        SorceNum   =  SpinResPack.way.totalscore;
        if(GAME_STATE == GameState.Bouns)
        {
            CheckScatter(SpinResPack.screensymbol);
            new InvokeCoroutine(this, 4f, delegate
            {
                CleanBigWild();
                StartBouns(SpinResPack.screensymbol);
                PhySymbolToggle(false);
            });
        }
        else if(n_SorceNum >= (BetSetting.BetMoney * 50))
        {
            new InvokeCoroutine(this, 3f, () => ShowBigWin(n_SorceNum));
        }
        else
        {
            new InvokeCoroutine(this, 3f, SetAllAnswer);
        }
    }

    /// <summary>
    /// Returns the animation name for a symbol type; any type not listed gives "None", which
    /// callers treat as no animation.
    /// </summary>
    public string AnimGet(Ball_SlotMachine.SimpleType type)
    {
        switch(type)
        {
            case Ball_SlotMachine.SimpleType.九:
                return "Anim_9";
            case Ball_SlotMachine.SimpleType.十:
                return "Anim_10";
            case Ball_SlotMachine.SimpleType.Q:
                return "Anim_Q";
            case Ball_SlotMachine.SimpleType.J:
                return "Anim_J";
            case Ball_SlotMachine.SimpleType.K:
                return "Anim_K";
            case Ball_SlotMachine.SimpleType.A:
                return "Anim_A";
            case Ball_SlotMachine.SimpleType.Wild:
                return "Anim_Wild";
            case Ball_SlotMachine.SimpleType.老鷹:
                return "Anim_Hawk";
            case Ball_SlotMachine.SimpleType.地圖:
                return "Anim_Map";
            case Ball_SlotMachine.SimpleType.手槍:
                return "Anim_Gun";
            case Ball_SlotMachine.SimpleType.成龍:
                return "Anim_Jack";
            case Ball_SlotMachine.SimpleType.地圖Sactter:
                return "Anim_Sactter";
        }
        return "None";
    }

    /// <summary>
    /// Ends a round: in auto play it collects any score and starts the next spin unless a stop
    /// condition is met; manually it waits for the player to take the score.
    /// </summary>
    public void SetAllAnswer()
    {
        BounsNum             = SpinResPack.unfullCount;
        JackChen.IdleCheck = true;
        if(isAutoPlay)
        {
            // Shared end of an auto round; it saves the record, and if auto play was turned off
            // meanwhile, only reopens the buttons.
            Action _action = () =>
            {
                MagicRecord.Record_OneDataUpdate<SBALLHistoryDataResponse, BALLDayHistory>(ref mOneRecordData, ref mRecordAllData);
                if(!isAutoPlay)
                {
                    SPACE_STATE = SpaceState.Spin;
                    BtnToggle(true);
                    return;
                }
                AutoPlayUI Aut = UIManager.instance.GetUI<AutoPlayUI>();
                // Spins again only when the player can pay the bet and AutoPlayUI reports no stop
                // condition for the count and score; the count goes down by one each time.
                if (BetSetting.BetMoney <= User.instance.userData.CurrentGainRateCoins && !Aut.CheckAutoPlayStopCondition(m_autoPlayCount, n_SorceNum))
                {
                    m_autoPlayCount--;
                    autoPlayCount = m_autoPlayCount;
                    Spin(AutoOption);
                    if (isFastAutoPlay)
                        new InvokeCoroutine(this, 0.8f, SetAllStop);
                }
                else
                {
                    SPACE_STATE = SpaceState.Spin;
                    BtnToggle(true);
                    StopAutoPlay();
                }
            };
            // A non-zero score is collected through GetScore after 1 s, or 2 s after a big wild,
            // and _action runs when the count-up ends.
            if (n_SorceNum != 0)
            {
                float wiatTime = isBigWild ? 2f : 1;
                new InvokeCoroutine(this, wiatTime, delegate 
                {
                    JackChen.IdleCheck = true;
                    GetScore(_action);
                    GetScoreBtn.gameObject.SetActive(false);
                    BoardBtn.gameObject.SetActive(false);

                });
            }
            else if (!Bouns.Title.activeInHierarchy)
            {
                isBigWild = false;
                // Without a score, a scatter on the final screen adds a 3 s wait before the next
                // round.
                if (CheckScatter(final_List))
                {
                    new InvokeCoroutine(this, 3f, delegate
                    {
                        PhySymbolToggle(false);
                        _action();
                    });
                }
                else
                {
                    new InvokeCoroutine(this, 0.6f, _action);
                }
            }
            else
            {
                isBigWild = false;
                new InvokeCoroutine(this, 0.6f, _action);
            }
        }
        else
        {//非自動
            JackChen.IdleCheck = true;
            // With no score, the buttons reopen at once and the record is saved; otherwise the
            // take-score button waits for input.
            if(n_SorceNum == 0)
            {
                BtnToggle(true);
                MagicRecord.Record_OneDataUpdate<SBALLHistoryDataResponse, BALLDayHistory>(ref mOneRecordData, ref mRecordAllData);
            }
            else
            {
                SPACE_STATE        = SpaceState.GetScore;
                GetScoreBtn.gameObject.SetActive(true);
                BoardBtn.gameObject.SetActive(true);
            }
        }
        Resources.UnloadUnusedAssets();
    }

    /// <summary>
    /// Shows the score pop-up, and when way is not zero the "Paid On ... Ways" line; the pop-up
    /// hides after 2 s and the line after 3.5 s.
    /// </summary>
    public void ShowSocre(int s, int way = 0)
    {
        Score_Effect.text = s.ToString();
        Score_Effect.gameObject.SetActive(true);
        if(way != 0)
        {
            WayPaidText.gameObject.SetActive(true);
            WayPaidText.text = string.Format("Paid On {0} Ways Won {1} !",way.ToString(), s.ToString());
        }
        // The fade starts only when the text is fully opaque, so a pop-up already fading is not
        // faded again; the 2 s reset restores white.
        if(Score_Effect.color.a == 1)
        {
            var an = Score_Effect.DOFade(0, 0.5f).SetDelay(1);
            an.Play();
        }
        new InvokeCoroutine(this, 2f,delegate 
        {
            Score_Effect.gameObject.SetActive(false);
            Score_Effect.color = Color.white;
        });
        new InvokeCoroutine(this, 3.5f, () => WayPaidText.gameObject.SetActive(false));
    }

    /// <summary>
    /// Takes the score: the first call counts it up into the player's display and then runs action;
    /// a call while counting cancels the count-up.
    /// </summary>
    public void GetScore(Action action=null)
    {
        isBigWild = false;
        if(!isScoreing)
        {
            PhySymbolToggle(false);
            var Score = (float)SorceNum;
            isScoreing = true;
            AudioManager.instance.EffectSound_Play(EffectSound.Play_event_gotscore, false, 0, 0.8f);
            flash_Score.StartFlashByUpdate(Score, 0, "F0", delegate 
            {
                MagicRecord.Record_OneDataUpdate<SBALLHistoryDataResponse, BALLDayHistory>(ref mOneRecordData, ref mRecordAllData);
                AudioManager.instance.EffectSound_Play(EffectSound.Play_event_gotscorenow, false, 0, 0.8f);
                GetScoreBtn.gameObject.SetActive(false);
                BoardBtn.gameObject.SetActive(false);
                if(ballUI.betTemp >= 0) ballUI.resetTempBetCount();
                isScoreing = false;
                if(!isAutoPlay)
                    BtnToggle(true);
                if(action != null)
                    action();
                // SorceNum is cleared after action runs, so the next auto spin starts while the
                // old value is still held.
                SorceNum = 0;
            });
            CleanBigWild();
        }
        else
        {
            GetScoreBtn.gameObject.SetActive(false);
            BoardBtn.gameObject.SetActive(false);
            if(ballUI.betTemp >= 0) ballUI.resetTempBetCount();
            flash_Score.StopFlash();
            isScoreing = false;
        }
        (StageManager.instance.getStageByType(StageType.STAGE_MAIN) as MainStage).UpdatePlayerAttribute(UIManager.instance.GetUI<BallUI>().m_dataScoreMoneyUpdate);
    }

    /// <summary>
    /// For each visible big-wild image it hides the image and gives each bigwild column its three
    /// wild sprites; column 2 uses symbolImages[1].
    /// </summary>
    private void CleanBigWild()
    {
        for(int i = 0; i < WildImage.Length; i++)
        {
            if(WildImage[i].activeInHierarchy)
            {
                WildImage[i].SetActive(false);
                for(int j = 0; j < SpinResPack.bigwild.Count; j++)
                {
                    slotMachine.symbolImages[SpinResPack.bigwild[j] - 1][0].sprite = WildSprite[0];
                    slotMachine.symbolImages[SpinResPack.bigwild[j] - 1][1].sprite = WildSprite[1];
                    slotMachine.symbolImages[SpinResPack.bigwild[j] - 1][2].sprite = WildSprite[2];
                }
            }
        }
    }

    /// <summary>
    /// Locks or unlocks the spin, auto, bet and max bet buttons together; when unlocking outside
    /// auto play the space key returns to Spin.
    /// </summary>
    private void BtnToggle(bool open)
    {
        if(open)
        {
            isBigWild = false;
            if(!isAutoPlay)
            {
                SPACE_STATE                    = SpaceState.Spin;
                StopSpinBtn.gameObject.SetActive(false);
                BoardBtn.gameObject.SetActive(false);
            }
            isPlaying = false;
        }
        else
        {
            isPlaying = true;
        }
        SpinBtn.interactable = open;
        BoardBtn.gameObject.SetActive(open);
        AutoBtn.interactable = open;
        BetBtn.interactable  = open;
        MaxBetBtn.interactable = open;
    }

    /// <summary>
    /// Ends auto play locally and sends the stop request; it does nothing while the stop button is
    /// not interactable.
    /// </summary>
    public void StopAutoPlay()
    {
        if(!StopAutoBtn.interactable) return;
        isAutoPlay = false;
        AutoBtn.gameObject.SetActive(true);
        //取消自動遊戲
        MessageHandler.instance.send(MessageTypeID.C_SLOT_COMMON_STOP_AUTO_SPIN_OPTION_REQUEST, null);
        UIManager.instance.ShowUI<MessageLineUI>().AutopPlayMessage(false);
    }

    /// <summary>
    /// Counts symbol 11 on the screen; with three or more it animates them and pays 5, 10 or 15
    /// times BetMoney for 3, 4 or 5 and more, then returns true.
    /// </summary>
    private bool CheckScatter(List<int> data)
    {
        int _number = 0;
        int _score  = 0;
        for(int i = 0; i < data.Count; i++)
        {
            if(data[i] == 11)
            {
                _number++;
            }
        }
        if(_number < 3) return false;
        phyMain.RestAllPostion(data);
        PhySymbolToggle(true);
        for(int i = 0; i < data.Count; i++)
        {
            if(data[i] == 11)
            {
                // The animation depends on whether Bouns.Title is visible.
                var anim = Bouns.Title.activeInHierarchy ? AnimGet(Ball_SlotMachine.SimpleType.地圖) :
                           AnimGet(Ball_SlotMachine.SimpleType.地圖Sactter);
                phyMain.PhysList[i].anim.gameObject.SetActive(true);
                phyMain.PhysList[i].anim.Play(anim);
            }
        }

        var num = 0;
        switch(_number)
        {
            case 0:
            case 1:
            case 2:
                num = 0;
                break;

            case 3:
                num = 5;
                break;
            case 4:
                num = 10;
                break;
            case 5:
            default:
                num = 15;
                break;
        }
        // For example, 4 of them with a bet of 50 add 500 to SorceNum.
        _score      =   num * BetSetting.BetMoney;
        SorceNum    =   SorceNum+_score;
        ShowSocre(_score);
        return true;
    }

    /// <summary>
    /// Shows the stored history, and when UpdateDataAndShow returns false, requests the full
    /// history.
    /// </summary>
    public void ShowRecord()
    {
        if(!HistroyBtn.interactable) return;
        AudioManager.instance.EffectSound_Play(EffectSound.Play_UI_BET, false, 0, 0.8f);
        if(!UIManager.instance.GetUI<MagicRecord>().UpdateDataAndShow(mRecordAllData, 1))
            GetAllRecordData();
    }

    /// <summary>
    /// For each column of the step's screen it counts the exploded cells and stores the cell at i *
    /// 3 + (3 - count); columns without explosions stay 0. Column 1 with two explosions stores
    /// screen[4].
    /// </summary>
    private void DropCheack(BALLBombResult data)
    {
        slotMachine.nextScreen = new List<int>() { 0, 0, 0, 0, 0 };
        for (int i = 0; i < 5; i++)
        {
            var Check = 0;
            for(int j = 0; j < data.bombIdx.Count; j++)
            {
                if(data.bombIdx[j] >= i * 3 && data.bombIdx[j] <= i * 3 + 2)
                {
                    Check++;
                }
            }
            if (Check != 0)
            {
                slotMachine.nextScreen[i] = data.screen[i * 3 + (3 - Check)];
            }
        }
    }

    /// <summary>
    /// Looks at the third symbol 11 on the screen: in column 2 it sets ListenCount to 1, in 3 to 2
    /// and in 4 to 3; fewer than three set it to 10. Positions 1, 4 and 13 give column 4, so 3.
    /// </summary>
    private void CheckListen()
    {
        List<int> Data_temp = new List<int>();
        for (int i = 0; i < SpinResPack.screensymbol.Count; i++)
        {
            if (SpinResPack.screensymbol[i] == 11)
            {
                Data_temp.Add(i);
            }
        }
        if (Data_temp.Count > 2)
        {
            switch (Data_temp[2] / 3)
            {
                case 4:
                    slotMachine.ListenCount = 3;
                    break;
                case 3:
                    slotMachine.ListenCount = 2;
                    break;
                case 2:
                    slotMachine.ListenCount = 1;
                    break;
            }
        }
        else
        {
            slotMachine.ListenCount = 10;
        }
    }

    /// <summary>
    /// Ends the fake-wild show and clears both fake-wild flags.
    /// </summary>
    public void StopFakeWild()
    {
        JackChen.BlackIdle();
        isFakeWild = false;
        slotMachine.isFakeWild = false;
    }

    public void OpenBookWindow()
    {
        if (!IntroBtn.interactable)
            return;
        if (HotKeyManager.NowUse == HotKeyManager.UseKey.KeyI)
        {
            book.EscPage();
        }
        else
        {
            book.gameObject.SetActive(true);
            ReanderMat.material.renderQueue = 3000;
        }
    }
    void OnDestory()
    {
        Destroy(book.gameObject);
    }

    /// <summary>
    /// Shows or hides every physics symbol image; the reel view and this view are switched in turn.
    /// </summary>
    public void PhySymbolToggle(bool b)
    {
        for (int i = 0; i < phyMain.PhysList.Count; i++)
        {
            phyMain.PhysList[i].img.gameObject.SetActive(b);
        }
    }

    /// <summary>
    /// Places a short scatter flash on a cell: index 7 gives x = -160 + 2 * 160 = 160 and y = 1 *
    /// 129 - 160 = -31. It fades to 0, scales to 1.5 over 0.8 s and is destroyed after 1 s.
    /// </summary>
    public void ShowScatterEffect(int index, int Delay =0)
    {
        var ob = Instantiate(Effect_Pool.ScatterEffect, Effect_Pool.EffectGroup.transform);
        ob.transform.localScale    = Vector3.one;
        ob.transform.localPosition = new Vector3(-160 + ((index / 3) * 160), (index % 3 * 129)-160, 0);
        ob.gameObject.SetActive(true);
        var img = ob.GetComponent<Image>();
        img.color = new Color(1, 1, 1, 0.5f);
        img.DOFade(0f, 0.8f);
        img.transform.DOScale(1.5f, 0.8f);
        Destroy(ob, 1);
    }
    /// <summary>
    /// Returns the screen to its starting state: buttons reopen but spin and auto stay off until a
    /// bet is chosen, score and bet are zero, and the bonus title is reset.
    /// </summary>
    public void RestAllState()
    {
        isPlaying = false;
        BtnToggle(true);
        SpinBtn.interactable = false;
        BoardBtn.gameObject.SetActive(false);
        SorceNum           = 0;
        BetNum_txt.text    = "0";
        AutoBtn.interactable = false;
        Bouns.BounsTitle.text = StringTable_AMFConfig.instance.GetString(1906702);
        // Hides only the first three WildImage entries.
        for(int i = 0; i < 3; i++)
        {
            WildImage[i].SetActive(false);
        }
        WayPaidText.gameObject.SetActive(false);
        Bouns.Title.gameObject.SetActive(true);
        BetSetting.Bet = 0;
        ReanderMat.material.renderQueue = 3200;
    }

    /// <summary>
    /// Passes two delegates to Series.InvokeSeries: the first sends the history request and gives
    /// the reply to onEnd, the second stores it in mRecordAllData when its error code passes.
    /// </summary>
    public void GetAllRecordData()
    {
        Action<object, Action<object>> GetRecordData = delegate(object obj, Action<object> onEnd)
        {
            SlotBasicGameMessageRequest _request = new SlotBasicGameMessageRequest();
            _request.setHalltype(User.instance.GameType);
            _request.setSeatid(User.instance.seatData.CurrentSeatData.getSeatId());
            MessageHandler.instance.send(MessageTypeID.C_BALL_HISTORY_DATA, MessageTypeID.S_BALL_HISTORY_DATA, _request, response =>
            {
                onEnd(response);
            }, null, true, ModuleIDType.DYNAMIC);
        };
        Action<object, Action<object>> OnGetHistory = delegate(object obj, Action<object> onEnd)
        {
            var response = (SBALLHistoryDataResponse)obj;
            string result = response.getErrorCode().ToString();
            if(MessageErrorCodeManager.instance.CheckReturnSucess(result, MessageBoxPos.Msg))
            {
                mRecordAllData = response;
            }
        };
        Series.InvokeSeries(GetRecordData, OnGetHistory);
    }

    /// <summary>
    /// True when the zero-based column index appears as a one-based column in bigwild; index 1
    /// matches a stored 2.
    /// </summary>
    public bool getBigWildIgnore(int index)
    {
        if (SpinResPack.bigwild != null && SpinResPack.bigwild.Count!=0)
        {
            if (SpinResPack.bigwild.Contains(index+1))
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        else
        {
            return false;
        }

    }

    /// <summary>
    /// The board click runs whatever is bound to the space hotkey, if anything is bound.
    /// </summary>
    public void OnBoardClick()
    {
        if(HotKeyManager.GameHotKey[HotKeyManager.HotKey.Space] != null)
        {
            HotKeyManager.GameHotKey[HotKeyManager.HotKey.Space]();
        }
    }

    public enum GameState
    {
        Norml,
        Bouns
    }

    public enum SpaceState
    {
        Spin,
        StopSpin,
        GetScore,
        Wait
    }
}
