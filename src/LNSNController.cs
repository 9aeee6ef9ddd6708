/*
 * Takes a player from a slot table back to the lobby in three message round trips. SendLeave sends
 * the leave request; LiveResponse takes its reply and asks to switch to the lobby module;
 * SwitchZone takes that reply and logs in to the new zone. The caller chains the steps through the
 * onEnd callbacks, and each step passes on the raw server reply. LiveResponse must run before
 * SwitchZone, because it sets User.NextModuleID, which SwitchZone commits to ModuleID.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class LNSNController : InstanceMaker<LNSNController>
{
	public void SendLeave(bool keepSeat,string sSeatID, Action<object> onEnd)
	{
		SlotGameLeaveRequest request = new SlotGameLeaveRequest();
		request.setIskeep(keepSeat);	
		request.setSeatid(sSeatID);
		request.setHalltype(User.instance.GameType);	// 水滸傳類型

		MessageHandler.instance.send(MessageTypeID.C_SLOT_GAMELEAVE,
			MessageTypeID.S_SLOT_GAMELEAVEBACK,
			request,
			(value) => {
                onEnd(value);

			},
			null,
			true);
	}

    public void LiveResponse(object obj, Action<object> onEnd)
    {
        SlotGameLeaveResponse response = obj as SlotGameLeaveResponse;
        // Error code 1 is the only code treated as a successful leave. Any other code is shown
        // through MessageErrorCodeManager, and the chain stops without calling onEnd.
        if (response.getErrorCode() == 1)
        {
            User.instance.NextModuleID = User.instance.LobbyModuleID;

            CPlayerSwitchZoneRequest Switchrequest = new CPlayerSwitchZoneRequest(User.instance.NextModuleID);

            MessageHandler.instance.send(MessageTypeID.C_PLAYER_SWITCH_ZONE_REQUEST
                                                , MessageTypeID.S_ZONE_SWITCH_VERIFYCODE_RESPONSE
                                                , Switchrequest
                                                , (value) =>
                                                {
                                                    onEnd(value);
                                                }
                                                , null
                                                , false);
        }
        else
        {
            MessageErrorCodeManager.instance.CheckReturnSucess(response.getErrorCode().ToString(), MessageBoxPos.Msg);
        }
    }

    public void SwitchZone(object obj ,Action<object> onEnd)
    {
        // obj must be an SPlayerSwitchZoneResponse; any other type casts to null, and the
        // getErrorCode call then throws.
        SPlayerSwitchZoneResponse response = obj as SPlayerSwitchZoneResponse;
        if (MessageErrorCodeManager.instance.CheckReturnSucess(response.getErrorCode().ToString(), MessageBoxPos.Msg))
        {
            User.instance.verifyCode = response.getVerifyCode();
            User.instance.ModuleID = User.instance.NextModuleID;


            // The login uses the verify code just stored from the switch reply.
            CPlayerLoginZoneRequest Loginrequest = new CPlayerLoginZoneRequest(User.instance.guid, User.instance.verifyCode);

            MessageHandler.instance.send(MessageTypeID.C_PLAYER_LOGIN_ZONE_REQUEST
                                            , MessageTypeID.S_PLAYER_LOGIN_ZONE_RESULT
                                            , Loginrequest
                                            , (value) =>
                                            {
                                                onEnd(value);
                                            },
                                            null,
                                            false);
        }
    }
}
