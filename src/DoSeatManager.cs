/*
 * Runs the seat-entry and seat-leave network flows for slot-style games as coroutines hosted on
 * GameMain. The generic DoSeat and LeaveSeat wrappers pick the request types and message IDs and
 * wrap the caller's callback with NormalDoSeatCallBack, which opens the game UI, or
 * NormalSeatLeaveCallBack, which hides it. They then hand off to StartDoSeat or StartLeaveSeat.
 * The DoSeat coroutine sends the seat request and stores the returned seat and machine ids,
 * switches zone through ChangeZone, then sends a verify request whose response goes to the
 * callback. LeaveSeat sends the leave request, switches to the lobby module, clears the current
 * seat data and calls the callback. ChangeZone sends switch-zone, stores the verify code, logs
 * into the zone with it, and records server time and player info. Any failing step stops the flow
 * without calling the callback.
 */
using UnityEngine;
using System.Collections;
using System;
using DG.Tweening;

public class DoSeatManager : InstanceMaker<DoSeatManager> {

    /// <summary>
    /// DoSeat
    /// </summary>
    /// <param name="GameNameUI">TApe.GameUINC</param>
    /// <param name="gainRateID"></param>
    /// <param name="seatID"></param>
    /// <param name="callback"></param>
    //默认值是Slot的SDM_DOSEAT_BACK之类 
    public void DoSeat<GameNameUI, SMGDHDoSeatResponse,CDMGameNameDoSeatRequest,CGAMENAMEGameSeatVerifyRequest>(
        MessageTypeID SDM_GAMENAME_DOSEAT_BACK
        , int gainRateID
        , string seatID
        , Action<object> callback
        , MessageTypeID C_GAMENAME_MACHINE_SEAT
        , MessageTypeID C_GAMENAME_GAME_SEATVERIFY
        , MessageTypeID S_GAMENAME_GAME_SETATVERIFY_RESPONSEFORCLIENT
        ) where GameNameUI : UIBase, new()
        where CDMGameNameDoSeatRequest : ISlotBasicDMMessageRequest, IQuickEnterSeat
    {
        // With no caller callback only the game UI is opened. Otherwise the two-argument overload
        // opens it and then invokes the caller's callback with the same result.
        StartDoSeat(
            SDM_GAMENAME_DOSEAT_BACK
            , typeof(CDMGameNameDoSeatRequest)
            , gainRateID
            , seatID
            , callback == null
                ? new Action<object>(NormalDoSeatCallBack<GameNameUI>)
                : (o =>
                {
                    NormalDoSeatCallBack<GameNameUI>(o, callback);
                })
            , typeof(CGAMENAMEGameSeatVerifyRequest)
            , C_GAMENAME_MACHINE_SEAT
            , C_GAMENAME_GAME_SEATVERIFY
            , S_GAMENAME_GAME_SETATVERIFY_RESPONSEFORCLIENT
            );
    }

    //预设设定Slot的MessageTypeID,可以在callback前插入Action
    public void DoSeat<GameNameUI, SMGDHDoSeatResponse>(
        MessageTypeID SDM_GAMENAME_DOSEAT_BACK
        , int gainRateID
        , string seatID
        , Action<object> callback = null
        , MessageTypeID CDM_GameName_DOSEAT = MessageTypeID.C_SLOT_DM_DOSEAT
        , MessageTypeID C_SLOT_DOSEAT_VERIFY = MessageTypeID.C_SLOT_DOSEAT_VERIFY
        , MessageTypeID S_SLOT_DOSEAT_VERIFY_BACK = MessageTypeID.S_SLOT_DOSEAT_VERIFY_BACK
        ) where GameNameUI : UIBase, new()
    {
        // This overload always builds SDMDoSeatRequest and SlotGameDoSeatVerifyRequest messages,
        // whatever GameNameUI is; only the message IDs can be overridden.
        StartDoSeat(
          SDM_GAMENAME_DOSEAT_BACK
          , typeof(SDMDoSeatRequest)
          , gainRateID
          , seatID
          , callback == null
                ? new Action<object>(NormalDoSeatCallBack<GameNameUI>)
                : (o =>
                {
                    NormalDoSeatCallBack<GameNameUI>(o, callback);
                })
          , typeof(SlotGameDoSeatVerifyRequest)
          , CDM_GameName_DOSEAT
          , C_SLOT_DOSEAT_VERIFY
          , S_SLOT_DOSEAT_VERIFY_BACK    
          );
    }

    //預設設定Slot的MessageTypeID
    public void LeaveSeat<GameNameUI>(
       bool keep
       , string seatID
       , Action callback
       , MessageTypeID C_GAMENAME_GAME_LEAVESEAT = MessageTypeID.C_SLOT_GAMELEAVE
       , MessageTypeID S_GAMENAME_GAME_LEAVESEAT = MessageTypeID.S_SLOT_GAMELEAVEBACK
       ) where GameNameUI : UIBase, new()
    {
        // Uses SlotGameLeaveRequest as the leave message type.
        LeaveSeat<GameNameUI, SlotGameLeaveRequest>(keep, seatID, callback, C_GAMENAME_GAME_LEAVESEAT, S_GAMENAME_GAME_LEAVESEAT);
    }

    public void LeaveSeat<GameNameUI,CGAMENAMEGameLeaveSeatRequest>(
       bool keep
       , string seatID
       , Action callback
       , MessageTypeID C_GAMENAME_GAME_LEAVESEAT = MessageTypeID.C_SLOT_GAMELEAVE
       , MessageTypeID S_GAMENAME_GAME_LEAVESEAT = MessageTypeID.S_SLOT_GAMELEAVEBACK
    ) where  GameNameUI : UIBase, new()
      where CGAMENAMEGameLeaveSeatRequest : ISlotBasicGameMessageRequest, IIsKeep
    {
        // The delegates are combined in order: the game UI is hidden first, then the caller's
        // callback runs. A null callback leaves only the hide step.
        Action endCallback=new Action(NormalSeatLeaveCallBack<GameNameUI>);
        endCallback += callback;
        StartLeaveSeat(
         keep
         , seatID
         , endCallback
         , typeof(CGAMENAMEGameLeaveSeatRequest)
         , C_GAMENAME_GAME_LEAVESEAT
         , S_GAMENAME_GAME_LEAVESEAT
         );
    }

    #region NormalCallBack

    //suppose gameNameUI : UITape.GameUINC
    /// <summary>
    /// 使用Reflection做Generic initialial
    /// ex: GameNameUI 是 UITape.GameUINC
    /// 會做 NormalDoSeatCallBack<UITape.GameUINC>(result)
    /// </summary>
    /// <param name="GameNameUI">ui class name with namespace</param>
    /// <param name="result">Seat get</param>
    public static void NormalDoSeatCallBackByName(string GameNameUI,object result)
    {
        // The name must resolve through Type.GetType, e.g. a namespace-qualified type name in a
        // loadable assembly.
        Type type = Type.GetType(GameNameUI);

        var methodInfo = typeof(DoSeatManager).GetMethod("NormalDoSeatCallBack", new System.Type[] { type });
        methodInfo = methodInfo.MakeGenericMethod(type);
        // The method is static, so Invoke is given a null target and the result as its single
        // argument.
        methodInfo.Invoke(null, new object[] { result });
    }

    public static void NormalDoSeatCallBack<GameNameUI>(object result) where GameNameUI : UIBase, new()
    {
        //用 tape.GameName 實作靜態function NormalDoSeatCallBack<T>() where T : IUI
        AudioDataControler.Instance.LoadAudio(User.instance.GameName, () =>
        {
            UIManager.instance.GetUI<LoadingUI>(true).hideUI();
            // The result reaches the UI twice: through OnBeforeShow and as the show argument.
            UIManager.instance.AsyShowUI<GameNameUI>((ui) => ui.OnBeforeShow(result), true, result);
        });
    }

    public static void NormalDoSeatCallBack<GameNameUI>(object result, Action<object> callback) where GameNameUI : UIBase, new()
    {
        AudioDataControler.Instance.LoadAudio(User.instance.GameName, () =>
        {
            UIManager.instance.GetUI<LoadingUI>(true).hideUI();
				LoadingCanvasControler.Instance.HideLoading ();

                // The intro-video branch needs both the first-loading flag and a video entry for
                // the current module's game type.
                string currentGameType = ScenceMoveControl.GetGameTypeFromModuleID(User.instance.CurrentModuleID);
                if (User.instance.VideoOnFirstLoading && TapeData.VideoLibrary.ContainsKey(currentGameType))
                {
                    if (VideoAnimatorUI.Instance != null)
                    {
                        VideoAnimatorUI.Instance.ShowAndContinue();
                    }
                    // Audio action 246 is played before the code decides whether the video plays
                    // or the UI opens directly.
                    AudioVideoManager.instance.AudioPlayAction(246);
                    // The intro video clicks and the delayed UI opening run only while the
                    // "VideoPlayTape" pref is not 1. When it is 1, or no video UI exists, the
                    // game UI opens directly.
                    if (VideoAnimatorUI.Instance == null || PlayerPrefs.GetInt("VideoPlayTape") == 1)
                    {
                        LoadingCanvasControler.HideReturn();
                        UIManager.instance.AsyShowUI<GameNameUI>((ui) =>
                        {
                            ui.OnBeforeShow(result);
                            callback(result);
                        }, true);
                    }
                    else
                    {
                        // Three click entries are queued at 0, 6 and 9. Only the last carries the
                        // action that opens the game UI, stops audio action 247 and hides the
                        // return control.
                        VideoAnimatorUI.Instance.AddClick(0);
                        VideoAnimatorUI.Instance.AddClick(6f);
						VideoAnimatorUI.Instance.AddClickAndRun (9f, () => {
                            UIManager.instance.AsyShowUI<GameNameUI>((ui) =>
                            {
                                ui.OnBeforeShow(result);
                                callback(result);
                            }, true);
                            AudioVideoManager.instance.AudioStopAction(247);
                            LoadingCanvasControler.HideReturn();
						});
                    }                       
                }
                else
                {
                    // Without the intro video the return control is hidden and the game UI opens
                    // at once. The caller's callback runs inside the show callback, after
                    // OnBeforeShow.
                    LoadingCanvasControler.HideReturn();
                    UIManager.instance.AsyShowUI<GameNameUI>((ui) =>
                    {
                        ui.OnBeforeShow(result);
                        callback(result);
                    }, true);
                }                
			//已从UI功能上砍掉两个browse按钮
			PlayerPrefs.SetInt ("TwoBrowseLastGame", 1);
        });
    }

    public static void NormalSeatLeaveCallBack<GameNameUI>() where GameNameUI : UIBase, new()
    {
        //用 tape.GameName 實作靜態function NormalSeatLeaveCallBack<GameNameUI>()
        UIManager.instance.GetUI<GameNameUI>(true).hideUI();
    }
    //后网厅加入GOLOBBY
    public static void NormalSeatLeaveCallBack<GameNameUI>(bool goLobby) where GameNameUI : UIBase, new()
    {
        //用 tape.GameName 實作靜態function NormalSeatLeaveCallBack<GameNameUI>()
        UIManager.instance.GetUI<GameNameUI>(true).hideUI();
        // goLobby maps to OutType 1 and false maps to 0. The lobby UI is made visible only in the
        // true case.
        LobbyToGameManager.Instance.lobbyToGameNow.Out((LobbyToGame.OutType)( goLobby?1:0 ));
        if (goLobby)
        {
            UIManager.instance.GetUI<MainStageUI>(true).SetLobbyUIVisible(true);
        }
    }
    #endregion

    //預設用Slot的DoSeat
    public void StartDoSeat(
        MessageTypeID SDM_GameName_DOSEAT_BACK
       , Type CDMGameNameDoSeatRequest
       , int gainRateID
       , string seatid
       , Action<object> callback
       , Type slotBasicGameMessageRequest
       , MessageTypeID CDM_GameName_DOSEAT = MessageTypeID.C_SLOT_DM_DOSEAT
       , MessageTypeID C_SLOT_DOSEAT_VERIFY = MessageTypeID.C_SLOT_DOSEAT_VERIFY
       , MessageTypeID S_SLOT_DOSEAT_VERIFY_BACK = MessageTypeID.S_SLOT_DOSEAT_VERIFY_BACK
       )
    {
        // User.GameName and User.GameType are read here, at start time, and passed into the
        // coroutine.
        GameMain.instance.StartCoroutine(
                 DoSeat(
                 SDM_GameName_DOSEAT_BACK
                 , CDMGameNameDoSeatRequest
                 , User.instance.GameName
                 , User.instance.GameType
                 , gainRateID
                 , seatid
                 , callback
                 , slotBasicGameMessageRequest
                 , CDM_GameName_DOSEAT
                 , C_SLOT_DOSEAT_VERIFY
                 , S_SLOT_DOSEAT_VERIFY_BACK
                 )
         );
    }

    public void StartLeaveSeat(
        bool keep
        , string seatID
        , Action callBack
        , Type SlotGameLeaveRequest = null
        , MessageTypeID C_GAMENAME_GAME_LEAVESEAT = MessageTypeID.C_SLOT_GAMELEAVE
        , MessageTypeID S_GAMENAME_GAME_LEAVESEAT = MessageTypeID.S_SLOT_GAMELEAVEBACK)
    {
        GameMain.instance.StartCoroutine(
             LeaveSeat(
                    SlotGameLeaveRequest ?? typeof(SlotGameLeaveRequest), keep, seatID, callBack, C_GAMENAME_GAME_LEAVESEAT, S_GAMENAME_GAME_LEAVESEAT)
                    );
    }

    //默認用Slot,同時Connect SDM_GACE&
    public IEnumerator DoSeat(
       MessageTypeID SDM_GameName_DOSEAT_BACK
       , Type CDMGameNameDoSeatRequest
       , string gamename
       , string halltype
       , int gainRateID
       , string seatid
       , Action<object> callback
       , Type slotBasicGameMessageRequest
       , MessageTypeID CDM_GameName_DOSEAT = MessageTypeID.C_SLOT_DM_DOSEAT
       , MessageTypeID C_SLOT_DOSEAT_VERIFY = MessageTypeID.C_SLOT_DOSEAT_VERIFY
       , MessageTypeID S_SLOT_DOSEAT_VERIFY_BACK = MessageTypeID.S_SLOT_DOSEAT_VERIFY_BACK)
    {

        // The request is built by reflection. The type needs a parameterless constructor, must
        // derive from SlotBasicDMMessageRequest and must implement IGainRateID, or a cast below
        // throws.
        object message = Activator.CreateInstance(CDMGameNameDoSeatRequest);
        ((SlotBasicDMMessageRequest)message).setGamename(gamename);
        ((SlotBasicDMMessageRequest)message).setHalltype(halltype);
        ((SlotBasicDMMessageRequest)message).setSeatid(seatid);
        ((IGainRateID)message).setGainRateID(gainRateID);
        MessageHandler.Send send = null;
        // Yielding the Send waits for the paired response message, which send.result then holds.
        yield return send = new MessageHandler.Send(CDM_GameName_DOSEAT, SDM_GameName_DOSEAT_BACK, message);

        var result = (ISDMGameNameDoSeatResponse)send.result;

        // On a failed error code the loading canvas is hidden and the flow stops. No seat data is
        // stored and the callback is not called.
        if (!MessageErrorCodeManager.instance.CheckReturnSucess(result.getErrorCode().ToString(), MessageBoxPos.Msg))
        {
            LoadingCanvasControler.Instance.HideLoading();
            yield break;
        }
        // The seat id from the response is stored as the current seat.
        User.instance.seatData.CurrentSeatData.setSeatId(result.getSeatID());
        User.instance.seatData.CurrentSeatData.setMachineid(result.getMachineid());

        //讀取Slot換場景(原網站登入1032驗證結果)
        #region 換場景
        int errorcode = -1;

        // errorcode keeps its -1 value unless ChangeZone reports a failure through the lambda, so
        // -1 here means the zone switch and zone login both succeeded.
        yield return ChangeZone(
            User.instance.LobbyModuleID,
            (outErrorCode) =>
            {
                errorcode = outErrorCode;
            });

        if (errorcode != -1)
        {
            LoadingCanvasControler.Instance.HideLoading();
            yield break;
        }
        #endregion

        // The verify message carries the seat id passed in by the caller, not the one from the
        // response.
        object slotBasicGameMessage = Activator.CreateInstance(slotBasicGameMessageRequest);
        ((ISlotBasicGameMessageRequest)slotBasicGameMessage).setSeatId(seatid);
        ((ISlotBasicGameMessageRequest)slotBasicGameMessage).setHalltype(halltype);

        yield return send = new MessageHandler.Send(C_SLOT_DOSEAT_VERIFY, S_SLOT_DOSEAT_VERIFY_BACK, slotBasicGameMessage);
        var SlotGame_DoSeatResult = send.result as ISlotGameDoSeatVerifyResponse;

        // The loading canvas is hidden before the result check, so both success and failure clear
        // it.
        LoadingCanvasControler.Instance.HideLoading();

        if (!MessageErrorCodeManager.instance.CheckReturnSucess(SlotGame_DoSeatResult.getErrorCode().ToString(), MessageBoxPos.Msg)) yield break;
        // The seat list closes only on a successful verify, just before the callback receives the
        // verify response.
        UIManager.instance.HideUI<SeatListUI>();

        // The callback gets the verify response, which the game screens read.
        if (callback != null)
            callback(SlotGame_DoSeatResult);
    }

    //默認用Slot的LeaveSeat
    public IEnumerator LeaveSeat(
        Type SlotGameLeaveRequest
        , bool keep
        , string seatID
        , Action callBack
        , MessageTypeID C_GAMENAME_GAME_LEAVESEAT = MessageTypeID.C_SLOT_GAMELEAVE
        , MessageTypeID S_GAMENAME_GAME_LEAVESEAT = MessageTypeID.S_SLOT_GAMELEAVEBACK)
    {
        // Spin-roll item events are switched off before the leave request goes out.
        GameManager.instance.SetSpinRollItemListener(false);

        object message = null;
        MessageHandler.Send send = null;

        message = Activator.CreateInstance(SlotGameLeaveRequest);

        ((IIsKeep)message).setIskeep(keep);
        ((ISlotBasicGameMessageRequest)message).setSeatId(seatID);
        ((ISlotBasicGameMessageRequest)message).setHalltype(User.instance.GameType);
        // The leave request uses the DYNAMIC module type and the return-to-lobby timeout state.
        yield return send = new MessageHandler.Send(C_GAMENAME_GAME_LEAVESEAT,
                                             S_GAMENAME_GAME_LEAVESEAT, message, true,
                                             ModuleIDType.DYNAMIC, string.Empty, TimeoutState.TIMEOUT_RETURN_LOBBY);

        var result = (ISlotGameLeaveResponse)send.result;

        // On failure the flow stops with the current seat data kept and without calling the
        // callback.
        if (!MessageErrorCodeManager.instance.CheckReturnSucess(result.getErrorCode().ToString(), MessageBoxPos.Msg)) yield break;

        //讀取Slot換場景(原網站登入1036驗證結果)
        #region 換場景

        int errorCode = -1;
        yield return ChangeZone(
            User.instance.LobbyModuleID,
            (outErrorCode) =>
            {
                errorCode = outErrorCode;
            });

        if (errorCode != -1)
        {
            yield break;
        }
        #endregion

        // Runs only after the zone switch succeeded.
        GameManager.instance.CheckSGNotifyNeedUpdate();
        GameManager.instance.SetSpinRollItemListener(false);
        // Seat data is cleared before callBack, so callbacks see no current seat.
        User.instance.seatData.CurrentSeatData = null;
        callBack();
    }

    IEnumerator ChangeZone(string ModuleID, Action<int> outErrorCode, MessageHandler.Send send = null)
    {
        string moduleID = ModuleID;
        // NextModuleID is set first because the zone login below sends it as the target module.
        User.instance.NextModuleID = moduleID;
        //a.	PlayerSwitchZone For Slot 21125

        CPlayerSwitchZoneRequest changeZoneMessage = new CPlayerSwitchZoneRequest(moduleID);
        yield return send = new MessageHandler.Send(MessageTypeID.C_PLAYER_SWITCH_ZONE_REQUEST, MessageTypeID.S_ZONE_SWITCH_VERIFYCODE_RESPONSE, changeZoneMessage, false);
        SPlayerSwitchZoneResponse switchZoneResponse = (SPlayerSwitchZoneResponse)send.result;

        if (!MessageErrorCodeManager.instance.CheckReturnSucess(switchZoneResponse.getErrorCode().ToString(), MessageBoxPos.Msg))
        {
            // The error code is handed back through outErrorCode; any value other than -1 makes
            // the caller stop.
            outErrorCode(switchZoneResponse.getErrorCode());
            yield break;
        }

        #region VerifyCodeForDoSeatVerify

        // The verify code from the switch response is what the zone login below must present.
        User.instance.verifyCode = switchZoneResponse.getVerifyCode();         //<--- SlotVerifyCode From SLOT_GC_PlayerSwitchZone_BACK

        //1025驗證玩家回應
        //a.	PlayerLoginZone101	1025
        SPlayerLoginZoneResult loginZoneResult;
        // The login pairs the user's guid with the fresh verify code.
        CPlayerLoginZoneRequest loginZoneRequest = new CPlayerLoginZoneRequest(User.instance.guid, User.instance.verifyCode);
        yield return send = new MessageHandler.Send(MessageTypeID.C_PLAYER_LOGIN_ZONE_REQUEST,
                                             MessageTypeID.S_PLAYER_LOGIN_ZONE_RESULT,
                                             loginZoneRequest,
                                             false,
                                             ModuleIDType.GAME_TYPE_ONLY,
                                             User.instance.NextModuleID);

        loginZoneResult = (SPlayerLoginZoneResult)send.result;

        if (!MessageErrorCodeManager.instance.CheckReturnSucess(loginZoneResult.getResult().ToString(), MessageBoxPos.Msg))
        {
            outErrorCode(loginZoneResult.getResult());
            yield break;
        }
        #endregion

        // The server time from the zone login is stored on the user.
        User.instance.GameTime = loginZoneResult.getServerTime();
        SSimplePlayer simplePlayer = loginZoneResult.getPlayer();
        // Player info is applied only when the login result includes it.
        if (simplePlayer != null)
        {
            User.instance.SetUserInfo(simplePlayer);
        }
    }
}
;
