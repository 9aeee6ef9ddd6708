/*
 * Runs each round of a five-reel slot game as a chain of Unity coroutines: Play loops Process, and
 * Process spins, settles wins and bonus games, shows the jackpot or big-win screen, then waits for
 * the score to count up. Spin asks slotMachine to start the reels and sends the spin request, then
 * feeds the server's board back to the reels and waits for them to stop. Wins chooses the stamp
 * free-spin bonus, the ball bonus or the flag bonus from the event type, then adds pay-line scores
 * to slotMenu.Score in LineWin. The stamp bonus also waits on server replies (SendBonus_Stamp,
 * Server_Bonus_Stamp_Result) and on widget callbacks (setChoseYuxiEnd), which share the selection
 * flags with FreeSpins. Boards travel as one Stack<int> per reel and are used up as they are
 * drawn, so lastScreen and Temp_Screen hold boards for redrawing later.
 */
using System.Collections;
using System.Collections.Generic;
using System;
using UnityEngine;
using UnityEngine.UI;
using ModuleMessage;
using System.Linq;
using DG.Tweening;

public class SangoGameMain : MonoBehaviour
{
    public float autoAllstopWait = 0.5f;
    public float autopalyRate = 0.5f;
    public Text unbonusCount;

    public SlotMenu slotMenu;
    public SangoSlotMachine slotMachine;

    public CanvasGroup Board;

    #region 離線
    /// <summary>
    /// When set, SendSpin makes no network call and Play runs one round without checking money.
    /// </summary>
    public bool isOffline;
    #endregion 離線

    #region 舊版一定要
    public SangoModule m_sangomodel;
    public Transform[] m_Lines;                     //SLot線物件
    public Transform[] m_LineTags;                  //Slot線標籤
    public Text[] m_LineTexts;                      //Slot線告輪盤文字
    public ResourcePrefab m_Bonus_Ball;             //球球主遊戲
    public ResourcePrefab m_Bonus_Flag;             //旗子遊戲

    public GameObject Bonus;                        //Bonus
    public Image Bonus_Icon;
    public Image Bonus_Mask;
    public Sprite[] BonusIcons;
    public GameObject MenuBtn;
    public GameObject YuxiBtn;

    public GameObject BonusBoard;                   //免費遊戲
    public GameObject Bonus_Result;                 //免費遊戲結算
    public GameObject FireFarm;                     //主遊戲履歷農場
    public GameObject[] Farms;                      //農場座標

    public Text BonusCount_Text;                    //Bonus盤面倒數文字
    public Text ScoreText;                          //Bonus輪盤文字
    public Text TotalText;                          //Bonus總分文字
    public Text PaidScore;                          //派彩文字
    public Animator Character_Animator;             //角色動畫
    #endregion 舊版一定要

    public bool isPlaying { get; private set; }     //是否轉動中
    private SGBonusEventType m_gamekind;            //短遊戲種類
    private bool isChoseYusi;                       //是否選擇完羽溪
    private bool isSendBonus_Stamp;                 //是否已經送出羽溪
    private int m_stamp_selectindex;                //羽溪輪盤Index
    private int m_stamp_multi;                      //羽溪倍率
    private int m_stamp_FreeCount;                  //羽溪遊戲次數

    /// <summary>
    /// One colour per pay line, indexed by line number; OnEnable indexes it for every entry of
    /// m_Lines, so m_Lines must not hold more than nine lines.
    /// </summary>
    private Color[] LINE_COLOR = new Color[9] {new Color(0/255f,180/255f,25/255f),
            new Color(255/255f,130/255f,40/255f),
            new Color(180/255f,40/255f,255/255f),
            new Color(255/255f,0/255f,45/255f),
            new Color(255/255f,90/255f,190/255f),
            new Color(255/255f,235/255f,50/255f),
            new Color(120/255f,80/255f,255/255f),
            new Color(20/255f,190/255f,255/255f),
            new Color(72/255f,255/255f,0/255f),};


    private int[] PaidScoreOrder = new int[9] { 1, 0, 2, 0, 2, 0, 2, 1, 1 };        //派彩文字農場順序
    SGAutoPlayData m_sgautoplaydata = new SGAutoPlayData();     //自動續玩資料

    /// <summary>
    /// The base-game board of the spin that started the stamp bonus, drawn again once the free
    /// spins end.
    /// </summary>
    private Stack<int>[] Temp_Screen;                               //回跑得Screen
    /// <summary>
    /// Board shown before the current spin; if a spin request fails, the reels stop on a copy of
    /// it.
    /// </summary>
    private Stack<int>[] lastScreen;

    public GearsGameObject startGears;

    #region JP金額
    private double m_jp1;                   //JP1金額
    private double m_addRate1;              //JP1金額比率
    private double m_jp2;                   //JP2金額
    private double m_addRate2;              //JP2金額比率
    private List<Sango_Yuxi> YuxiBtnList = new List<Sango_Yuxi>();     //羽溪輪盤LIst
    #endregion JP金額
    public float allLineRate = 0.03f;
    private double m_dTime;
    private double m_JPUpdateInterval = 0.33;       //JP金額多久增加一次
    /// <summary>
    /// Sorts by Index, ascending: the test is non-zero exactly when the two indexes differ, and the
    /// else branch returns zero. For example, widgets with indexes 7, 2 and 11 sort to 2, 7, 11.
    /// </summary>
    private static System.Comparison<Sango_Yuxi> ckj = delegate (Sango_Yuxi x, Sango_Yuxi y)
    {
        if (-x.Index.CompareTo(y.Index) != 0)
        {
            return x.Index.CompareTo(y.Index);
        }
        else
        {
            return -x.Index.CompareTo(y.Index);
        }
    };

    /// <summary>
    /// isPlaying stays true for the whole loop, so the public Spin entry point refuses a second
    /// start until Idle has run.
    /// </summary>
    IEnumerator Play()
    {
        isPlaying = true;
        // A manual round runs once only if money is enough, but an offline round skips the money
        // check.
        if (!slotMenu.isAutoPlay && slotMenu.CheckMoney()
            || isOffline)
        {
            yield return Process();
        }
        while (slotMenu.CheckAutoPlay() == true)
        {
            yield return Process();
            // int.MaxValue marks an unlimited auto-play count, which is never decremented; any
            // smaller count goes down by one per finished round.
            if (slotMenu.AutoCount < int.MaxValue)
            {
                --slotMenu.AutoCount;
            }
            yield return new WaitForSeconds(0.1f);
        }
        slotMenu.Idle();
        isPlaying = false;
    }

    /// <summary>
    /// Saves the current BGM state first so it can be restored once the jackpot screen closes.
    /// </summary>
    IEnumerator StartJPWin(int score)
    {
        //播放BGM
        string tmp = AudioManager.instance.getNowBGMState;
        AudioManager.instance.BGM_Change(BGM.event_empty, 0.8f, true);
        //jpwin UI
        JPWinUI JpWinUI = JPWinUI.ShowWin(WinType.Jackpot, score);

        AudioManager.instance.EffectSound_Play(40031, 0.8f);
        //滾分數
        while (JpWinUI.IsUpdating)
            yield return new WaitForSeconds(1f);
        //等五秒
        yield return new WaitForSeconds(5f);
        //關閉
        AudioManager.instance.BGM_Change(tmp, BGMType.BGM, 0.8f, true);
        // The UI may already have been hidden by then, so hideUI is only called when it is still
        // showing.
        if (!JpWinUI.IsHide())
            JpWinUI.hideUI();
    }
    

    IEnumerator Process()
    {
        // Clears the score for the new round, because LineWin and the bonus games add to
        // slotMenu.Score as they go.
        MainStage.ResetGameScore();
        ISpinResponse response = null;
        // Auto play uses a shorter reel stop delay, 0.8 instead of 1.
        slotMachine.stopDelay = slotMenu.isAutoPlay ? 0.8f : 1;
        yield return Spin((r) => response = (ISpinResponse)r, false);
        // A null response means the request failed and Spin already stopped the reels, so the
        // round ends without settling wins.
        if (response == null)
            yield break;
        yield return Wins(response, false);
        // A non-zero jackpot from the server replaces the big-win screen with the jackpot screen,
        // after auto play has had a chance to stop for jackpots.
        if (response is SSgjsSpinResult && (response as SSgjsSpinResult).getWinJpValue() > 0)
        {
            yield return slotMenu.CheckAutoPlayJPStop();
            yield return StartJPWin((int)(response as SSgjsSpinResult).getWinJpValue());
        }
        else
        {
            yield return slotMenu.BigWin();
        }

        yield return WaitScore(response, false);
        StopAnim();
        // The bonus prefabs loaded by Bonus_Ball or Bonus_Flag are destroyed at the end of every
        // round.
        m_Bonus_Ball.Destory();
        m_Bonus_Flag.Destory();
        GC.Collect();
    }

    /// <summary>
    /// Passes the reply to onRecv; when offline the reply is a TestResponse, given at once and
    /// without any request being sent.
    /// </summary>
    private void SendSpin(Action<object> onRecv)
    {
        if (isOffline)
        {
            ISpinResponse r = new TestResponse();
            r.setErrorCode(1);
            onRecv.Invoke(r);
            return;
        }
        CSgjsSpinRequest test = new CSgjsSpinRequest();
        SGJSOfflineSpinOption m_sgjsspinoption = null;
        // Offline auto-play options are built from the current auto-play settings and remaining
        // count, but they are attached to the request only when offline auto play is turned on.
        if (slotMenu.autoPlayData != null)
        {
            m_sgjsspinoption = new SGJSOfflineSpinOption(slotMenu.autoPlayData.playcount,
                                                      slotMenu.AutoCount,
                                                      slotMenu.autoPlayData.valueCoinLess,
                                                      slotMenu.autoPlayData.valueCoinOver,
                                                      slotMenu.autoPlayData.valueScoreover,
                                                      slotMenu.autoPlayData.isJPWinStop,
                                                      slotMenu.autoPlayData.isBonousOrFreestop);
        }
        else
        {
            m_sgjsspinoption = null;
        }
        test.setBetCount(slotMenu.SlotBet.Bet);
        test.setHalltype(User.instance.GameType);
        test.setSeatid(User.instance.seatData.CurrentSeatData.getSeatId());
        if (slotMenu.autoPlayData != null && slotMenu.autoPlayData.isOfflineAutoPlay)
        {
            test.setOfflineOption(m_sgjsspinoption);
        }
        // If a game card item is in use, its serial number goes with the spin.
        if (ItemBoxController.Instance.IsUseGameCard)
        {
            test.setItemSn(ItemBoxController.Instance.GetGameCardSn);
        }
        // The reply arrives as the S_SGJS_SPIN_RESULT message; a 20-second timeout returns the
        // player to the lobby.
        MessageHandler.instance.send(MessageTypeID.C_SGJS_SPIN_REQUEST, MessageTypeID.S_SGJS_SPIN_RESULT, test, (r) =>
        {
            onRecv.Invoke(r);
        }, null, false, ModuleIDType.DYNAMIC, string.Empty, TimeoutState.TIMEOUT_RETURN_LOBBY_IN_GAME, 20f);
    }

    /// <summary>
    /// setResponse is only called on success; isFreeGame skips the history record and the all-stop
    /// button handling.
    /// </summary>
    IEnumerator Spin(Action<object> setResponse, bool isFreeGame)
    {

        bool isSpining = true;
        // Pay lines from the last round or from a bet change are hidden before the reels start.
        HideBetLint();
        Character_Animator.SetTrigger("Start");
        yield return new WaitForSeconds(0.5f);
        Action<Stack<int>[]> setScreen = null;
        Action clickAllstop = null;
        // slotMachine.Spin hands back two callbacks: setScreen gives the reels the board to stop
        // on, and clickAllstop stops them at once. The completion action clears isSpining when the
        // reels have stopped.
        slotMachine.Spin(() =>
         {
             isSpining = false;
         }, out setScreen, out clickAllstop);
        slotMenu.onAllstop = clickAllstop;
        ISpinResponse response = null;
        SendSpin((r) => response = (ISpinResponse)r);

        // The reels keep spinning while the request is in flight; this waits for SendSpin's
        // callback.
        yield return new WaitWhile(() => response == null);

        // On a failed error code the reels stop on the board they left and the spin stops here
        // without setting the response, so callers see a null response and stop.
        if (!MessageErrorCodeManager.instance.CheckReturnSucess(response.getErrorCode().ToString(), MessageBoxPos.ToLobby))
        {
            // Stack enumeration goes from top to bottom, so building a new stack from the reversed
            // sequence gives a copy in the same order; setScreen pops what it gets, and this keeps
            // lastScreen itself intact.
            setScreen(lastScreen.Select(s => new Stack<int>(s.Reverse())).ToArray());
            yield return new WaitWhile(() => isSpining);
            yield break;
        }

        // Saved so that a later failed spin can stop the reels on this board.
        lastScreen = response.getScreen();
        setScreen(response.getScreen());
        setResponse(response);
        if (!isFreeGame)
        {
            // Only base-game spins are written to the one-spin history record.
            MagicRecord.SetOneData<SSgjsGameHistoryRecordResult>(response, ref slotMenu.mOneRecordData);
            yield return new WaitForSeconds(0.6f);
            // Checked every frame until the reels stop: in manual play the all-stop button is
            // shown, and when auto all-stop is on the reels are stopped straight away.
            yield return new WaitWhile(() =>
            {
                if (!slotMenu.isAutoPlay && response != null)
                    slotMenu.ShowAllstopBtn();
                if (slotMenu.isAutoAllstop)
                {
                    slotMenu.onAllstop();
                }

                return isSpining;
            });
        }
        else
        {
            yield return new WaitWhile(() =>
            {
                return isSpining;
            });
        }

        // The all-stop button is locked after the reels stop, both in base and free games.
        slotMenu.LockAllstopBtn();
        yield break;
    }

    IEnumerator Wins(ISpinResponse response, bool isFreeGame)
    {
        SSgjsSpinResult result = (response as SSgjsSpinResult);
        // A response that is not an SSgjsSpinResult counts as event type 0, meaning no bonus game,
        // which LineWin also checks.
        m_gamekind = result != null ? (SGBonusEventType)result.getEventType() : (SGBonusEventType)0;

        if (m_gamekind == SGBonusEventType.EVENT_BONUS_GAME_STAMP)
        {
            // The stamp bonus draws its own boards, so the current board is kept to be restored
            // when it ends.
            Temp_Screen = result.getScreen();
            yield return FreeSpins();
            // After any bonus, a short pause comes before the line wins if this spin also paid
            // lines.
            if (result.getPayLineList() != null)
            {
                if (result.getPayLineList().Count > 0)
                    yield return new WaitForSeconds(0.5f);
            }
        }
        else if (m_gamekind == SGBonusEventType.EVENT_BONUS_GAME_BALL)
        {
            // Bonus symbols for the ball game play animation 10; the flag game uses 11, and the
            // stamp game 9 inside FreeSpins.
            yield return PlayBonusAnim(10);
            yield return Bonus_Ball();
            if (result.getPayLineList() != null)
            {
                if (result.getPayLineList().Count > 0)
                    yield return new WaitForSeconds(0.5f);
            }
        }
        else if (m_gamekind == SGBonusEventType.EVENT_BONUS_GAME_FLAG)
        {
            yield return PlayBonusAnim(11);
            yield return Bonus_Flag();
            if (result.getPayLineList() != null)
            {
                if (result.getPayLineList().Count > 0)
                    yield return new WaitForSeconds(0.5f);
            }
        }

        // Wild positions are numbered row by row across five reels, so position % 5 is the reel
        // and position / 5 is the row; for example, 7 marks reel 2, row 1. Other loops here number
        // cells reel by reel instead (i / 3, i % 3).
        if (result != null && result.getWildEffectPosList() != null &&
            result.getWildEffectPosList().Count > 0)
        {
            for (int i = 0; i < result.getWildEffectPosList().Count; i++)
            {
                slotMachine.SymbolAnims[result.getWildEffectPosList()[i] % 5][result.getWildEffectPosList()[i] / 5].isWild = true;
            }
        }

        // Quick skipping of the line display is allowed only in manual play.
        yield return LineWin(response, !slotMenu.isAutoPlay, isFreeGame);
        unbonusCount.text = response.getUnfullCount().ToString();
        if (!isFreeGame)
        {
            // Win size is judged against the total bet, bet times oneBetMoney: with bet 2 and
            // oneBetMoney 10, a score of 1000 or more plays Bigwin, and 100 to 999 plays Win.
            if (slotMenu.Score >= slotMenu.SlotBet.bet * slotMenu.oneBetMoney * 50)
            {
                Character_Animator.SetTrigger("Bigwin");
                yield return new WaitForSeconds(2f);
            }
            else if (slotMenu.Score >= slotMenu.SlotBet.bet * slotMenu.oneBetMoney * 5)
            {
                Character_Animator.SetTrigger("Win");
                yield return new WaitForSeconds(0.5f);
                AudioManager.instance.EffectSound_Play(40005, 0.8f);
                AudioManager.instance.EffectSound_Play(EffectSound.Play_event_shout, false, 0f, 0.8f);
                yield return new WaitForSeconds(1.2f);
            }
        }
        else
        {
            // In free games the spin score is divided by the stamp multiplier before the same 50x
            // and 5x thresholds are tested; with score 600 and multiplier 3, the base score
            // compared is 200.
            if (response.getScore() / m_stamp_multi >= slotMenu.SlotBet.bet * slotMenu.oneBetMoney * 50)
            {
                Character_Animator.SetTrigger("Bigwin");
                yield return new WaitForSeconds(2f);
            }
            else if (response.getScore() / m_stamp_multi >= slotMenu.SlotBet.bet * slotMenu.oneBetMoney * 5)
            {
                Character_Animator.SetTrigger("Win");
                yield return new WaitForSeconds(0.5f);
                AudioManager.instance.EffectSound_Play(40005, 0.8f);
                AudioManager.instance.EffectSound_Play(EffectSound.Play_event_shout, false, 0f, 0.8f);
                yield return new WaitForSeconds(1.2f);
            }
        }
    }
    #region FreeSpins
    /// <summary>
    /// Pauses auto play, lets the player pick a stamp widget, waits for the multiplier and spin
    /// count from the server, runs that many free spins, then multiplies the base score they added
    /// up.
    /// </summary>
    IEnumerator FreeSpins()
    {
        //暫停 auto play
        yield return slotMenu.CheckAutoPlayBonusStop();
        // Selection state is reset here, because SendBonus_Stamp accepts only one pick per bonus.
        isChoseYusi = false;
        isSendBonus_Stamp = false;
        m_stamp_selectindex = 0;
        List<int> bonusList = new List<int>();
        // Scans all 15 cells reel by reel (reel i / 3, row i % 3) and keeps the cells whose symbol
        // plays bonus animation 9.
        for (int i = 0; i < 15; i++)
        {
            bool isAnim = slotMachine.SymbolAnims[i / 3][i % 3].PlayBonusAnim(9);
            if (isAnim)
                bonusList.Add(i);
        }

        AudioManager.instance.BGM_Change(BGM.BGM_Stop, 0.8f, true);
        AudioManager.instance.EffectSound_Play(EffectSound.Play_event_showbonus, false, 0f, 0.8f);

        yield return new WaitForSeconds(1.5f);

        YuxiBtnList.Clear();
        // One pick widget is placed on each bonus cell, named after its cell index; widgets
        // without a Sango_Yuxi component are shown but cannot take part in the reveal.
        for (int i = 0; i < bonusList.Count; i++)
        {
            GameObject Yuxi = Instantiate(YuxiBtn);
            Yuxi.name = bonusList[i].ToString();
            Yuxi.transform.SetParent(slotMachine.SymbolAnims[bonusList[i] / 3][bonusList[i] % 3].gameObject.transform);
            Yuxi.transform.localScale = new Vector3(1, 1, 1);
            Yuxi.transform.localPosition = Vector3.zero;
            var widget = Yuxi.GetComponent<Sango_Yuxi>();
            if (widget != null)
            {
                widget.setIndex(bonusList[i]);
                YuxiBtnList.Add(widget);
            }
            Yuxi.SetActive(true);
        }
        // During auto play the first widget is clicked for the player after one second.
        if (slotMenu.autoPlayData != null)
            StartCoroutine(AutoPlayClick());

        // Released by setChoseYuxiEnd once the pick and its reveal are done.
        yield return new WaitWhile(() => isChoseYusi == false);

        SetBonusIcon(0);
        yield return new WaitForSeconds(2f);
        BonusBoard.gameObject.SetActive(true);
        Bonus.SetActive(false);
        yield return new WaitForSeconds(0.1f);
        yield return StopAnim(bonusList.ToArray(), true);

        //還原BGM
        AudioManager.instance.BGM_Change(BGM.event_main, 0.5f, true);
        yield return new WaitForSeconds(0.5f);
        // Runs m_stamp_FreeCount free spins, and the counter shows the spins left after the
        // current one, so with a count of 5 it shows 4, 3, 2, 1, 0.
        for (int i = m_stamp_FreeCount; i > 0; i--)
        {
            BonusCount_Text.text = (i - 1).ToString();
            yield return _FreeSpins();
        }
        yield return new WaitForSeconds(0.5f);
        Bonus_Result.SetActive(true);
        // Free-spin lines added base scores to slotMenu.Score, so the multiplier is applied once
        // here; a base of 120 with multiplier 3 shows "120*3", "=360" and sets the score to 360.
        ScoreText.text = slotMenu.Score.ToString() + "*" + m_stamp_multi.ToString();
        int totalscore = slotMenu.Score * m_stamp_multi;
        TotalText.text = "=" + totalscore.ToString();
        slotMenu.Score = totalscore;

        AudioManager.instance.EffectSound_Play(EffectSound.Play_event_clearing_word, false, 0f, 0.8f);
        AudioManager.instance.EffectSound_Play(40050, 0.8f);

        yield return new WaitForSeconds(4f);

        // Restores the board that started the bonus and sets symbol ids on the cells; this uses up
        // the Temp_Screen stacks.
        setScreen(Temp_Screen, true);
        Bonus_Result.SetActive(false);
        BonusBoard.gameObject.SetActive(false);
    }


    IEnumerator _FreeSpins()
    {
        ISpinResponse response = null;
        // A failed free spin is skipped, but the loop in FreeSpins still counts it.
        yield return Spin((r) => response = (ISpinResponse)r, true);
        if (response == null)
            yield break;
        yield return Wins(response, true);

        yield return new WaitForSeconds(0.1f);
    }

    IEnumerator AutoPlayClick()
    {
        yield return new WaitForSeconds(1f);
        // Clicks the first widget in YuxiBtnList, so at least one bonus widget is expected.
        YuxiBtnList[0].ClickEvent();
    }

    /// <summary>
    /// 送出羽溪選擇顆球 等待結果
    /// </summary>
    /// <param name="index"></param>
    public void SendBonus_Stamp(int index)
    {
        // Further picks are ignored once one has been sent; FreeSpins clears the flag at the start
        // of each stamp bonus.
        if (isSendBonus_Stamp)
            return;
        m_stamp_selectindex = index;
        isSendBonus_Stamp = true;

        MessageHandler.instance.send(MessageTypeID.C_SGJS_STAMP_SELECT_STAMP, MessageTypeID.S_SGJS_STAMP_SELECT_STAMP_RESULT, index, Server_Bonus_Stamp_Result, null, false, ModuleIDType.DYNAMIC, string.Empty, TimeoutState.TIMEOUT_RETURN_LOBBY, 20f);
    }

    /// <summary>
    /// On a null reply it logs and returns, leaving m_stamp_FreeCount and the multiplier as they
    /// were.
    /// </summary>
    private void Server_Bonus_Stamp_Result(object value)
    {
        SSgjsStampSelectStampResult re = value as SSgjsStampSelectStampResult;
        if (re == null)
        {
            Debuger.LogError("S_SGJS_STAMP_SELECT_STAMP_RESULT Back is null ");
            return;
        }

        BtnStamp_Select_Result(re.getMultipleRateList());
        // The free-spin count comes from the basic data table, not from this reply.
        int count = SGBasicBin.Instance.getFreeSpinCount();

        BonusCount_Text.text = count.ToString();

        m_stamp_FreeCount = count;
    }

    /// <summary>
    /// Each entry of value indexes the stamp symbol table, and after sorting, entry i is revealed
    /// on the widget with the i-th smallest cell index. The widget whose index equals the player's
    /// pick sets m_stamp_multi.
    /// </summary>
    public void BtnStamp_Select_Result(List<int> value)
    {
        // Stays -1 if no widget index matches the picked index.
        m_stamp_multi = -1;
        YuxiBtnList.Sort(ckj);
        for (int i = 0; i < value.Count; i++)
        {
            int rate = SGBasicBin.Instance.getStampSymbolList()[value[i]].getMultipleRate();
            if (YuxiBtnList[i].Index == m_stamp_selectindex)
            {
                YuxiBtnList[i].setRate(rate, true);
                m_stamp_multi = rate;
            }
            else
            {
                YuxiBtnList[i].setRate(rate, false);
            }
        }

        AudioManager.instance.EffectSound_Play(EffectSound.Play_event_freegame_multiple, false, 0f, 0.8f);
    }


    /// <summary>
    /// Destroys all pick widgets and lets FreeSpins go on.
    /// </summary>
    public void setChoseYuxiEnd()
    {
        for (int i = 0; i < YuxiBtnList.Count; i++)
        {
            Destroy(YuxiBtnList[i].gameObject);
        }
        YuxiBtnList.Clear();
        isChoseYusi = true;
    }
    #endregion
    #region Bonus
    /// <summary>
    /// Icon index 0 is used by the stamp bonus, 1 by the ball game and 2 by the flag game. The mask
    /// starts 634 units wide and a DOTween tween shrinks its width to 0 over 1.5 seconds.
    /// </summary>
    void SetBonusIcon(int num)
    {
        Bonus_Icon.sprite = BonusIcons[num];
        Bonus_Mask.rectTransform.sizeDelta = new Vector2(634f, 262f);
        Bonus.SetActive(true);
        Bonus_Mask.rectTransform.DOSizeDelta(new Vector2(0f, 262f), 1.5f);
        AudioManager.instance.EffectSound_Play(EffectSound.Play_event_bonus, false, 0f, 0.8f);
    }

    /// <summary>
    /// Plays the given bonus animation on every cell that has it, holds it for two seconds and
    /// stops those cells again.
    /// </summary>
    IEnumerator PlayBonusAnim(int bonus)
    {
        List<int> bonusList = new List<int>();
        for (int i = 0; i < 15; i++)
        {
            bool isAnim = slotMachine.SymbolAnims[i / 3][i % 3].PlayBonusAnim(bonus);
            if (isAnim)
                bonusList.Add(i);
        }
        AudioManager.instance.BGM_Change(BGM.BGM_Stop, 0.8f, true);
        AudioManager.instance.EffectSound_Play(EffectSound.Play_event_showbonus, false, 0f, 0.8f);
        yield return new WaitForSeconds(2f);
        slotMachine.SymbolAnimStop(bonusList.ToArray(), true);
        yield return new WaitForSeconds(0.1f);
    }

    /// <summary>
    /// The ball game is loaded from its prefab and runs while the menu and character are hidden;
    /// its predicate tells it whether auto play is on.
    /// </summary>
    IEnumerator Bonus_Ball()
    {
        SetBonusIcon(1);
        yield return new WaitForSeconds(1.5f);
        //暫停 auto play
        yield return slotMenu.CheckAutoPlayBonusStop();
        Bonus.SetActive(false);
        SangoBallGamemain Ball = m_Bonus_Ball.Load<SangoBallGamemain>();
        MenuBtn.SetActive(false);
        Character_Animator.gameObject.SetActive(false);
        yield return Ball.BonusPlay(() => { return slotMenu.autoPlayData != null; });

        yield return new WaitForSeconds(0.5f);
        AudioManager.instance.BGM_Change(BGM.event_main, 0.5f, true);
        // The ball game total is truncated to int and added to the round score.
        slotMenu.Score += (int)Ball.m_nowtotalscore;
        Ball.gameObject.SetActive(false);
        MenuBtn.SetActive(true);
        Character_Animator.gameObject.SetActive(true);
        yield return new WaitForSeconds(0.1f);
    }

    IEnumerator Bonus_Flag()
    {
        SetBonusIcon(2);
        yield return new WaitForSeconds(1.5f);
        //暫停 auto play
        yield return slotMenu.CheckAutoPlayBonusStop();
        Bonus.SetActive(false);
        // The flag game also hides the game info panel while it plays, and it receives the total
        // bet, bet times oneBetMoney.
        UIManager.instance.GetUI<MainStageUI>(true).GameInfoLeave(null, 0.5f);
        SangoFlagGamemain Flag = m_Bonus_Flag.Load<SangoFlagGamemain>();
        MenuBtn.SetActive(false);
        Character_Animator.gameObject.SetActive(false);
        yield return Flag.BonusPlay(slotMenu.SlotBet.Bet * slotMenu.SlotBet.oneBetMoney, () => { return slotMenu.autoPlayData != null; });
        //還原BGM
        yield return new WaitForSeconds(0.5f);
        AudioManager.instance.BGM_Change(BGM.event_main, 0.5f, true);
        UIManager.instance.GetUI<MainStageUI>(true).GameInfoEnter(null, 0.5f);
        slotMenu.Score += Flag.m_nowtotalscore;
        Flag.gameObject.SetActive(false);
        Character_Animator.gameObject.SetActive(true);
        MenuBtn.SetActive(true);
        yield return new WaitForSeconds(0.1f);
    }

    /// <summary>
    /// Settles scatter wins first, then shows and scores each normal pay line; in free games every
    /// score is divided by the stamp multiplier so FreeSpins can apply it once at the end.
    /// </summary>
    IEnumerator LineWin(ISpinResponse response, bool canQuick = false, bool isFreeGame = false)
    {

        ILine lineData = response;
        var ScatterList = new List<int>();
        List<GotScorePayLineInfo> LineList = lineData.getLine();

        // With no lines and no bonus event there is nothing to show; after a bonus the lines are
        // handled even when the list is empty.
        if (LineList.Count == 0 &&
            (int)m_gamekind == 0)
        {
            HidAllLine(isFreeGame);
            yield break;
        }

        for (int i = 0; i < LineList.Count; i++)
        {
            int PayLineIndex = LineList[i].getPayLineIndex();
            // A pay-line index of -1 marks a scatter win: every cell with scatter animation 3
            // plays it for two seconds.
            if (PayLineIndex == -1)
            {
                for (int j = 0; j < 15; j++)
                {
                    bool isAnim = slotMachine.SymbolAnims[j / 3][j % 3].PlayBonusAnim(3);
                    if (isAnim)
                        ScatterList.Add(j);
                }
                if (!isFreeGame)
                    slotMenu.Score += (int)LineList[i].getScore();
                else
                    slotMenu.Score += (int)LineList[i].getScore() / m_stamp_multi;
                yield return new WaitForSeconds(2f);
                if (ScatterList.Count > 0)
                    yield return StopAnim(ScatterList.ToArray());
                // The scatter entry is taken out of the list so that the pay-line loop below does
                // not score it again.
                LineList.Remove(LineList[i]);
            }
        }

        bool isJpAdded = false;
        for (int i = 0; i < LineList.Count; i++)
        {
            int PayLineIndex = LineList[i].getPayLineIndex();
            // Indexes with no line object on screen are skipped, so they are not scored here.
            if (PayLineIndex == -1 || PayLineIndex >= m_Lines.Length)
            {
                continue;
            }
            m_Lines[PayLineIndex].gameObject.SetActive(true);
            m_LineTags[PayLineIndex].gameObject.SetActive(true);
            AudioManager.instance.EffectSound_Play(EffectSound.Play_event_win, false, 0f, 0.8f);

            if (!isFreeGame)
            {
                // The jackpot value is added once, with the first winning pay line.
                if (!isJpAdded)
                {
                    slotMenu.Score += (int)(response as SSgjsSpinResult).getWinJpValue();
                    isJpAdded = true;
                }
                slotMenu.Score += (int)LineList[i].getScore();
            }
            else
                slotMenu.Score += (int)LineList[i].getScore() / m_stamp_multi;
        }

        yield return new WaitForSeconds(1f);
        HidAllLine(isFreeGame);
    }

    /// <summary>
    /// LineLoop cycles the winning lines in parallel while this waits: half a second in a free game
    /// with no lines, two seconds with lines, or until slotMenu.WaitScore finishes in the base
    /// game.
    /// </summary>
    IEnumerator WaitScore(ISpinResponse response, bool isFreeGame)
    {
        //跑分畫面
        Coroutine coroutine = StartCoroutine(LineLoop(response, isFreeGame));

        if (isFreeGame)
        {
            if (response.getLine().Count == 0)
            {
                yield return new WaitForSeconds(0.5f);
            }
            else
            {
                yield return new WaitForSeconds(2f);
            }
        }
        else
        {
            yield return slotMenu.WaitScore();
        }
        if (coroutine != null)
            StopCoroutine(coroutine);
        HidAllLine(true, true);

        StopAnim();

    }

    /// <summary>
    /// Cycles through the winning lines until WaitScore stops it, or until it reaches a scatter
    /// line with index -1.
    /// </summary>
    IEnumerator LineLoop(ISpinResponse response, bool isFreeGame)
    {

        if (response.getLine().Count == 0)
            yield break;

        while (true)
        {
            for (int i = 0; i < response.getLine().Count; i++)
            {
                int PayLineIndex = response.getLine()[i].getPayLineIndex();
                int PayoutIndex = response.getLine()[i].getPayoutIndex();
                if (PayLineIndex == -1)
                    yield break;
                // The pay line gives the row used on each reel, and the payout entry gives how
                // many reels from the left pay.
                Slot5ReelPayLineInfo tmp1 = SGBasicBin.Instance.payLineList[PayLineIndex]; //賠付倍率表
                SlotRegularPayoutInfo tmp2 = SGBasicBin.Instance.payoutRateList[PayoutIndex];

                int[] symbolAnims = new int[tmp2.count];
                // Cells are numbered reel by reel, so reel j, row r is j * 3 + r; a three-reel
                // payout on a line with rows 1, 0, 2 lights cells 1, 3 and 8.
                for (int j = 0; j < tmp2.count; j++)
                    symbolAnims[j] = j * 3 + tmp1.Reel[j];

                yield return new WaitForSeconds(0.1f);
                m_Lines[PayLineIndex].gameObject.SetActive(true);
                m_LineTags[PayLineIndex].gameObject.SetActive(true);

                // The paid-score text moves under the farm listed for this line in PaidScoreOrder;
                // free-game scores are shown divided by the multiplier.
                if (response.getLine()[i].getScore() > 0)
                {
                    PaidScore.gameObject.transform.SetParent(Farms[PaidScoreOrder[PayLineIndex]].transform);
                    PaidScore.gameObject.transform.localPosition = new Vector3(0f, -40f, -10f);
                    if (!isFreeGame)
                        PaidScore.text = response.getLine()[i].getScore().ToString();
                    else
                        PaidScore.text = (response.getLine()[i].getScore() / m_stamp_multi).ToString();
                }
                slotMachine.SymbolAnimPlay(symbolAnims, PayLineIndex);

                yield return new WaitForSeconds(2f);
                HidAllLine();
                PaidScore.text = string.Empty;
                yield return StopAnim(symbolAnims);
            }
            HidAllLine();
        }
    }
    #endregion

    /// <summary>
    /// Coroutine form of the stop, used where the caller yields on it.
    /// </summary>
    IEnumerator StopAnim(int[] num, bool isBonus = false)
    {
        slotMachine.SymbolAnimStop(num, isBonus);
        yield return null;
    }

    /// <summary>
    /// Stops the animation on all 15 cells.
    /// </summary>
    void StopAnim()
    {
        for (int i = 0; i < 15; i++)
            slotMachine.SymbolAnimStop(i);
    }

    /// <summary>
    /// Starts the round loop; a call while a round is running is logged and ignored.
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

    /// <summary>
    /// Sets up the seat's starting board; lastScreen gets a copy in the same order, because
    /// setScreen pops the stacks it is given.
    /// </summary>
    public void SetSeatData(int machineNum, int unbonusCount, Stack<int>[] screen)
    {
        slotMenu.SetMachineNum(machineNum);

        this.unbonusCount.text = unbonusCount.ToString();

        lastScreen = screen.Select(s => new Stack<int>(s.Reverse())).ToArray();
        setScreen(screen, false);
    }

    /// <summary>
    /// Reels past the number of reel columns in slotMachine are ignored.
    /// </summary>
    private void setScreen(Stack<int>[] screen, bool isFreeGame)
    {
        for (int i = 0; i < screen.Length; i++)
        {
            if (i >= slotMachine.SymbolAnims.Length)
            {
                break;
            }
            // Empties each reel stack: after each pop the remaining count is the row to fill, so a
            // three-symbol stack fills rows 2, 1 and 0 in that order.
            while (screen[i].Count > 0)
            {
                int value = screen[i].Pop();
                slotMachine.SymbolAnims[i][screen[i].Count].m_Image.sprite = slotMachine.symbols[value];
                // The base frame is shown only for symbol ids 0 to 3.
                slotMachine.SymbolAnims[i][screen[i].Count].m_Rectbase.gameObject.SetActive(value <= 3);
                if (isFreeGame)
                    slotMachine.SymbolAnims[i][screen[i].Count].setSymbolId(value);
            }
        }
    }


    /// <summary>
    /// Shows every pay line with its tag and a label of ten times the bet; a bet of 5 labels each
    /// line "50".
    /// </summary>
    public void BetChange()
    {

        for (int i = 0; i < m_Lines.Length; i++)
        {
            m_Lines[i].gameObject.SetActive(true);
            m_LineTags[i].gameObject.SetActive(true);
            m_LineTexts[i].text = (slotMenu.SlotBet.Bet * 10).ToString();
        }

    }

    public void HideBetLint()
    {
        for (int i = 0; i < m_Lines.Length; i++)
        {
            m_Lines[i].gameObject.SetActive(false);
            m_LineTags[i].gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Clears auto-play data and the jackpot amounts, and picks each jackpot rate at random between
    /// 0.33 and 1.
    /// </summary>
    void OnEnable()
    {
        slotMenu.autoPlayData = null;

        PaidScore.text = string.Empty;
        m_jp1 = 0;
        m_jp2 = 0;
        m_addRate1 = UnityEngine.Random.Range(0.33f, 1f);
        m_addRate2 = UnityEngine.Random.Range(0.33f, 1f);

        for (int i = 0; i < m_Lines.Length; i++)
        {
            m_Lines[i].gameObject.SetActive(false);
            // Each line gets its own material from the line shader: the middle band uses the line
            // colour, and the top and bottom bands take 0.4 off each colour channel.
            var temp = new Material(m_sangomodel.LineShader);
            var mid = LINE_COLOR[i];
            var color = new Color(mid.r - 0.4f, mid.g - 0.4f, mid.b - 0.4f);
            temp.SetColor("_ColorTop", color);
            temp.SetColor("_ColorMid", mid);
            temp.SetColor("_ColorBot", color);
            temp.SetFloat("_Middle", 0.5f);
            // 3000 is Unity's transparent render queue.
            temp.renderQueue = 3000;
            m_Lines[i].gameObject.GetComponent<UIMeshLine>().material = temp;
            m_LineTags[i].gameObject.SetActive(false);
            m_LineTags[i].gameObject.GetComponent<Image>().color = LINE_COLOR[i];
        }
        AudioManager.instance.BGM_Change(BGM.event_main, 0.5f, true);
    }

    /// <summary>
    /// Hides every pay line and its tag; the two parameters are not read.
    /// </summary>
    void HidAllLine(bool isSetHightLight = true, bool ishideWild = false)
    {
        for (int i = 0; i < m_Lines.Length; i++)
        {
            m_Lines[i].gameObject.SetActive(false);
            m_LineTags[i].gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Drops the menu 200 units and the board 100 units with the board faded out, slides the menu
    /// up over 0.3 seconds, then fades and slides the board in over 0.4 seconds.
    /// </summary>
    public void EnterGame()
    {
        Board.alpha = 0;
        Board.gameObject.transform.localPosition = new Vector3(0, -100, 0);
        slotMenu.gameObject.transform.localPosition = new Vector3(0, -200, -10);
        slotMenu.gameObject.transform.DOLocalMoveY(0, 0.3f).OnComplete(() =>
        {
            Board.DOFade(1, 0.4f);
            Board.gameObject.transform.DOLocalMoveY(0, 0.4f).SetEase(Ease.Linear);
        }).SetEase(Ease.Linear);
    }

    /// <summary>
    /// The reply SendSpin gives when offline: error code always 1, five empty reels, no pay lines
    /// and zero scores; setErrorCode does nothing.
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


        /// <summary>
        /// History and unopened data are taken from a freshly created SWARSHIPHistoryDataResponse.
        /// </summary>
        IList ISpinResponseHistory.getHistory()
        {
            return new SWARSHIPHistoryDataResponse().getHistory();
        }

        List<int> ISpinResponseHistory.getUnopen()
        {
            return new SWARSHIPHistoryDataResponse().getUnopen();
        }

        Stack<int>[] IScreen.getScreen()
        {
            return new Stack<int>[] {
                new Stack<int>((new int[0])),
                new Stack<int>((new int[0])),
                new Stack<int>((new int[0])),
                new Stack<int>((new int[0])),
                new Stack<int>((new int[0]))
            };
        }

        void ISpinResponse.setErrorCode(int code)
        {

        }
        int ISpinResponse.getUnfullCount()
        {
            return 0;
        }

        int ISpinResponse.getScore()
        {
            return 0;
        }


        List<GotScorePayLineInfo> ILine.getLine()
        {
            return new List<GotScorePayLineInfo>();
        }

        public int getScore()
        {
            return 0;
        }

        public List<int> WildScreen()
        {
            return new List<int>();
        }
    }


    /// <summary>
    /// Everything the round coroutines read from a spin reply: board, lines, history, error code,
    /// unfilled count and score.
    /// </summary>
    public interface ISpinResponse : IScreen, ISpinResponseHistory, ILine
    {
        void setErrorCode(int code);

        int getErrorCode();

        int getUnfullCount();

        int getScore();
    }

    public interface IScreen
    {
        /// <summary>
        /// One stack per reel, with the top of each stack on row 2 once setScreen draws it.
        /// </summary>
        Stack<int>[] getScreen();
    }

    public interface ILine
    {
        /// <summary>
        /// Scatter wins appear in this list with pay-line index -1.
        /// </summary>
        List<GotScorePayLineInfo> getLine();

        int getScore();

        List<int> WildScreen();
    }
}
