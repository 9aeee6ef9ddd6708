/*
 * Moves the player from an MGDH seat back to the lobby through a chain of server round trips:
 * leave the seat, switch zone, log in to the zone, then fetch hall machine data. HandleEvent only
 * queues incoming events; MessageDequeue takes at most one event per call and handles it by
 * message type. Each step removes its own listener before it registers the next response type, so
 * each reply is handled once and the chain advances one message at a time. The queue is static, so
 * all instances share it.
 */
using System.Collections.Concurrent;
using System.Collections.Generic;
using UnityEngine;

public class LeaveMGDH : MessageReceiveBase
{
    /// <summary>
    /// A thread-safe queue, so enqueuing in HandleEvent and dequeuing in MessageDequeue may run on
    /// different threads.
    /// </summary>
    private static ConcurrentQueue<GameEventArgs> m_MsgQ = new ConcurrentQueue<GameEventArgs>();

    public LeaveMGDH()
        : base()
    {
        this.moduleID = this.GetType().Name;
    }

    public override bool HandleEvent(GameEventArgs evt)
    {
        m_MsgQ.Enqueue(evt);
        return true;
    }

    public override void MessageDequeue()
    {
        // Returns early on an empty queue; only one event is handled per call, so any others wait
        // for later calls.
        if (m_MsgQ.Count == 0)
            return;
        GameEventArgs evt = null;
        m_MsgQ.TryDequeue(out evt);

        switch ((MessageTypeID)evt.messageId)
        {
            case MessageTypeID.S_MGDH_GAME_LEAVESEAT:
                {
                    removeEventListener(MessageTypeID.S_MGDH_GAME_LEAVESEAT, this);

                    SMGDHGameLeaveSeatResponse rsp = evt.data as SMGDHGameLeaveSeatResponse;
                    // An error code of 1 counts as success here; it starts the zone switch to the
                    // lobby module and waits for the verify code.
                    if (rsp.getErrorCode() == 1)
                    {
                        User.instance.NextModuleID = User.instance.LobbyModuleID;
                        CPlayerSwitchZoneRequest request = new CPlayerSwitchZoneRequest(User.instance.NextModuleID);
                        addEventListener(MessageTypeID.S_ZONE_SWITCH_VERIFYCODE_RESPONSE, this);
                        MessageHandler.instance.send(MessageTypeID.C_PLAYER_SWITCH_ZONE_REQUEST, request, null);
                    }
                    else
                    {
                        // Any other code goes to the error manager with MessageBoxPos.Msg, and the
                        // chain stops here because no new listener is registered.
                        MessageErrorCodeManager.instance.CheckReturnSucess(rsp.getErrorCode().ToString(), MessageBoxPos.Msg);
                    }
                }
                break;

            case MessageTypeID.S_ZONE_SWITCH_VERIFYCODE_RESPONSE:
                {
                    removeEventListener(MessageTypeID.S_ZONE_SWITCH_VERIFYCODE_RESPONSE, this);

                    SPlayerSwitchZoneResponse rsp = evt.data as SPlayerSwitchZoneResponse;
                    if (MessageErrorCodeManager.instance.CheckReturnSucess(rsp.getErrorCode().ToString(), MessageBoxPos.Msg))
                    {
                        // The verify code is stored and NextModuleID becomes ModuleID only on
                        // success; the login request then sends the stored guid with this code.
                        User.instance.verifyCode = rsp.getVerifyCode();
                        User.instance.ModuleID = User.instance.NextModuleID;
                        CPlayerLoginZoneRequest request = new CPlayerLoginZoneRequest(User.instance.guid, User.instance.verifyCode);
                        addEventListener(MessageTypeID.S_PLAYER_LOGIN_ZONE_RESULT, this);
                        MessageHandler.instance.send(MessageTypeID.C_PLAYER_LOGIN_ZONE_REQUEST, request, null);
                    }
                }
                break;

            case MessageTypeID.S_PLAYER_LOGIN_ZONE_RESULT:
                {
                    removeEventListener(MessageTypeID.S_PLAYER_LOGIN_ZONE_RESULT, this);

                    SPlayerLoginZoneResult rsp = evt.data as SPlayerLoginZoneResult;
                    if (MessageErrorCodeManager.instance.CheckReturnSucess(rsp.getResult().ToString(), MessageBoxPos.Msg))
                    {
                        GameManager.instance.CheckSGNotifyNeedUpdate();

                        GameManager.instance.SetSpinRollItemListener(false);

                        // Clears the current seat and stores the server time; player info is
                        // updated only when the result carries a player.
                        User.instance.seatData.CurrentSeatData = null;
                        User.instance.GameTime = rsp.getServerTime();

                        SSimplePlayer player = rsp.getPlayer();
                        if (player != null)
                            User.instance.SetUserInfo(player);

                        string module = BasicSetting_AMFConfig.instance.GetModuleID(User.instance.GameName);
                        string gametype = User.instance.GameType;
                        // A non-empty ResumGametype on MainStageUI replaces the user's GameType
                        // for both the money check and the hall request; it is cleared once
                        // machine data arrives.
                        if (UIManager.instance.GetUI<MainStageUI>().ResumGametype != string.Empty)
                        {
                            gametype = UIManager.instance.GetUI<MainStageUI>().ResumGametype;
                        }
                        // The money condition is checked against the game type chosen above,
                        // including any resume override.
                        var condition = CommonFunc.CheckIntoGameCondition(gametype);
                        if (condition == CommonFunc.HallConditionType.MONEY_IS_NOT_ENOUGH)
                        {
                            // Without enough money the flow ends here: GameLvUI is shown, MGDH_UI
                            // is hidden in its callback, and no machine data listener is
                            // registered.
                            UIManager.instance.AsyShowUI<GameLvUI>((a) => { UIManager.instance.HideUI<MGDH_UI>(); }, false);
                            UIManager.instance.SetWaitingUIshow(false);
                            return;
                        }

                        // Registered before the request goes out, so the reply is routed back to
                        // this receiver.
                        addEventListener(MessageTypeID.S_MGDH_HALL_MACHINEDATA, this);
                        UIManager.instance.GetUI<GameLvUI>().LastModule = GameLvUI.LastModuleType.GAME;
                        CLobbyHallMachinedataRequest request = new CLobbyHallMachinedataRequest();
                        // 斷線重連加上有斷線不可離開
                        MessageHandler.instance.send(MessageTypeID.C_PLAYER_CHECK_OFFLINEKEEPDATA_REQUEST, MessageTypeID.S_PLAYER_CHECK_OFFLINEKEEPDATA_RESPONSE, null, Receive_OFFLINEKEEPDATA);
                        // Requests pages 1 through 3 of the hall for this game name and the chosen
                        // game type, routed by the module ID looked up from the game name.
                        request.setPageFrom(1);
                        request.setPageTo(3);
                        request.setGamename(User.instance.GameName);
                        request.setHalltype(gametype);
                        MessageHandler.instance.sendByGameType(MessageTypeID.C_LOBBY_HALL_MACHINEDATA_REQUEST, request, module);
                    }
                }
                break;

            case MessageTypeID.S_MGDH_HALL_MACHINEDATA:
                {
                    removeEventListener(MessageTypeID.S_MGDH_HALL_MACHINEDATA, this);

                    SMGDHHallMachineDataResponse rsp = evt.data as SMGDHHallMachineDataResponse;
                    if (MessageErrorCodeManager.instance.CheckReturnSucess(rsp.getErrorCode().ToString(), MessageBoxPos.Msg))
                    {
                        MainStageUI ui = UIManager.instance.GetUI<MainStageUI>();

                        // The game type only matters here for logging: FREE, NORMAL and RICH pass
                        // silently, and any other value logs a message without stopping the flow.
                        switch (User.instance.GameType)
                        {
                            case "FREE":
                                break;
                            case "NORMAL":
                                break;
                            case "RICH":
                                break;
                            default:
                                Debuger.Log("Wrong GameType!");
                                break;
                        }

                        UIManager.instance.HideUI<MGDH_UI>();
                        UIManager.instance.SetWaitingUIshow(false);
                        // ResumGametype is a one-use override, cleared after the hall data loads.
                        if (ui.ResumGametype != string.Empty)
                        {
                            ui.ResumGametype = string.Empty;
                        }
                        // m_DirectReturnLobby is a one-shot flag that is reset before
                        // ReturnLobbyProcess runs; both the success and failure branches check it.
                        if (ui.m_DirectReturnLobby == true)
                        {
                            ui.m_DirectReturnLobby = false;
                            ui.ReturnLobbyProcess();
                        }
                    }
                    else
                    {
                        // On failure, GameLvUI is shown in place of MGDH_UI.
                        UIManager.instance.HideUI<MGDH_UI>();
                        UIManager.instance.AsyShowUI<GameLvUI>(null, true);
                        MainStageUI ui = UIManager.instance.GetUI<MainStageUI>();
                        if (ui.m_DirectReturnLobby == true)
                        {
                            ui.m_DirectReturnLobby = false;
                            ui.ReturnLobbyProcess();
                        }
                    }

                }
                break;

            default:
                // Any other message type reaches this point and is only logged.
                Debuger.LogError("There are no match messageType in " + ToString());
                break;
        }
    }

    void Receive_OFFLINEKEEPDATA(object obj)
    {
        // Callback for the keep-data request sent after the zone login; on success the existing
        // seat keep list is cleared and then replaced by the list from the response.
        SPlayerCheckOfflineKeepDataResponse response = obj as SPlayerCheckOfflineKeepDataResponse;
        if (MessageErrorCodeManager.instance.CheckReturnSucess(response.getErrorCode().ToString(), MessageBoxPos.Msg))
        {
            List<SimpleKeepData> data = response.getData();
            if (User.instance.seatData.KeepSeatList != null)
                User.instance.seatData.KeepSeatList.Clear();
            User.instance.seatData.KeepSeatList = response.getData();
        }
    }
}
