/*
 * Connects the ball slot game's Ball_GameMain component to the main stage, the hotkeys and the
 * item cards, as a GameUI on the last layer. showUI registers this object as
 * MainStageUI.GameInterface and picks the Ball_GameMain to drive: the local-test singleton, or the
 * component on this UI's object, seeded from a seat-verify response. It then binds hotkeys to that
 * component and asks it for record data; hideUI clears the registration and the hotkeys. Most
 * other members forward reads and button states to that component. The item-card bet members save
 * the current bet, apply a card bet and later restore it, so they must run in that order.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class BallUI : GameUI, MainStageUI.MainStageInterface, IGameController, ItemCardInterface
{
    public Ball_GameMain Ball_gameMain;
    /// <summary>
    /// Backing field for Inst; stays null until Inst is first read.
    /// </summary>
    static BallUI _this;

    public BallUI() : base(Layer.Last) { }
    /// <summary>
    /// Creates one BallUI on first access and returns that cached object afterwards. The
    /// constructor is public, so other instances can still exist alongside this one.
    /// </summary>
    public static BallUI Inst
    {
        get
        {
            if (_this == null)
            {
                _this = new BallUI();
                return _this;
            }
            else
            {
                return _this;
            }
        }
    }
    private bool lockScore;
    public List<UpdateAttribute> m_dataScoreMoneyUpdate;

    #region UI Overrides
    /// <summary>
    /// Fixed spin response with a bonus result and no way result. Its 15 screen symbols follow the
    /// cell order Ball_SlotMachine.SetImage uses, three per reel.
    /// </summary>
    public SBALLSpinResponse BonusPack = new SBALLSpinResponse()
    {
        screensymbol = new List<int>() { 1, 2, 0, 1, 2, 0, 0, 2, 2, 1, 1, 1, 2, 0, 2 },
        bouns = new BALLBounsResult(),
        way = null,
        unfullCount = 0,
        score = "1200",
        jackpot = null,
        errorCode = 1
    };
    /// <summary>
    /// Fixed spin response with four bomb rounds that all repeat the same four ways, whose
    /// screenidx values are cell indices in 0–14. Each round's bombIdx, filldata.wheel and screen
    /// give that round's cell indices, per-reel symbol lists and 15-cell board.
    /// </summary>
    public SBALLSpinResponse BombPack = new SBALLSpinResponse()
    {
        screensymbol = new List<int>() { 4, 6, 9, 8, 9, 5, 6, 2, 10, 5, 3, 4, 2, 7, 2 },
        bouns = null,
        way = new BALLWayResult()
        {
            bomblist = new List<BALLBombResult>()
            {
                new BALLBombResult()
                {
                    ways=new List<BALLBingoWay>()
                    {
                        new BALLBingoWay()
                        {
                            score=100,
                            screenidx=new List<int>() { 0,4,7},

                        },
                        new BALLBingoWay()
                        {
                            score=120,
                            screenidx=new List<int>(){ 5,7,9},
                    },
                             new BALLBingoWay()
                        {
                            score=130,
                            screenidx=new List<int>() { 8,10,13},
                        },
                              new BALLBingoWay()
                        {
                            score=140,
                            screenidx=new List<int>() { 3,6,10,14},
                        },

                    },
                     bombIdx=new List<int>() {0,3,4,5,6,7,8,9,10,13,14 },
                      filldata = new BALLFillSymbolDataData() {

                      wheel =new List<List<int>>()
                      {
                          new List<int>(){10},
                          new List<int>(){
                             4,9,1

                          },
                            new List<int>(){
                              5,1,7

                          },
                              new List<int>(){
                              3,4

                          },
                               new List<int>(){
                              6,1

                          }
                      } },
                      screen = new List<int>(){ 6, 9, 10, 4, 9, 1, 5, 1, 7, 4, 3, 4, 6, 1, 2 }
                } ,
                 new BALLBombResult()
                {
                    ways=new List<BALLBingoWay>()
                    {
                        new BALLBingoWay()
                        {
                            score=100,
                            screenidx=new List<int>() { 0,4,7},

                        },
                        new BALLBingoWay()
                        {
                            score=120,
                            screenidx=new List<int>(){ 5,7,9},
                    },
                             new BALLBingoWay()
                        {
                            score=130,
                            screenidx=new List<int>() { 8,10,13},
                        },
                              new BALLBingoWay()
                        {
                            score=140,
                            screenidx=new List<int>() { 3,6,10,14},
                        },

                    },
                    screen = new List<int>(){10, 2, 1, 4, 9, 1, 5, 1, 7, 1, 1, 1, 6, 1, 2 },
                     bombIdx=new List<int>() {1,5,6,8,10,12 },
                      filldata = new BALLFillSymbolDataData() {

                      wheel =new List<List<int>>()
                      {
                          new List<int>(){8},
                          new List<int>(){
                            10

                          },
                            new List<int>(){
                              6,2

                          },
                              new List<int>(){
                              5

                          },
                               new List<int>(){
                              4

                          }
                      } }
                } ,
                  new BALLBombResult()
                {

                     ways=new List<BALLBingoWay>()
                    {
                        new BALLBingoWay()
                        {
                            score=100,
                            screenidx=new List<int>() { 0,4,7},

                        },
                        new BALLBingoWay()
                        {
                            score=120,
                            screenidx=new List<int>(){ 5,7,9},
                    },
                             new BALLBingoWay()
                        {
                            score=130,
                            screenidx=new List<int>() { 8,10,13},
                        },
                              new BALLBingoWay()
                        {
                            score=140,
                            screenidx=new List<int>() { 3,6,10,14},
                        },

                    },
                     screen = new List<int>(){ 2, 1, 1, 8, 1, 2, 0, 1, 1, 2, 2, 2, 2, 8, 2 },
                     bombIdx=new List<int>() {1,3,4,6,7,9 },
                      filldata = new BALLFillSymbolDataData() {

                      wheel =new List<List<int>>()
                      {
                          new List<int>(){7},
                          new List<int>(){
                              4

                          },
                            new List<int>(){
                              8,9

                          },
                              new List<int>(){
                              5,2

                          }
                      } }
                } ,
                 new BALLBombResult()
                {
                     ways=new List<BALLBingoWay>()
                    {
                        new BALLBingoWay()
                        {
                            score=100,
                            screenidx=new List<int>() { 0,4,7},

                        },
                        new BALLBingoWay()
                        {
                            score=120,
                            screenidx=new List<int>(){ 5,7,9},
                    },
                             new BALLBingoWay()
                        {
                            score=130,
                            screenidx=new List<int>() { 8,10,13},
                        },
                              new BALLBingoWay()
                        {
                            score=140,
                            screenidx=new List<int>() { 3,6,10,14},
                        },

                    },
                     screen = new List<int>(){ 2, 1, 2, 5, 1, 9, 8, 7, 9, 7, 1, 4, 6, 2, 1 },
                     bombIdx=new List<int>() {0,2,3,5,6,8,9,11,12,14 },
                      filldata = new BALLFillSymbolDataData() {

                      wheel =new List<List<int>>()
                      {
                          new List<int>(){2,4},
                          new List<int>(){
                              5,10

                          },
                            new List<int>(){
                              8,9

                          },
                              new List<int>(){
                              7,2

                          },
                               new List<int>(){
                              6,3

                          }
                      } }
                }

        }, totalscore = 1000 },
        jackpot = null,
        score = "2000",
        unfullCount = 10,
        errorCode = 1
    };
    public override void showUI(params object[] args)
    {
        // Registers this object as the main stage's game interface; hideUI sets it back to null.
        MainStageUI.GameInterface = this;

        base.showUI();
        // In local-test mode args are ignored and the Ball_GameMain singleton is used without any
        // seat setup.
        if (Ball_GameMain.isLoaclTest)
            Ball_gameMain = Ball_GameMain.Inst;
        else
        {
            // Outside local test args[0] is required and must be a SlotGameDoSeatVerifyResponse.
            // An empty args array throws IndexOutOfRangeException, and another type throws
            // InvalidCastException.
            SlotGameDoSeatVerifyResponse Slot_DoSeat = (SlotGameDoSeatVerifyResponse)args[0];
            // Looks this UI up through UIManager and takes the Ball_GameMain on its game object,
            // so the component must be attached there.
            Ball_gameMain = UIManager.instance.GetUI<BallUI>().UIGameObject.GetComponent<Ball_GameMain>();
            // Seeds the game from the seat response: the unfull count becomes BounsNum and the
            // machine id comes from the user's current seat. The initial reel symbols are set and
            // the state reset before the item buff and the music are applied.
            Ball_gameMain.BounsNum = Slot_DoSeat.getUnfull();
            Ball_gameMain.SeatNum = User.instance.seatData.CurrentSeatData.getMachineid();
            Ball_gameMain.slotMachine.SetImage(Slot_DoSeat.getSymbol());
            Ball_gameMain.RestAllState();
            ItemBoxController.Instance.SetNowBuffType(Slot_DoSeat.getUseItemId());
            AudioManager.instance.BGM_Change(120007, 0.6f, true);
        }


        #region HotKey Dic

        // These method groups bind to the Ball_gameMain chosen above; if that field is later
        // reassigned, the hotkeys still call the earlier object.
        HotKeyManager.GameHotKey[HotKeyManager.HotKey.Space] = Ball_gameMain.BtnSpace;
        // Toggles: stops auto play when it is running, otherwise starts it.
        HotKeyManager.GameHotKey[HotKeyManager.HotKey.KeyA] = () => { if (Ball_gameMain.isAutoPlay) Ball_gameMain.StopAutoPlay(); else Ball_gameMain.BtnAutoPlay(); };
        HotKeyManager.GameHotKey[HotKeyManager.HotKey.KeyB] = Ball_gameMain.BtnBet;
        HotKeyManager.GameHotKey[HotKeyManager.HotKey.KeyM] = Ball_gameMain.BtnMaxBet;
        // Plays the bet UI sound before opening the book window.
        HotKeyManager.GameHotKey[HotKeyManager.HotKey.KeyI] = () => { AudioManager.instance.EffectSound_Play(EffectSound.Play_UI_BET, false, 0, 0.8f); Ball_gameMain.OpenBookWindow(); };
        // ShowRecord runs only when HotKeyManager.NowUse is not already KeyH.
        HotKeyManager.GameHotKey[HotKeyManager.HotKey.KeyH] = () => { if (HotKeyManager.NowUse != HotKeyManager.UseKey.KeyH) Ball_gameMain.ShowRecord(); };
        // Record data is requested on every showUI, in both modes.
        Ball_gameMain.GetAllRecordData();
        #endregion
    }
    /// <summary>
    /// Reverses showUI: drops the interface registration and every game hotkey before the base hide
    /// runs.
    /// </summary>
    public override void hideUI()
    {
        MainStageUI.GameInterface = null;
        HotKeyManager.ClearGameHotKey();
        base.hideUI();
    }
    #endregion

    #region MainStageUI.MainStageInterface
    /// <summary>
    /// Reads the Ball_gameMain field, so it throws NullReferenceException if called before showUI
    /// has assigned it.
    /// </summary>
    public bool isPlaying()
    {
        return Ball_gameMain.isPlaying;
    }
    public void LastPage()
    {

    }

    public void BackMainStage()
    {

    }
    public void OnServerWaitClose(Action onGameIdle)
    {

    }
    #endregion
    /// <summary>
    /// Accepts every event by returning true without inspecting it.
    /// </summary>
    public override bool HandleEvent(GameEventArgs evt)
    {
        return true;
    }
    /// <summary>
    /// Goes to the Ball_GameMain on UIGameObject on each access instead of using the Ball_gameMain
    /// field, so it does not depend on that field having been assigned.
    /// </summary>
    public bool waitDebit
    {
        get
        {
            return UIGameObject.GetComponent<Ball_GameMain>().waitDebit;
        }
        set
        {
            UIGameObject.GetComponent<Ball_GameMain>().waitDebit = value;
        }
    }
    /// <summary>
    /// Reading this has a side effect: a pending waitDebit is cleared and false is returned, so one
    /// debit suppresses exactly one check. Later reads report isScoreing. Example: with waitDebit
    /// and isScoreing both true, the first read gives false and the second gives true.
    /// </summary>
    public bool IsScoreUpdate
    {
        get
        {
            if (waitDebit)
            {
                waitDebit = false;
                return false;
            }

            if (UIGameObject.GetComponent<Ball_GameMain>().isScoreing)
                return true;
            return false;
        }
    }

    /// <summary>
    /// Item cards get BetSetting.oneBetMoney here, not the current Bet value.
    /// </summary>
    int ItemCardInterface.m_betCount
    {
        get
        {
            return Ball_gameMain.BetSetting.oneBetMoney;
        }
    }

    GameObject ItemCardInterface.BetText
    {
        get
        {
            return Ball_gameMain.BetNum_txt.gameObject;
        }
    }

    /// <summary>
    /// Restores the saved bet and re-enables the two bet buttons that Item_BetMaxClick disabled.
    /// </summary>
    void ItemCardInterface.resetTempBetCount()
    {
        resetTempBetCount();
        Ball_gameMain.BetBtn.interactable = true;
        Ball_gameMain.MaxBetBtn.interactable = true;
    }
    /// <summary>
    /// Applies the card's bet through Card_BetMax, enables spinning and the board button, and locks
    /// both bet buttons so the bet can't change until the reset runs.
    /// </summary>
    void ItemCardInterface.Item_BetMaxClick(int CardBetMax)
    {
        Ball_gameMain.SpinBtn.interactable = true;
        Ball_gameMain.BoardBtn.gameObject.SetActive(true);
        Card_BetMax(CardBetMax);
        Ball_gameMain.BetBtn.interactable = false;
        Ball_gameMain.MaxBetBtn.interactable = false;
    }
    /// <summary>
    /// Bet saved while a card bet is applied; -1 means nothing is saved.
    /// </summary>
    public int betTemp = -1;
    /// <summary>
    /// Writes betTemp back to Bet, refreshes the label from BetMoney, then marks betTemp as -1
    /// again. Expects Card_BetMax to have run first, so that betTemp holds a saved bet.
    /// </summary>
    public void resetTempBetCount()
    {
        Ball_gameMain.BetSetting.Bet = betTemp;
        Ball_gameMain.BetNum_txt.text = Ball_gameMain.BetSetting.BetMoney.ToString();
        betTemp = -1;
    }
    /// <summary>
    /// Saves the current bet, raising zero or negative values to 1 (Bet 0 saves 1, Bet 3 saves 3),
    /// then sets Bet to the card count and refreshes the label. A second call before a reset
    /// overwrites the saved bet with the card bet.
    /// </summary>
    public void Card_BetMax(int cardBetCount)
    {
        betTemp = Ball_gameMain.BetSetting.Bet;
        betTemp = betTemp <= 0 ? 1 : betTemp;
        Ball_gameMain.BetSetting.Bet = cardBetCount;
        Ball_gameMain.BetNum_txt.text = Ball_gameMain.BetSetting.BetMoney.ToString();
    }
}
