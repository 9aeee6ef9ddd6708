/*
 * Runs the client side of a baccarat table. It binds the game hotkeys and registers one handler
 * per server broadcast, and each handler turns its message into changes on the BacrMainConsole
 * view and the shared Bacr_DataBase instance (card lists, points, result history, red-card flag).
 * Init has to come first: until it sets isInit, a player-bet message is held in initCallback and
 * replayed at the end of Init. Most stage handlers compare the step's server start time with the
 * synchronized server clock and play their animation only when the message is fresh; otherwise
 * they show a waiting text. leave calls RemoveMessage and resets the view and shared data when the
 * player exits.
 */
using UnityEngine;
using System.Collections.Generic;
using DG.Tweening;

public class BacrUI : UIBase, MainStageUI.MainStageInterface,IGameController
{
    /// <summary>
    /// The scene's console component, fetched in ShowUI. ShowUI must therefore run before Init or
    /// any step handler, since each of them dereferences it.
    /// </summary>
    BacrMainConsole GameUI;

    /// <summary>
    /// Gap between the round's begin time and the server clock, taken at Init; it is only written
    /// to the log.
    /// </summary>
    int NextStepTime;

    /// <summary>
    /// Stays false from RegisterMessage until Init finishes. PlayerBetStep reads it to decide
    /// whether to run now or defer.
    /// </summary>
    bool isInit=false;
    /// <summary>
    /// Holds at most one deferred PlayerBetStep action. A second bet message arriving before Init
    /// replaces the first.
    /// </summary>
    VoidDelegate initCallback=null;
    /// <summary>
    /// Argument passed to initCallback when Init replays it; it is cleared together with the
    /// callback.
    /// </summary>
    GameObject Temp_obj = null;

    public BacrUI():base(Layer.Last)
    {

    }
    /// <summary>
    /// Synchronized server time that the step handlers use to judge how late a message arrived.
    /// </summary>
    System.DateTime nowTime
    {
        get
        {
            return User.instance.Game2ServerTime;
        }
    }
    #region Function
    public void ShowUI()
    {
        base.showUI();
        //關閉系統快捷鍵
        HotKeyManager.CloseSystemHotKey = true;

        
        // The hotkey lambdas read GameUI only when a key is pressed, so they can be bound before
        // GameUI is assigned at the end of this method. System hotkeys stay closed until Init
        // reopens them, and it does so on both of its paths.
        HotKeyManager.GameHotKey[HotKeyManager.HotKey.Space] = () => { GameUI.BtnHandle(GameUI.ButtonArray[2].gameObject); };
        HotKeyManager.GameHotKey[HotKeyManager.HotKey.KeyA] = () => { GameUI.RoadMap.PlayerAsk(); };
        HotKeyManager.GameHotKey[HotKeyManager.HotKey.KeyD] = () => { GameUI.RoadMap.BankerAsk(); };
        // KeyI toggles: if the intro book is the current hotkey user, it turns back a page;
        // otherwise it opens the intro.
        HotKeyManager.GameHotKey[HotKeyManager.HotKey.KeyI] = () => {
            if (HotKeyManager.NowUse == HotKeyManager.UseKey.KeyI)
                GameUI.GameIntro.GetComponent<BookWindows>().EscPage();
            else
                GameUI.BtnHandle(GameUI.BtnIntro);
        };
        HotKeyManager.GameHotKey[HotKeyManager.HotKey.KeyQ] = () => { GameUI.BtnHandle(GameUI.ButtonArray[1].gameObject); };
        HotKeyManager.GameHotKey[HotKeyManager.HotKey.KeyR] = () => { GameUI.BtnHandle(GameUI.ButtonArray[0].gameObject); };
        HotKeyManager.GameHotKey[HotKeyManager.HotKey.KeyS] = () => { GameUI.RoadMap.ShowBroad(); };

        // Keys 1 to 5 select chips 0 to 4, so Chips must hold at least five entries.
        HotKeyManager.GameHotKey[HotKeyManager.HotKey.Key1] = () => { GameUI.ChipChose(GameUI.Chips[0]); };
        HotKeyManager.GameHotKey[HotKeyManager.HotKey.Key2] = () => { GameUI.ChipChose(GameUI.Chips[1]); };
        HotKeyManager.GameHotKey[HotKeyManager.HotKey.Key3] = () => { GameUI.ChipChose(GameUI.Chips[2]); };
        HotKeyManager.GameHotKey[HotKeyManager.HotKey.Key4] = () => { GameUI.ChipChose(GameUI.Chips[3]); };
        HotKeyManager.GameHotKey[HotKeyManager.HotKey.Key5] = () => { GameUI.ChipChose(GameUI.Chips[4]); };

        GameUI = UIGameObject.GetComponent<BacrMainConsole>();
        // Cancelling first keeps a reopened UI from stacking a second CountDown repeat. CountDown
        // then fires every 0.5 s, starting immediately.
        GameUI.CancelInvoke("CountDown");
        GameUI.InvokeRepeating("CountDown", 0, 0.5f);

        // The on-screen log text is visible only when the debug-log setting is on.
        GameUI.Log.gameObject.SetActive(UtilityConfig.GetGameSetting().Debuglog);
        GameUI.mBacr_Table.Init();

    }
    /// <summary>
    /// 設置初始內容
    /// </summary>
    /// <param name="obj"></param>
    public void Init(object obj)
    {
         
        // Expects an SBacrInitData; any other payload becomes null here and fails on first use.
        SBacrInitData msg = obj as SBacrInitData;

        // The road-map history is replaced before the empty-round check, so it is set on both
        // paths.
        InstanceMaker<Bacr_DataBase>.Instance.BacrGameResult = msg.gameRecordList;
        GameUI.TableSettingInfor = msg.tableSetting;
        //開始時如果沒有資訊
        if (msg.roundNumber==string.Empty)
        {
            // With no round in progress, only the deck end is blackened, hotkeys are reopened and
            // isInit is set. A queued initCallback is not run on this path and stays queued.
            GameUI.PokerShow.SetPokerEnd(Bacr_PokerShow.PokerNextTexture.Black);
            BacrLog("局號空.. 目前無遊戲進行");
            //開啟系統快捷鍵
            HotKeyManager.CloseSystemHotKey = false;
            isInit=true;
            return;
        }


        // A round exists, so the waiting-for-server display and the mask are cleared before the
        // table is rebuilt.
        GameUI.WaitServerTime.gameObject.SetActive(false);
        GameUI.PokerShow.SetMask(false);
        GameUI.isWaitingServer = false;
      

        Bacr_DataBase.NeedRestTexture = true;
     
        GameUI.RoadMap.SetBroad();


        //如果資訊不為空則
        if (msg.cardIndexList != null)
        {
            GameUI.PokerShow.LoadBacrDataTexture(msg.cardIndexList.ToArray());
        }
        // Zero the recorded bet of each of the five table areas, enum values 0 to 4.
        for (int i = 0; i < 5; i++)
        {
            Bacr_Table.TableArea TableAres = (Bacr_Table.TableArea)((byte)i);
            GameUI.mBacr_Table.Record_Bet [TableAres] = 0;
        }
        // Reposition and clear the table before any chips are redrawn below.
        GameUI.mBacr_Table.RandomChipPostion();
        GameUI.mBacr_Table.ResetTablePostion();
        GameUI.mBacr_Table.CleanTable();

        if (msg.currentStep != ((int)Bacr_DataBase.GamblingStep.WAIT_SERVER))
        {
            //如果不是等待伺服器  重帖過去局桌面籌碼
            GameUI.mBacr_Table.RefleshTableChip(InstanceMaker<Bacr_DataBase>.Instance.TableDataConvert(msg.betInfoList));
            // The player's own bets are drawn separately from the table totals.
            GameUI.mBacr_Table.GetSelfChip(InstanceMaker<Bacr_DataBase>.Instance.TableDataConvert(msg.selfBetInfoList));
        }

        BacrLog("初始資料設定..");
        BacrLog("當前局號:" + msg.roundNumber);

        BacrLog("初始下注區域數量.....");
        // Logs every area's bet entry, casting betType to TableArea to get its name.
        for (int i = 0; i < msg.betInfoList.Count; i++)
        {
            BacrLog(((Bacr_Table.TableArea)msg.betInfoList[i].betType).ToString() + "區域 下注:" + msg.betInfoList[i].betValue + "次");
        }

       // 伺服器目前時間-遊戲開始時間

        NextStepTime = (User.instance.Game2ServerTime - TimerManager.instance.transDateTime(msg.beginTime, LoginConfig.serverTimeZone, 10000)).Seconds;
        
        // Past the betting step the cards are already out. The hands are restored from the message
        // and the points rebuilt as plain sums of card values, with no modulo: player values 7 and
        // 8 give nowPoint_P 15.
        if (msg.currentStep > (int)Bacr_DataBase.GamblingStep.PLAYER_BET)
        {

            InstanceMaker<Bacr_DataBase>.Instance.bankerCards = msg.bankerCards;
            InstanceMaker<Bacr_DataBase>.Instance.playerCards = msg.playerCards;

            InstanceMaker<Bacr_DataBase>.Instance.nowPoint_P = 0;
            InstanceMaker<Bacr_DataBase>.Instance.nowPoint_B = 0;

            for (int i = 0; i < InstanceMaker<Bacr_DataBase>.Instance.playerCards.Count; i++)
            {
                InstanceMaker<Bacr_DataBase>.Instance.nowPoint_P += Bacr_AMFConfig.instance.GetCardInfor(InstanceMaker<Bacr_DataBase>.Instance.playerCards[i].index).value;
            }
            for (int i = 0; i < InstanceMaker<Bacr_DataBase>.Instance.bankerCards.Count; i++)
            {
                InstanceMaker<Bacr_DataBase>.Instance.nowPoint_B += Bacr_AMFConfig.instance.GetCardInfor(InstanceMaker<Bacr_DataBase>.Instance.bankerCards[i].index).value;
            }
        }
        
        
        BacrLog("離下一動還有:" + NextStepTime + "秒");
      
        // Whatever step the round is in, the table starts in playing-wait mode with the betting
        // buttons off.
        GameUI.SetWaitingText(true, BacrMainConsole.WaitTextKind.Playing);
        GameUI.SetButtonState(false);
        //設置紅牌提醒
        GameUI.SetRedCardIcon(msg.lastHand);
        GameUI.PokerShow.HidePoker();
        GameUI.PokerShow.RedPoker.gameObject.SetActive(false);
		GameUI.Log.text=msg.roundNumber;
        // The red-card flag is copied from the message, and the deck-end texture follows it: red
        // if the red card is in the shoe, normal otherwise.
        InstanceMaker<Bacr_DataBase>.Instance.RedInShose = msg.redCardInShoe;
        if(msg.redCardInShoe)
        {
            GameUI.PokerShow.SetPokerEnd(Bacr_PokerShow.PokerNextTexture.Red);
        }
        else
        {
            GameUI.PokerShow.SetPokerEnd(Bacr_PokerShow.PokerNextTexture.Normal);
        }
        // AcrtivityData may be null, which hides the bonus panel.
        UpdateAcivity(msg.AcrtivityData);
        AudioManager.instance.BGM_Change(BGM.Play_event_Play_event_background,0.7f,true);
        // Reopen the system hotkeys and mark the UI ready, then replay a bet step that arrived
        // early. Clearing it afterwards makes it run only once.
        HotKeyManager.CloseSystemHotKey = false;
        isInit=true;
        if(initCallback!=null)
        {
            initCallback.Invoke(Temp_obj);
            initCallback=null;
            Temp_obj=null;
        }
    }
    /// <summary>
    /// Shuffle step. The wash animation plays only when the message is under one second old (by the
    /// Seconds component); the history reset below runs either way.
    /// </summary>
    private void WashPokerStep(object obj)
    {
        SBacrShuffleStart msg = obj as SBacrShuffleStart;
        BacrLog("經過時間:" + GetLeftTime(msg.stepBeginTime));
        if ((nowTime - TimerManager.instance.transDateTime(msg.stepBeginTime, LoginConfig.serverTimeZone, 10000)).Seconds < 1)
        {
            GameUI.NowStep = Bacr_DataBase.GamblingStep.SHUFFLE_CARD;
            GameUI.PokerShow.SetPokerEnd(Bacr_PokerShow.PokerNextTexture.Black);
            // The deck end stays black during the wash and is set back to normal by the completion
            // callback.
            GameUI.PokerShow.WashCard(()=> { GameUI.PokerShow.SetPokerEnd(Bacr_PokerShow.PokerNextTexture.Normal);});
        }
        //開始洗牌時 清除牌路
        InstanceMaker<Bacr_DataBase>.Instance.BacrGameResult.Clear();
        GameUI.RoadMap.SetBroad();
        BacrLog("洗牌中....");
    }
    /// <summary>
    /// Deal step. It loads the card textures, filters the dealt list into the four opening cards,
    /// rebuilds both hands and their points, and then plays the deal if the message is fresh.
    /// </summary>
    private void DealCardStep(object obj)
    {
        BacrLog("------------[發牌階段 開始]---------------");

        SBacrDealtStart msg = obj as SBacrDealtStart;
       
        BacrLog("發牌中....");
        GameUI.PokerShow.LoadBacrDataTexture(msg.cardIndexList.ToArray());

        //把紅牌清掉  找出紅牌的index
        List<BacrCard> RemoveList = new List<BacrCard>();
        int redNum=-1;
        for (int i = 0; i < msg.dealtCardList.Count; i++)
        {
            BacrCardInfor cardInfor = Bacr_AMFConfig.instance.GetCardInfor(msg.dealtCardList[i].index);
            // redNum is set to the dealt position just before the red card, and DealCard receives
            // it. A red card first in the list instead flags RedInShose and leaves redNum at -1.
            // With several red cards, the last one wins.
            if (cardInfor.iconType == (byte)Bacr_DataBase.PokerSuit.Red_Card)
            {
                redNum = i;
                if(i>0)
                    redNum--;
                else
                {
                    InstanceMaker<Bacr_DataBase>.Instance.RedInShose = true;
                    redNum=-1;
                }
            }
            else if(cardInfor.index==1)
            {

            }
            else
            {
                // Only cards that are neither red nor index 1 reach this point; index-1 cards are
                // dropped with no other effect.
                RemoveList.Add(msg.dealtCardList[i]);
            }
        }
       


        // The hands are cleared because dealing starts a fresh hand, and HitCardStep later appends
        // to them. At least four kept cards are needed, or the indexing below throws
        // ArgumentOutOfRangeException.
        InstanceMaker<Bacr_DataBase>.Instance.playerCards.Clear();
        InstanceMaker<Bacr_DataBase>.Instance.bankerCards.Clear();

            // Kept cards alternate player, banker, player, banker.
            InstanceMaker<Bacr_DataBase>.Instance.playerCards.Add(RemoveList[0]);
            InstanceMaker<Bacr_DataBase>.Instance.bankerCards.Add(RemoveList[1]);
            InstanceMaker<Bacr_DataBase>.Instance.playerCards.Add(RemoveList[2]);
            InstanceMaker<Bacr_DataBase>.Instance.bankerCards.Add(RemoveList[3]);
    

        // Reset the points and sum the card values of each hand.
        InstanceMaker<Bacr_DataBase>.Instance.nowPoint_P = 0;
        InstanceMaker<Bacr_DataBase>.Instance.nowPoint_B = 0;

        for (int i = 0; i < InstanceMaker<Bacr_DataBase>.Instance.playerCards.Count; i++)
        {
            InstanceMaker<Bacr_DataBase>.Instance.nowPoint_P += Bacr_AMFConfig.instance.GetCardInfor(InstanceMaker<Bacr_DataBase>.Instance.playerCards[i].index).value;
        }
        for (int i = 0; i < InstanceMaker<Bacr_DataBase>.Instance.bankerCards.Count; i++)
        {
            InstanceMaker<Bacr_DataBase>.Instance.nowPoint_B += Bacr_AMFConfig.instance.GetCardInfor(InstanceMaker<Bacr_DataBase>.Instance.bankerCards[i].index).value;
        }

        GameUI.PokerShow.SetAllPokerTexture(true);
        // Seconds elapsed since the step began. The deal animation runs when the message is at
        // most 1 s late.
        int leftTime = (nowTime - TimerManager.instance.transDateTime(msg.stepBeginTime, LoginConfig.serverTimeZone, 10000)).Seconds;
        if (leftTime <= 1 && leftTime > -1000)
        {
            GameUI.NowStep = Bacr_DataBase.GamblingStep.DEALT;
            // ShowRedCard receives RedInShose as it is now, before the flag is overwritten from
            // the message at the end of this method. The deal animation starts in its completion
            // callback.
            GameUI.PokerShow.ShowRedCard(InstanceMaker<Bacr_DataBase>.Instance.RedInShose, () => { GameUI.PokerShow.DealCard(redNum); });
        }
        else
        {
            // Too late to animate, so only the waiting text and a normal deck end are shown.
            GameUI.SetWaitingText(true, BacrMainConsole.WaitTextKind.Playing);
            GameUI.PokerShow.SetPokerEnd(Bacr_PokerShow.PokerNextTexture.Normal);
            BacrLog("已經開始發牌..  跳過演出");
        }
        InstanceMaker<Bacr_DataBase>.Instance.RedInShose = msg.redCardInShoe;
    }

    /// <summary>
    /// Open-card step. It sets how each side reveals its cards, then opens from the player side,
    /// opens the banker side after a delay, or only shows the waiting text, depending on how late
    /// the message is.
    /// </summary>
    private void OpenCardStep(object obj)
    {
        SBacrOpenCardStart msg = obj as SBacrOpenCardStart;
        GameUI.PokerShow.SetOpenKind(msg.playerOpenAct, msg.bankerOpenAct);

        BacrLog("-----------[開牌階段]---------------");
        BacrLog("經過時間:" + GetLeftTime(msg.stepBeginTime));
        BacrLog("閒家開牌方式:" + msg.playerOpenAct + "莊家開牌方式" + msg.bankerOpenAct);
        BacrLog("開牌中....");

        // GetLeftTime is negative once the step has begun. Up to 2 s late, opening starts from the
        // player side. At 3 or 4 s late, the banker side opens after (3600 - leftTime)/1000 s, so
        // -3 gives 3.603 s. Later than that, only the waiting text is shown.
        int leftTime = GetLeftTime(msg.stepBeginTime);
        if (leftTime >= -2)
        {
            GameUI.PokerShow.SetAllPokerTexture(Bacr_DataBase.NeedRestTexture);
            GameUI.PokerShow.OpenCard(Bacr_PokerShow.WhosTrun.Player);
            GameUI.NowStep = Bacr_DataBase.GamblingStep.OPEN_CARD;
        }
        else if(leftTime<-2 && leftTime>=-4)
        {
            GameUI.PokerShow.SetAllPokerTexture(Bacr_DataBase.NeedRestTexture);
            new InvokeCoroutine(GameUI, (3600-leftTime) / 1000f, () => {
                GameUI.PokerShow.OpenCard(Bacr_PokerShow.WhosTrun.Banker);
            });
            GameUI.NowStep = Bacr_DataBase.GamblingStep.OPEN_CARD;
        }
        else
        {
            GameUI.SetWaitingText(true, BacrMainConsole.WaitTextKind.Playing);
        }
    }
    /// <summary>
    /// Discard step. The discard animation runs only when the message is at most 1 s late; the log
    /// line is written either way.
    /// </summary>
    private void DisCardStep(object obj)
    {
        SBacrDiscardStart msg = obj as SBacrDiscardStart;
        int leftTime = (nowTime - TimerManager.instance.transDateTime(msg.stepBeginTime, LoginConfig.serverTimeZone, 10000)).Seconds;
        if (leftTime <= 1)
        {
            GameUI.PokerShow.WashPoker.gameObject.SetActive(false);
            GameUI.PokerShow.RedPoker.gameObject.SetActive(false);
            GameUI.PokerShow.DisCard(msg.selectCard, msg.discardCount);
            GameUI.NowStep = Bacr_DataBase.GamblingStep.DISCARD;
        }
        BacrLog("銷牌中....");
    }
    private void PlayerBetStep(object obj)
    {
		// The work is wrapped so it can run now or wait for Init. The delegate ignores its own
		// argument and reads the captured obj.
		VoidDelegate func = o=>{
			GameUI.NowStep = Bacr_DataBase.GamblingStep.PLAYER_BET;
			SBacrPlayerBetStart msg = obj as SBacrPlayerBetStart;
			var serverDt = TimerManager.instance.transDateTime(msg.betStepEndTime, LoginConfig.serverTimeZone, 10000);
			// Remaining betting time is the step end minus server now; StartBet receives its
			// Seconds component.
			var sec = serverDt-User.instance.Game2ServerTime;
			GameUI.StartBet(sec.Seconds);
			GameUI.Log.text = msg.roundNumber;
			BacrLog("------------[押注階段 開始]---------------");
			BacrLog("剩餘秒數:" + sec.Seconds + "秒");
			BacrLog("開始押注");
			// When the red card is in the shoe, the deck-end texture is left as it is.
			if (!InstanceMaker<Bacr_DataBase>.Instance.RedInShose)
			{
				GameUI.PokerShow.SetPokerEnd(Bacr_PokerShow.PokerNextTexture.Normal);
			}
			GameUI.mBacr_Table.ResetTablePostion();
		};
		// Before Init, store the action instead of running it; Init replays it once.
		if(isInit)
            func(obj as GameObject);
        else
        {
            Temp_obj=obj as GameObject;
            initCallback=func;
        }
    }
    /// <summary>
    /// Each broadcast carries the table's bet list, which is converted and redrawn as chips. No
    /// other state changes besides logging.
    /// </summary>
    private void PlayerBetInforStep(object obj)
    {
        //來自伺服器的押注資訊
        SBacrBroadcastPlayerBetInfo msg = obj as SBacrBroadcastPlayerBetInfo;
        // Redraw the table chips from the broadcast totals.
        GameUI.mBacr_Table.RefleshTableChip(InstanceMaker<Bacr_DataBase>.Instance.TableDataConvert(msg.betInfoList));

        BacrLog("收到一筆押注資料....");
        for (int i = 0; i < msg.betInfoList.Count; i++)
        {
            BacrLog(((Bacr_Table.TableArea)msg.betInfoList[i].betType).ToString() + "區域 下注:" + msg.betInfoList[i].betValue + "次");
        }

    }
    /// <summary>
    /// Hit step. Hit cards are appended to the hands built by DealCardStep or Init, and their
    /// values are added to the running points. Red cards are left out of both.
    /// </summary>
    private void HitCardStep(object obj)
    {
        SBacrHitsStart msg = obj as SBacrHitsStart;

        //是否有抽到紅牌
        bool haveRedB = false;
        bool haveRedP = false;
       
        //用來更新位置的陣列  拿掉所有紅牌後新的序列
        List<int> UpdataPokerIndex = new List<int>();
        // Apply the open style for both sides before the hit animation uses it.
        GameUI.PokerShow.SetOpenKind(msg.playerOpenAct, msg.bankerOpenAct);
        
        //閒家博的牌
        for (int i = 0; i < msg.playerCards.Count; i++)
        {
            BacrLog("閒家牌列表 :" + msg.playerCards[i].index);
            //是否紅牌
            if (Bacr_AMFConfig.instance.GetCardInfor(msg.playerCards[i].index).iconType != 
                (byte)Bacr_DataBase.PokerSuit.Red_Card)
            {
                InstanceMaker<Bacr_DataBase>.Instance.playerCards.Add(msg.playerCards[i]);
                InstanceMaker<Bacr_DataBase>.Instance.nowPoint_P 
                    += Bacr_AMFConfig.instance.GetCardInfor(msg.playerCards[i].index).value;
                UpdataPokerIndex.Add(msg.playerCards[i].index);
            }
            else
            {
                // A red card among the player's cards sets haveRedB.
                haveRedB = true;
            }
        }
        //莊家博的牌
        for (int i = 0; i < msg.bankerCards.Count; i++)
        {
            BacrLog("莊家牌列表 :" + msg.bankerCards[i].index);
            //是否紅牌
            if (Bacr_AMFConfig.instance.GetCardInfor(msg.bankerCards[i].index).iconType != (byte)Bacr_DataBase.PokerSuit.Red_Card)
            {
                InstanceMaker<Bacr_DataBase>.Instance.bankerCards.Add(msg.bankerCards[i]);
                InstanceMaker<Bacr_DataBase>.Instance.nowPoint_B 
                    += Bacr_AMFConfig.instance.GetCardInfor(msg.bankerCards[i].index).value;
                UpdataPokerIndex.Add(msg.bankerCards[i].index);
            }
            else
            {
                // A red card among the banker's cards sets haveRedP. Both flags go to HitPoker in
                // that order.
                haveRedP = true;
            }
        }


        // Kind defaults to Player, and it stays Player when both lists are empty.
        Bacr_PokerShow.HitPokerKind Kind = Bacr_PokerShow.HitPokerKind.Player;
        if(msg.playerCards.Count!=0 && msg.bankerCards.Count!=0)
        {
            Kind = Bacr_PokerShow.HitPokerKind.P_and_B;
            BacrLog("莊家與閒家都有牌  兩方博牌");
        }
        if (msg.playerCards.Count != 0 && msg.bankerCards.Count == 0)
        {
            Kind = Bacr_PokerShow.HitPokerKind.Player;
            BacrLog("閒家博牌");
        }
        if (msg.playerCards.Count == 0 && msg.bankerCards.Count != 0)
        {
            Kind = Bacr_PokerShow.HitPokerKind.Banker;
            BacrLog("莊家博牌");
        }


        BacrLog("經過時間:" + GetLeftTime(msg.stepBeginTime));

        // The animation plays while the step is under 2 s old (leftTime > -2). Later than that,
        // the hands and points are still updated, but only the waiting text shows.
        int leftTime = GetLeftTime(msg.stepBeginTime);
        if(leftTime>-2)
        {
            GameUI.SetWaitingText(false, BacrMainConsole.WaitTextKind.Waiting);
            GameUI.PokerShow.SetAllPokerTexture(Bacr_DataBase.NeedRestTexture);
            GameUI.PokerShow.HitPoker(Kind, haveRedB, haveRedP);
            GameUI.NowStep = Bacr_DataBase.GamblingStep.HITS;
        }
        else
        {
            GameUI.SetWaitingText(true,BacrMainConsole.WaitTextKind.Playing);
            BacrLog("已經開始博牌.. 不進行演出");
        }



        // The red-card flag is refreshed after the animation has been started with the earlier
        // state.
        InstanceMaker<Bacr_DataBase>.Instance.RedInShose = msg.redCardInShoe;
        BacrLog("博牌中....");
    }
    /// <summary>
    /// Settlement step. The result is recorded in the history first; the result display runs only
    /// if the message is fresh.
    /// </summary>
    private void CalculateSocreStep(object obj)
    {
        SBacrCalculateScoreStart msg = obj as SBacrCalculateScoreStart;
        BacrLog("---------[結算階段]---------------");
        BacrLog("贏家:" + msg.gameResult.Winner);
        BacrLog("莊對:" + msg.gameResult.BankerPair + "  閒對:" + msg.gameResult.PlayerPair );
      

        

        

        GameUI.NowStep = Bacr_DataBase.GamblingStep.CALCULATE_SCORE;

        // History and road map are updated before the time check, so the road stays current even
        // when the result display is skipped.
        InstanceMaker<Bacr_DataBase>.Instance.BacrGameResult.Add(msg.gameResult);
       

        GameUI.RoadMap.SetBroad();

        // More than 1 s after the step began, the chips are cleared and the result display is
        // skipped.
        if (GetAfterTime(msg.stepBeginTime) > 1)
        {
            GameUI.mBacr_Table.CleanTable();
            BacrLog("時間: "+GetAfterTime(msg.stepBeginTime)+"不足演出  跳過");
            return;
        }


       
        
        GameUI.PokerShow.SetAllPokerTexture(Bacr_DataBase.NeedRestTexture);
        GameUI.PokerShow.mVeiwCard.mAnim.gameObject.SetActive(false);
        // Hand the result to the console for the settlement display.
        GameUI.Calculation_Results(msg.gameResult);

        BacrLog("結算階段....");


    }
    /// <summary>
    /// Switches to WAIT_SERVER and starts the console's countdown to the server's start time.
    /// </summary>
    public void WaitServerOpen(object o)
    {
        GameUI.NowStep = Bacr_DataBase.GamblingStep.WAIT_SERVER;
        GameUI.SetWaitingText(true, BacrMainConsole.WaitTextKind.WaitServer);
        SBacrWaitToStart msg = o as SBacrWaitToStart;
        GameUI.OpenWaitServer(TimerManager.instance.transDateTime(msg.startTime, LoginConfig.serverTimeZone, 10000));
        BacrLog("等待伺服器倒數...." + GetLeftTime(msg.stepBeginTime) + "秒");

    }
    /// <summary>
    /// Idle table: show the wait-server text and cover the cards with the mask.
    /// </summary>
    public void ServerIdle(object o)
    {
        BacrLog("等待遊戲開啟....");
        GameUI.NowStep = Bacr_DataBase.GamblingStep.SERVER_IDLE;
        GameUI.SetWaitingText(true, BacrMainConsole.WaitTextKind.WaitServer);
        GameUI.PokerShow.SetMask(true);

    }
    public void UpdateAcivity(object o)
    {
        // Null means no activity: the bonus panel is hidden and nothing else changes.
        if(o==null)
        {
            GameUI.BounusActivity.obj.SetActive(false);
            return;
        }
        SBacrActivityCombosData msg = o as SBacrActivityCombosData;
        GameUI.BounusActivity.obj.SetActive(true);
        
        // N0 formats with thousand separators and no decimals; in an English culture, 1500000
        // becomes 1,500,000.
        GameUI.BounusActivity.bet.text= string.Format(StringTable_AMFConfig.instance.GetString(60200309),msg.lawestLimitBet.ToString("N0"));
        GameUI.BounusActivity.win.text = string.Format(StringTable_AMFConfig.instance.GetString(60200310), msg.activityCombos, msg.nextActivityCombos);
        GameUI.BounusActivity.money.text = string.Format(StringTable_AMFConfig.instance.GetString(60200311), (msg.nextActivityCombosScore).ToString("N0"));
        
        GameUI.BounusActivity.endtime = msg.experationTime;
        // The expiry label is shown only when experationTime is non-zero.
        GameUI.BounusActivity.time.gameObject.SetActive(msg.experationTime != 0);
        // The first-stage combo values are stored in static fields; the score is truncated to int.
        Bacr_DataBase.FIRST_COMBO_NUM = msg.firstStageCombos;
        Bacr_DataBase.FIRST_COMBO_SCORE =(int) msg.firstStageCombosScore;
        InstanceMaker<Bacr_DataBase>.Instance.isRestBouns = false;


    }
    /// <summary>
    /// Stores the idle callback on the console; it is invoked from there, not here.
    /// </summary>
    public void OnServerWaitClose(System.Action onGameIdle)
    {
        GameUI.ServerCloseIdle = onGameIdle;
    }

    /// <summary>
    /// 訊息處理
    /// </summary>
    /// <param name="evt"></param>
    /// <returns></returns>
    public override bool HandleEvent(GameEventArgs evt)
    {
       
        // Every event is reported as handled without any action.
        return true;
    }
    #endregion
    /// <summary>
    /// Teardown shared by LastPage and BackMainStage. It detaches listeners, empties the table,
    /// resets the step and shared data, stops the countdown and clears the game hotkeys.
    /// </summary>
    private void leave()
    {
        RemoveMessage();

        GameUI.PokerShow.HidePoker();
        GameUI.mBacr_Table.CleanTable();
        // This also drops the doorman game-result listener, alongside the ones RemoveMessage
        // handles.
        MessageHandler.instance.RemoveBoradcastListener(MessageTypeID.S_BACR_DOORMAN_TABLE_GAME_RESULT_UPDATE);
        GameUI.CleanLastStep(Bacr_DataBase.GamblingStep.STARTUP);
        InstanceMaker<Bacr_DataBase>.Instance.LeaveZone();
        // Stop the CountDown repeat started in ShowUI.
        GameUI.CancelInvoke("CountDown");

        HotKeyManager.ClearGameHotKey();
        // ShowBroad is called only while the road map is open.
        if(GameUI.RoadMap.isOpen)
        GameUI.RoadMap.ShowBroad();

        GameUI.PokerShow.SetPokerEnd(Bacr_PokerShow.PokerNextTexture.Black);
        GameUI.BounusActivity.obj.SetActive(false);
    }
    #region MainStage
    public bool isPlaying()
    {
        // True while a deposit or item-box window exists and is active.
        if (UIManager.instance.IsUIExistAndActive<DepositUI>() || UIManager.instance.IsUIExistAndActive<ItemBoxUI>())
            return true;
        else
            return false;
    }
    public void LastPage()
    {
        // Points the main stage at the hall-choice UI before tearing down; BackMainStage only
        // tears down.
        MainStageUI.GameInterface = UIManager.instance.GetUI<HallChoiceUI>(true);
        leave();
    }
    public void BackMainStage()
    {
        leave();
    }


    #endregion

    /// <summary>
    /// 註冊訊息
    /// </summary>
    public void RegisterMessage()
    {
        //如果還沒初始化   有訊息要進來直接發呆 
        isInit=false;
        // Shared flag marking that the listeners are attached; RemoveMessage clears it.
        InstanceMaker<Bacr_DataBase>.Instance.MessageIsRegister = true;
        // Each server message type maps to one handler. The step handlers rely on card state that
        // Init restores.
        MessageHandler.instance.AddBoradcastListener(MessageTypeID.S_BACR_INIT_DATA, Init);
        MessageHandler.instance.AddBoradcastListener(MessageTypeID.S_BACR_SHUFFLE_START, WashPokerStep);
        MessageHandler.instance.AddBoradcastListener(MessageTypeID.S_BACR_DISCARD_START, DisCardStep);
        MessageHandler.instance.AddBoradcastListener(MessageTypeID.S_BACR_PLAYER_BET_START, PlayerBetStep);
        MessageHandler.instance.AddBoradcastListener(MessageTypeID.S_BACR_BROADCAST_PLAYER_BET_INFO, PlayerBetInforStep);
        MessageHandler.instance.AddBoradcastListener(MessageTypeID.S_BACR_DEALT_START, DealCardStep);
        MessageHandler.instance.AddBoradcastListener(MessageTypeID.S_BACR_OPEN_CARD_START, OpenCardStep);
        MessageHandler.instance.AddBoradcastListener(MessageTypeID.S_BACR_HITS_START, HitCardStep);
        MessageHandler.instance.AddBoradcastListener(MessageTypeID.S_BACR_CALCULATE_SCORE_START, CalculateSocreStep);
        MessageHandler.instance.AddBoradcastListener(MessageTypeID.S_BACR_WAIT_TO_START, WaitServerOpen);
        MessageHandler.instance.AddBoradcastListener(MessageTypeID.S_BACR_IDLE_START, ServerIdle);
        MessageHandler.instance.AddBoradcastListener(MessageTypeID.S_BACR_UPDATE_ACTIVITY_COMBOS, UpdateAcivity);//活動更新

    }
    public void RemoveMessage()
    {
        InstanceMaker<Bacr_DataBase>.Instance.MessageIsRegister = false;
        MessageHandler.instance.RemoveBoradcastListener(MessageTypeID.S_BACR_INIT_DATA);
        MessageHandler.instance.RemoveBoradcastListener(MessageTypeID.S_BACR_SHUFFLE_START);
        MessageHandler.instance.RemoveBoradcastListener(MessageTypeID.S_BACR_DISCARD_START);
        MessageHandler.instance.RemoveBoradcastListener(MessageTypeID.S_BACR_PLAYER_BET_START);
        MessageHandler.instance.RemoveBoradcastListener(MessageTypeID.S_BACR_BROADCAST_PLAYER_BET_INFO);
        MessageHandler.instance.RemoveBoradcastListener(MessageTypeID.S_BACR_DEALT_START);
        MessageHandler.instance.RemoveBoradcastListener(MessageTypeID.S_BACR_OPEN_CARD_START);
        MessageHandler.instance.RemoveBoradcastListener(MessageTypeID.S_BACR_HITS_START);
        MessageHandler.instance.RemoveBoradcastListener(MessageTypeID.S_BACR_CALCULATE_SCORE_START);
        MessageHandler.instance.RemoveBoradcastListener(MessageTypeID.S_BACR_WAIT_TO_START);
        MessageHandler.instance.RemoveBoradcastListener(MessageTypeID.S_BACR_UPDATE_ACTIVITY_COMBOS);
    }
    int GetLeftTime(long time)
    {
        // Target minus server now: positive before the time, negative after. TimeSpan.Seconds is
        // the seconds component (-59 to 59), not the total, so a 75 s gap yields 15.
        return (TimerManager.instance.transDateTime(time, LoginConfig.serverTimeZone, 10000) - User.instance.Game2ServerTime).Seconds;
    }
    int GetAfterTime(long time)
    {
        // Server now minus the time, the opposite sign of GetLeftTime, with the same Seconds
        // component.
        return (User.instance.Game2ServerTime - TimerManager.instance.transDateTime(time, LoginConfig.serverTimeZone, 10000)).Seconds;
    }

    private void WaitNextSetp()
    {
    }
    public void Disconncent()
    {
        MessageBoxUI ui = UIManager.instance.GetUI<MessageBoxUI>(true);
        // Shows a system message box with string 1001005, with DisAction passed for three of its
        // callbacks.
        ui.ShowSystemWindow(StringTable_AMFConfig.instance.GetString(1001005), MessageBoxType.BOX_OK, DisAction, DisAction, null, null, false, DisAction, true, 7f, 548,true);
    }

    private void DisAction(object o)
    {
        // Disconnects the socket and identifies the caller by this class's type name.
        MessageHandler.instance.SocketDisconnect_Form_EverySTAGE(GetType().Name, ChangeStageParamater.Value.NONE);
    }

    public static void BacrLog(string msg)
    {
        // Static, so it is callable without an instance. Messages are dropped unless the debug-log
        // setting is on, and a fixed prefix is added.
        if(UtilityConfig.GetGameSetting().Debuglog)
        Debuger.Log("[百家樂] " + msg);
    }

}
