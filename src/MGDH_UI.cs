/*
 * Hosts the game screen as a top-layer UI. While shown, it receives server messages for this game,
 * queues them, and hands one per frame to the socket utility or the bet menu. Showing it with a
 * second argument starts a rollback restore through MGDH_RollBack. It also implements the
 * server-wait-close hook, running the given callback only once the table is idle.
 */
using System;
using System.Collections.Generic;
using System.Collections.Concurrent;
using UnityEngine.EventSystems;
using UnityEngine;

public class MGDH_UI : GameUI, IGameController
{
    #region [data]

    public MGDH_BetMenu BetMenu;

    #endregion

    #region [fun]
    public MGDH_UI() : base(global::Layer.Last)
    {
    }

    /// <summary>
    /// Publishes the WaitingSocket through the static MGDH_Utility.socketUtility, which
    /// MessageHandle forwards into.
    /// </summary>
    public override void init()
    {
        MGDH_Utility.socketUtility = UIGameObject.GetComponent<WaitingSocket>();
        BetMenu = UIGameObject.transform.Find("BetMenu").GetComponent<MGDH_BetMenu>();
    }

    private bool m_isautoplay;
    private UIBase.ObjectDelegate m_isautoplayend;

    /// <summary>
    /// Static and thread-safe so HandleEvent can enqueue while Update drains; hideUI replaces it,
    /// discarding unhandled messages.
    /// </summary>
    private static ConcurrentQueue<GameEventArgs> m_MsgQ = new ConcurrentQueue<GameEventArgs>();
    /// <summary>
    /// Handles at most one queued message per frame, then checks whether a pending close callback
    /// can run.
    /// </summary>
    public override void Update(float dt)
    {
        base.Update(dt);
        MessageHandle();
        OnGameIsIdleUpdate();
    }

    public MGDH_BetMenu MGDH_BET_MENU
    {
        get
        {
            if (BetMenu != null)
            {
                return this.BetMenu;
            }
            Debuger.LogError("Can't get MGDH_BetMenu");
            return null;
        }
    }

    /// <summary>
    /// args[0] must be the settings dictionary for BetMenu.Init. A second argument is treated as
    /// the rollback response and is applied after base.showUI.
    /// </summary>
    public override void showUI(params object[] args)
    {
        //注冊要監聽的socket訊息
        addEventListener(MessageTypeID.S_GAME_MGDH_START, this);
        addEventListener(MessageTypeID.S_GAME_MGDH_CHANGEPAI, this);
        addEventListener(MessageTypeID.S_GAME_MGDH_MOPAI, this);
        addEventListener(MessageTypeID.S_GAME_CHIBONGUN_BACK, this);
        addEventListener(MessageTypeID.S_GAME_TINGPAI_BACK, this);
        addEventListener(MessageTypeID.S_GAME_HUPAI_BACK, this);
        addEventListener(MessageTypeID.S_GAME_HAIDILAOYUE_BACK, this);
        addEventListener(MessageTypeID.S_GAME_PK_BACK, this);
        addEventListener(MessageTypeID.S_GAME_DROP_PAI_BACK, this);
        addEventListener(MessageTypeID.S_GAME_FINFISH_BACK, this);
        addEventListener(MessageTypeID.S_MGDH_GAME_GOTO_NEXT, this);
        addEventListener(MessageTypeID.S_GAME_AUTO_PLAY_BACK, this);
        addEventListener(MessageTypeID.S_GAME_DONDEN_BACK, this);
        addEventListener(MessageTypeID.S_GAME_TWISTPAI_BACK, this);
        addEventListener(MessageTypeID.S_GAME_DRAW_BACK, this);
        addEventListener(MessageTypeID.S_MGDH_GAME_HISTORY_RECORD, this);
        if (UIManager.instance.IsUIExist<MainStageUI>())
        {
            UIManager.instance.GetUI<MainStageUI>().SetBackBtnEnbale(true);
        }
        BetMenu.Init((Dictionary<string, string>)args[0]);
        base.showUI();
        if (args.Length > 1)
        {
            MGDH_RollBack.Instance.SetRollBackData(BetMenu, (SMGDHGameRollBackResponse)args[1]);
        }
    }

    /// <summary>
    /// 解構畫面.
    /// </summary>
    public override void hideUI()
    {
        //解除socket監聽
        removeEventListener(MessageTypeID.S_GAME_MGDH_START, this);
        removeEventListener(MessageTypeID.S_GAME_MGDH_CHANGEPAI, this);
        removeEventListener(MessageTypeID.S_GAME_MGDH_MOPAI, this);
        removeEventListener(MessageTypeID.S_GAME_CHIBONGUN_BACK, this);
        removeEventListener(MessageTypeID.S_GAME_TINGPAI_BACK, this);
        removeEventListener(MessageTypeID.S_GAME_HUPAI_BACK, this);
        removeEventListener(MessageTypeID.S_GAME_HAIDILAOYUE_BACK, this);
        removeEventListener(MessageTypeID.S_GAME_PK_BACK, this);
        removeEventListener(MessageTypeID.S_GAME_DROP_PAI_BACK, this);
        removeEventListener(MessageTypeID.S_GAME_FINFISH_BACK, this);
        removeEventListener(MessageTypeID.S_MGDH_GAME_GOTO_NEXT, this);
        removeEventListener(MessageTypeID.S_GAME_AUTO_PLAY_BACK, this);
        removeEventListener(MessageTypeID.S_GAME_DONDEN_BACK, this);
        removeEventListener(MessageTypeID.S_GAME_TWISTPAI_BACK, this);
        removeEventListener(MessageTypeID.S_GAME_DRAW_BACK, this);
        removeEventListener(MessageTypeID.S_MGDH_GAME_HISTORY_RECORD, this);
    
        // Swapping in a new queue drops any messages that arrived but were not yet handled.
        m_MsgQ = new ConcurrentQueue<GameEventArgs>();
        BetMenu.RemovePanel();
        User.instance.seatData.CurrentSeatData = null;

        base.hideUI();
    }

    #region [ 加入 component ]
    public MGDH_RollBack AddMGDH_RollBack()
    {
        return UIGameObject.AddComponent<MGDH_RollBack>();
    }
    #endregion
    #endregion

    /// <summary>
    /// Only enqueues and reports the event as handled; the work happens later on the Update path.
    /// </summary>
    public override bool HandleEvent(GameEventArgs evt)
    {
        m_MsgQ.Enqueue(evt);
        return true;
    }

    /// <summary>
    /// Dequeues one message. Every listed type except GOTO_NEXT goes to the socket utility, while
    /// GOTO_NEXT goes straight to the bet menu, and unknown types are dropped.
    /// </summary>
    private void MessageHandle()
    {
        if (m_MsgQ.Count == 0)
            return;

        GameEventArgs evt = null;
        m_MsgQ.TryDequeue(out evt);

        switch ((MessageTypeID)evt.messageId)
        {
            #region [--start--]
                
            case MessageTypeID.S_GAME_MGDH_START:
                MGDH_Utility.socketUtility.AddMessage(evt);
                break;
            #endregion
            #region [--Do Action--]
            case MessageTypeID.S_GAME_MGDH_CHANGEPAI:
                MGDH_Utility.socketUtility.AddMessage(evt);
                break;
            case MessageTypeID.S_GAME_MGDH_MOPAI:
                MGDH_Utility.socketUtility.AddMessage(evt);
                break;
            case MessageTypeID.S_GAME_CHIBONGUN_BACK:
                MGDH_Utility.socketUtility.AddMessage(evt);
                break;
            case MessageTypeID.S_GAME_TINGPAI_BACK:
                MGDH_Utility.socketUtility.AddMessage(evt);
                break;
            case MessageTypeID.S_GAME_HUPAI_BACK:
                MGDH_Utility.socketUtility.AddMessage(evt);
                break;
            case MessageTypeID.S_GAME_HAIDILAOYUE_BACK:
                MGDH_Utility.socketUtility.AddMessage(evt);
                break;
            case MessageTypeID.S_GAME_PK_BACK:
                MGDH_Utility.socketUtility.AddMessage(evt);
                break;
            case MessageTypeID.S_GAME_DROP_PAI_BACK:
                MGDH_Utility.socketUtility.AddMessage(evt);
                break;
            #endregion
            #region [--Game Over--]
            case MessageTypeID.S_GAME_FINFISH_BACK:
                MGDH_Utility.socketUtility.AddMessage(evt);
                break;

            #endregion - [--Game Over--]
            #region [--Else--]
            case MessageTypeID.S_GAME_DONDEN_BACK:
                MGDH_Utility.socketUtility.AddMessage(evt);
                break;

            case MessageTypeID.S_GAME_TWISTPAI_BACK:
                MGDH_Utility.socketUtility.AddMessage(evt);
                break;
            case MessageTypeID.S_GAME_DRAW_BACK:
                MGDH_Utility.socketUtility.AddMessage(evt);
                break;
            case MessageTypeID.S_MGDH_GAME_GOTO_NEXT:
                BetMenu.HandleEvent(evt);
                break;
            case MessageTypeID.S_MGDH_GAME_HISTORY_RECORD:
                MGDH_Utility.socketUtility.AddMessage(evt);
                break;
            case MessageTypeID.S_GAME_AUTO_PLAY_BACK:
                MGDH_Utility.socketUtility.AddMessage(evt);
                break;
            #endregion - [--Else--]
            default:
                break;
        }
    }

    #region IGameController
    Action m_onGameIsIdle;
    /// <summary>
    /// Stores the callback; OnGameIsIdleUpdate runs it on the first frame the game is idle.
    /// </summary>
    void IGameController.OnServerWaitClose(Action onGameIsIdle)
    {
        m_onGameIsIdle = onGameIsIdle;
    }
    /// <summary>
    /// Waits while the controller is playing or the bet menu's DMG state is not NULL. When idle, it
    /// re-sends the auto-play setting after 0.5 seconds if auto play is on, then invokes the
    /// callback once and clears it.
    /// </summary>
    private void OnGameIsIdleUpdate()
    {
        if (m_onGameIsIdle == null)
        {
            return;
        }
        if ((this.MGDH_BET_MENU.GetController() != null) && (this.MGDH_BET_MENU.GetController().IsPlaying()))
        {
            return;
        }
        if (this.MGDH_BET_MENU.DMGState != MGDH_BetMenu.dmg.NULL)
        {
            return;
        }

        if(BetMenu.IsAutoPlay)
        {
            TimerManager.instance.addEvent(0.5f,(o)=>
            {
                this.BetMenu.StartCoroutine(this.BetMenu.SendSetAutoPlay());
            },1, true, null);
        }
        m_onGameIsIdle();
        m_onGameIsIdle = null;
    }
    #endregion
}
