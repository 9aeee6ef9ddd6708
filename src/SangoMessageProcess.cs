/*
 * Runs the slot game's request–response exchanges with the server, so the UI has at most one
 * tracked request open at a time. Single requests (spin, score, history, bonus picks) store a
 * caller delegate and set Waiting. Seat entry and seat exit are multi-step chains: each response
 * handler checks the error code, then sends the next request with the next handler as its
 * callback. Both chains end in Server_Response, which invokes the stored delegate and clears the
 * pending state. If a step fails, the chain stops and Waiting stays set.
 */
using Logic;
using UnityEngine;

public class SangoMessageProcess
{
    /// <summary>
    /// True from the moment a tracked request is sent until Server_Response runs. Spin and the
    /// Set_Response-based methods refuse to start while it is set.
    /// </summary>
    public bool Waiting;
    private MessageTypeID m_ServerAcknowledge;
    /// <summary>
    /// Caller's delegate for the pending request. Server_Response invokes it with the final
    /// response object, or with null after a seat exit.
    /// </summary>
    private VoidDelegate m_ServerDelegate;
    public System.Action callBack;

    #region ask
    public SangoMessageProcess()
    {
    }

    /// <summary>
    /// Claims the single pending slot. Returns false and changes nothing if a request is already
    /// pending, so callers abandon their send.
    /// </summary>
    bool Set_Response(MessageTypeID msgid, VoidDelegate value)
    {
        if (Waiting)
            return false;

        m_ServerAcknowledge = msgid;
        m_ServerDelegate = value;
        Waiting = true;
        return true;
    }
    /// <summary>
    /// Shared final callback: passes the response to the caller's delegate, then resets the slot so
    /// the next request can start.
    /// </summary>
    void Server_Response(object oo)
    {
        if (m_ServerDelegate != null)
        {
            m_ServerDelegate(oo);
        }
        m_ServerAcknowledge = MessageTypeID.NONE;
        m_ServerDelegate = null;
        Waiting = false;
    }

    #region 加入 排隊
    /// <summary>
    /// Starts the seat-entry chain: enter seat → CheckSeatInformaition → switch zone → LoginZone →
    /// login zone → SeatVerifyRequest → seat verify → SeatVerifyResult. Unlike Set_Response, it
    /// overwrites any pending delegate without checking Waiting.
    /// </summary>
    public void DoSeatRequest(object obj, VoidDelegate value)
    {
        m_ServerDelegate = value;
        Waiting = true;

        // obj must be a boxed bool; any other type throws here.
        var QuickEnterSeat = (bool)obj;

        var strGameModuleID = BasicSetting_AMFConfig.instance.GetModuleID(User.instance.GameName);
        var data = new CSgjsDmEnterSeatRequest();
        data.setHalltype(User.instance.GameType);
        data.setSeatid(User.instance.seatData.CurrentSeatData.getSeatId());
        data.setQuickEnterSeat(QuickEnterSeat);
        MessageHandler.instance.send(MessageTypeID.C_SGJS_DM_ENTER_SEAT_REQUEST, MessageTypeID.S_SGJS_DM_ENTER_SEAT_RESULT, data, CheckSeatInformaition, null, true, ModuleIDType.GAME_TYPE_ONLY, strGameModuleID, TimeoutState.TIMEOUT_RETURN_LOBBY);
    }

    /// <summary>
    /// Error code 70 is handled before the general check. It shows message 6001053 filled with the
    /// machine id, hides the waiting UI, and ends the chain without calling the delegate.
    /// </summary>
    void CheckSeatInformaition(object obj)
    {
        SSgjsDmEnterSeatResult resultinfo = obj as SSgjsDmEnterSeatResult;
        // The code is turned into text because CheckReturnSucess takes a string. It is parsed back
        // to an int for the 70 comparison.
        string result = resultinfo.getErrorCode().ToString();
        if (int.Parse(result) == 70)
        {

            MessageBoxUI msgboxUI = UIManager.instance.GetUI<MessageBoxUI>();
            string msg = string.Format(StringTable_AMFConfig.instance.GetString(6001053), resultinfo.getMachineid());
            msgboxUI.ShowSystemWindow(msg, MessageBoxType.BOX_OK, null, null, null, null, false, null, true, 7, MessageBoxID.M2_6001053, true);

            UIManager.instance.SetWaitingUIshow(false);

            return;
        }


        if (MessageErrorCodeManager.instance.CheckReturnSucess(result, MessageBoxPos.Msg))
        {
            // Stores the zone from the result as NextModuleID; LoginZone later uses it as the
            // module id for the zone login.
            User.instance.NextModuleID = resultinfo.getZoneId();
            User.instance.seatData.CurrentSeatData.setSeatId(resultinfo.getSeatId());
            User.instance.seatData.CurrentSeatData.setMachineid(resultinfo.getMachineid());

            CPlayerSwitchZoneRequest data = new CPlayerSwitchZoneRequest(User.instance.NextModuleID);
            MessageHandler.instance.send(MessageTypeID.C_PLAYER_SWITCH_ZONE_REQUEST, MessageTypeID.S_ZONE_SWITCH_VERIFYCODE_RESPONSE,
                data, LoginZone, null, true, ModuleIDType.DYNAMIC, "", TimeoutState.TIMEOUT_RETURN_LOBBY);
        }
    }

    void LoginZone(object obj)
    {
        SPlayerSwitchZoneResponse resultinfo = obj as SPlayerSwitchZoneResponse;
        // On success, the verify code from the zone switch is saved and sent with the user's guid
        // to log into the new zone.
        if (MessageErrorCodeManager.instance.CheckReturnSucess(resultinfo.getErrorCode().ToString(), MessageBoxPos.Msg))
        {
            User.instance.verifyCode = resultinfo.getVerifyCode();
            CPlayerLoginZoneRequest data = new CPlayerLoginZoneRequest(User.instance.guid, User.instance.verifyCode);
            MessageHandler.instance.send(MessageTypeID.C_PLAYER_LOGIN_ZONE_REQUEST, MessageTypeID.S_PLAYER_LOGIN_ZONE_RESULT, data, SeatVerifyRequest, null, true, ModuleIDType.GAME_TYPE_ONLY, User.instance.NextModuleID, TimeoutState.TIMEOUT_RETURN_LOBBY);
        }
    }

    void SeatVerifyRequest(object obj)
    {
        SPlayerLoginZoneResult resultinfo = obj as SPlayerLoginZoneResult;
        // After a successful zone login, the server time and the player's zone, name and level are
        // copied into User, then the seat is verified in that zone.
        if (MessageErrorCodeManager.instance.CheckReturnSucess(resultinfo.getResult().ToString(), MessageBoxPos.Msg))
        {
            User.instance.GameTime = resultinfo.getServerTime();
            SSimplePlayer player = resultinfo.getPlayer();
            // A missing player leaves the user fields unchanged but the chain still continues.
            if (player != null)
            {
                User.instance.ModuleID = player.getZoneId();
                User.instance.userData.NickName = player.getName();
                User.instance.userData.Level = player.getLevel();
            }
            CSgjsGameSeatVerifyRequest data = new CSgjsGameSeatVerifyRequest();
            data.setHalltype(User.instance.GameType);
            data.setSeatid(User.instance.seatData.CurrentSeatData.getSeatId());
            MessageHandler.instance.send(MessageTypeID.C_SGJS_GAME_SEATVERIFY_REQUEST, MessageTypeID.S_SGJS_GAME_SEATVERIFY_RESULT, data, SeatVerifyResult, null, true, ModuleIDType.DYNAMIC, "", TimeoutState.TIMEOUT_RETURN_LOBBY);
        }
    }

    void SeatVerifyResult(object obj)
    {
        SSgjsGameSeatVerifyResult resultinfo = obj as SSgjsGameSeatVerifyResult;
        // Only a successful seat verify turns on the spin-roll listener and completes the request.
        // A failure leaves Waiting set.
        if (MessageErrorCodeManager.instance.CheckReturnSucess(resultinfo.getErrorCode().ToString(), MessageBoxPos.Msg))
        {
            GameManager.instance.SetSpinRollItemListener(true);
            Server_Response(resultinfo);
        }
    }


    #endregion

    #region 離開 排隊
    /// <summary>
    /// Starts the exit chain: leave seat → LeaveZoneSwitch → switch to lobby zone →
    /// LeaveLogintoLobby → login → LeaveLoginResult. It shows waiting text 8000140 and, like
    /// DoSeatRequest, does not check Waiting.
    /// </summary>
    public void LeaveSeat(bool bKeep, string sSeatID, VoidDelegate value, System.Action callback)
    {
        UIManager.instance.SetWaitingUIshow(true, 8000140);
        m_ServerDelegate = value;
        Waiting = true;

        callBack = callback;

        var data = new CSgjsGameLeaveSeatRequest();
        data.setKeepSeat(bKeep);
        data.setHalltype(User.instance.GameType);
        data.setSeatid(sSeatID);
        MessageHandler.instance.send(MessageTypeID.C_SGJS_GAME_LEAVESEAT_REQUEST, MessageTypeID.S_SGJS_GAME_LEAVESEAT_RESULT, data, LeaveZoneSwitch, null, true, ModuleIDType.DYNAMIC, "", TimeoutState.TIMEOUT_RETURN_LOBBY);

    }

    void LeaveZoneSwitch(object obj)
    {
        SSgjsGameLeaveSeatResult result = obj as SSgjsGameLeaveSeatResult;
        // An error code of 1 is treated as success here. Any other code is passed to
        // CheckReturnSucess only to report it, and the chain stops.
        if (result.getErrorCode() == 1)
        {
            User.instance.NextModuleID = User.instance.LobbyModuleID;
            CPlayerSwitchZoneRequest data = new CPlayerSwitchZoneRequest(User.instance.NextModuleID);
            MessageHandler.instance.send(MessageTypeID.C_PLAYER_SWITCH_ZONE_REQUEST, MessageTypeID.S_ZONE_SWITCH_VERIFYCODE_RESPONSE,
                data, LeaveLogintoLobby, null, false, ModuleIDType.DYNAMIC, "", TimeoutState.TIMEOUT_RETURN_LOBBY);
        }
        else
        {
            MessageErrorCodeManager.instance.CheckReturnSucess(result.getErrorCode().ToString(), MessageBoxPos.Msg);
        }
    }

    void LeaveLogintoLobby(object obj)
    {
        SPlayerSwitchZoneResponse resultinfo = obj as SPlayerSwitchZoneResponse;
        if (MessageErrorCodeManager.instance.CheckReturnSucess(resultinfo.getErrorCode().ToString(), MessageBoxPos.Msg))
        {
            User.instance.verifyCode = resultinfo.getVerifyCode();
            // ModuleID is switched to the lobby before the login request is sent, unlike entry,
            // where it comes from the login result.
            User.instance.ModuleID = User.instance.NextModuleID;
            CPlayerLoginZoneRequest data = new CPlayerLoginZoneRequest(User.instance.guid, User.instance.verifyCode);
            MessageHandler.instance.send(MessageTypeID.C_PLAYER_LOGIN_ZONE_REQUEST, MessageTypeID.S_PLAYER_LOGIN_ZONE_RESULT, data, LeaveLoginResult, null, false, ModuleIDType.DYNAMIC, "", TimeoutState.TIMEOUT_RETURN_LOBBY);
        }
    }

    void LeaveLoginResult(object obj)
    {
        SPlayerLoginZoneResult resultinfo = obj as SPlayerLoginZoneResult;
        if (MessageErrorCodeManager.instance.CheckReturnSucess(resultinfo.getResult().ToString(), MessageBoxPos.Msg))
        {
            GameManager.instance.CheckSGNotifyNeedUpdate();
            GameManager.instance.SetSpinRollItemListener(false);
            // Clears the current seat, so seat-based calls such as AskSpinResult or AskRecord
            // would fail until a new seat is entered.
            User.instance.seatData.CurrentSeatData = null;
            User.instance.GameTime = resultinfo.getServerTime();
            SSimplePlayer player = resultinfo.getPlayer();
            if (player != null)
                User.instance.SetUserInfo(player);
            // Completes with null because no response data is passed to the caller on exit.
            Server_Response(null);
        }
    }
    #endregion

    /// <summary>
    /// Performs the same gate as Set_Response inline. The spin request carries the bet count, hall
    /// type and current seat id.
    /// </summary>
    public void AskSpinResult(int betcount, VoidDelegate value)
    {
        if (Waiting)
            return;

        m_ServerAcknowledge = MessageTypeID.S_SGJS_SPIN_RESULT;
        m_ServerDelegate = value;
        Waiting = true;

        CSgjsSpinRequest csgjsspin = new CSgjsSpinRequest();
        csgjsspin.setBetCount(betcount);
        csgjsspin.setHalltype(User.instance.GameType);
        csgjsspin.setSeatid(User.instance.seatData.CurrentSeatData.getSeatId());
        // An offline auto-play option is attached only when auto-play is on and its data is marked
        // offline.
        if (SangoController.Instance.IsAutoplay)
        {
            if (SangoController.Instance.AutoPlayData.isOfflineAutoPlay)
            {
                csgjsspin.setOfflineOption(new SGJSOfflineSpinOption(SangoController.Instance.AutoPlayData));
            }
        }
        // This is the only request here with a timeout handler and the extra argument 20. On
        // timeout, SpinTimeout resets auto-play.
        if (MessageHandler.instance != null)
            MessageHandler.instance.send(MessageTypeID.C_SGJS_SPIN_REQUEST, MessageTypeID.S_SGJS_SPIN_RESULT, csgjsspin,
                Server_Response, SpinTimeout, false, ModuleIDType.DYNAMIC, "", TimeoutState.TIMEOUT_RETURN_LOBBY_IN_GAME, 20);
    }

    public void AskScore(VoidDelegate value)
    {

        if (!Set_Response(MessageTypeID.S_SGJS_GET_SCORE_RESULT, value))
            return;

        if (MessageHandler.instance != null)
        {
            // The score request sends no payload and uses TIMEOUT_NONE.
            MessageHandler.instance.send(MessageTypeID.C_SGJS_GET_SCORE, MessageTypeID.S_SGJS_GET_SCORE_RESULT, null,
                Server_Response, null, false, ModuleIDType.DYNAMIC, "", TimeoutState.TIMEOUT_NONE);
        }
    }

    public void AskRecord(VoidDelegate value)
    {
        if (!Set_Response(MessageTypeID.S_SGJS_GAME_HISTORY_RECORD_RESULT, value))
            return;


        var data = new CSgjsGameHistoryRecordRequest();
        data.setHalltype(User.instance.GameType);
        data.setSeatid(User.instance.seatData.CurrentSeatData.getSeatId());

        if (MessageHandler.instance != null)
        {
            MessageHandler.instance.send(MessageTypeID.C_SGJS_GAME_HISTORY_RECORD_REQUEST, MessageTypeID.S_SGJS_GAME_HISTORY_RECORD_RESULT, data,
                Server_Response, null, false, ModuleIDType.DYNAMIC, "", TimeoutState.TIMEOUT_NONE);
        }
    }

    public void SendBonus_Stamp(int index, VoidDelegate value)
    {
        if (!Set_Response(MessageTypeID.S_SGJS_STAMP_SELECT_STAMP_RESULT, value))
            return;


        if (MessageHandler.instance != null)
        {
            // The chosen index is sent directly as the payload. Stamp, ball and flag picks all
            // reset auto-play through SpinTimeout if they time out.
            MessageHandler.instance.send(MessageTypeID.C_SGJS_STAMP_SELECT_STAMP, MessageTypeID.S_SGJS_STAMP_SELECT_STAMP_RESULT, index,
                Server_Response, SpinTimeout, false, ModuleIDType.DYNAMIC, "", TimeoutState.TIMEOUT_RETURN_LOBBY, 0);
        }
    }

    public void SendBonus_Ball(int index, VoidDelegate value)
    {
        if (!Set_Response(MessageTypeID.S_SGJS_BALL_SELECT_RESULT, value))
            return;

        if (MessageHandler.instance != null)
            MessageHandler.instance.send(MessageTypeID.C_SGJS_BALL_SELECT_REQUEST, MessageTypeID.S_SGJS_BALL_SELECT_RESULT, index,
                 Server_Response, SpinTimeout, false, ModuleIDType.DYNAMIC, "", TimeoutState.TIMEOUT_RETURN_LOBBY);
    }

    public void SendBonus_Flag(int index, VoidDelegate value)
    {
        if (!Set_Response(MessageTypeID.S_SGJS_FLAG_SELECT_RESULT, value))
            return;

        if (MessageHandler.instance != null)
            MessageHandler.instance.send(MessageTypeID.C_SGJS_FLAG_SELECT_REQUEST, MessageTypeID.S_SGJS_FLAG_SELECT_RESULT, index,
                 Server_Response, SpinTimeout, false, ModuleIDType.DYNAMIC, "", TimeoutState.TIMEOUT_RETURN_LOBBY);
    }


    /// <summary>
    /// Used as the timeout callback; the timeout object is ignored.
    /// </summary>
    void SpinTimeout(object obj)
    {
        SangoController.Instance.ResetAutoPlay();
    }
    #endregion
}
