/*
 * Runs the stage between account login and pre-download. init picks a path from the trial flags
 * and the stored role count: request the player list, open character creation, or open selection.
 * It also listens for zone errors and the heartbeat period. The login chain runs LoginGame, which
 * checks guid and token, then CharacterLoginRequest. Its response stores the verify code and zone,
 * and LoginLobby then sends the zone login. A successful result stores the player and server time
 * and goNextStage moves to pre-download. Each failure in the chain calls backToLogin with its own
 * error tag.
 */
using DG.Tweening;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

public class CreatePlayerStage : BasicStage
{
	/// <summary>
	/// The three UI fields are created in init and used by the open methods afterwards.
	/// </summary>
	private CreatePlayerUI m_createPlayerUI;

	private SelectPlayerUI m_selectPlayerUI;

	private PhotoTakerUI m_photoTakerUI;

	public CreatePlayerStage()
	{
	}

	public override void init(ChangeStageParamater param)
	{
		// The waiting indicator and any message box left over from login are hidden first.
		UIManager.instance.SetWaitingUIshow(false, 0, false, 0f);
		UIManager.instance.HideUI<MessageBoxUI>();
		// The heartbeat starts here; backToLogin and goBackLoginStage stop it.
		GameMain.instance.setHeartBeat(true);
		MessageHandler.instance.AddBoradcastListener(MessageTypeID.S_LOGIN_ZONE_ERROR, Receive_S_LOGIN_ZONE_ERROR);
		MessageHandler.instance.AddBoradcastListener(MessageTypeID.S_PERIOD_SYNC_INFO, Receive_S_PERIOD_SYNC_INFO);
		m_selectPlayerUI = UIManager.instance.InitUIUnit<SelectPlayerUI>();
		m_createPlayerUI = UIManager.instance.InitUIUnit<CreatePlayerUI>();
		m_photoTakerUI = UIManager.instance.InitUIUnit<PhotoTakerUI>();

		// An auto-registering trial account skips both screens and goes straight to the player
		// list request.
		if (LoginManager.instance.trialAccount_AutoRegister)
		{
			m_selectPlayerUI.PlayerListRequest();
			return;
		}

		// An empty role count or "0" means the account has no character yet.
		if (string.IsNullOrEmpty(LoginConfig.userRoleCount) || LoginConfig.userRoleCount == "0")
		{
			// 創角流程被關閉Test帳號自動建立新角色
			if (User.instance.trialAccount)
			{
				Debuger.Log("CreatePlayerStage init : trialAccount, request PlayerListRequest");
				m_selectPlayerUI.PlayerListRequest();
				return;
			}

			Debuger.Log("CreatePlayerStage init : OpenCreatePlayerUI");
			OpenCreatePlayerUI(false);
		}
		else
		{
			// 角色頁面轉換保留功能
			Debuger.Log("CreatePlayerStage init : OpenSelectPlayerUI");
			OpenSelectPlayerUI();
		}
	}

	public override void suspend()
	{
	}

	public override void resume()
	{
	}

	public override void draw()
	{
	}

	public override void update(float deltaTime)
	{
	}

	public override bool HandleEvent(GameEventArgs evt)
	{
		return true;
	}

	private void BackToLoginStage(object obj)
	{
		// Disconnects with a source tag made of the class name and 70, as in
		// "CreatePlayerStage:70".
		MessageHandler.instance.SocketDisconnect_Form_EverySTAGE(string.Format("{0}:{1}", this.GetType().Name, 70), ChangeStageParamater.Value.NONE);
	}

	public override void goNextStage()
	{
		Debuger.Log("CreatePlayerStage changeto PreDownloadStage");
		ChangeStageParamater param = new ChangeStageParamater(StageType.STAGE_CREATE_PLAYER, ChangeStageParamater.Value.NONE);
		// The stage changes first. A custom image flagged for a new role is uploaded afterwards.
		StageManager.instance.changeStage(StageType.STAGE_PREDOWNLOAD, param, true, new string[0]);
		PhotoTakerUI ui = UIManager.instance.GetUI<PhotoTakerUI>(true);
		if (ui.IsNewRoleUploadImg)
		{
			ui.UploadCustomImg(null);
		}
	}

	public void goBackLoginStage()
	{
		ChangeStageParamater param = new ChangeStageParamater(StageType.STAGE_CREATE_PLAYER, ChangeStageParamater.Value.NONE);
		StageManager.instance.changeStage(StageType.STAGE_LOGIN, param, true, new string[0]);
		GameMain.instance.setHeartBeat(false);
		FacebookController.Instance.CallFBLogout();
		FacebookController.Instance.ClearUserData();
		// The steps run in this order: leave the stage, stop the heartbeat, log out of Facebook
		// and clear its data, then disconnect.
		MessageAction.Disconnect();
	}

	public void OpenCreatePlayerUI(bool fromSelect)
	{
		m_createPlayerUI.SetCreateFromSelect(fromSelect);
		m_createPlayerUI.showUI();
		m_selectPlayerUI.hideUI();

		UIManager.instance.HideUI<LoginUI>();
		UIManager.instance.HideUI<RegisterUI>();
		UIManager.instance.HideUI<LoadingUI>();
		UIManager.instance.SetWaitingUIshow(false, 0, false, 0f);
		// Enter confirms the name on whichever creation page is active and ends text input mode;
		// if neither page is active it does nothing.
		HotKeyManager.GameHotKey[HotKeyManager.HotKey.Enter] = delegate ()
		{
                if (m_createPlayerUI.m_FirstUserPage.activeSelf)
                {
                    AudioManager.instance.EffectSound_Play(EffectSound.UI_Pick);
                    m_createPlayerUI.CheckPlayerName(m_createPlayerUI.m_FirstPage_ConfirmBtn);
                    HotKeyManager.TextInput = false;
                }
                else if (m_createPlayerUI.m_ForemSelectPage.activeSelf)
                {
                    AudioManager.instance.EffectSound_Play(EffectSound.UI_Pick);
                    m_createPlayerUI.CheckPlayerName(m_createPlayerUI.m_ForemSelectPage_ConfirmBtn);
                    HotKeyManager.TextInput = false;
                }
		};
	}

	public void OpenSelectPlayerUI()
	{
		Debuger.Log("CreatePlayerStage OpenSelectPlayerUI : MessageHandler IsReconnect = " + MessageHandler.instance.IsReconnect);

		// Without a reconnect the player list is requested; only the reconnect path reuses
		// ReconnectGUID.
		if (!MessageHandler.instance.IsReconnect)
		{
			m_selectPlayerUI.PlayerListRequest();
			return;
		}

		// The flag is cleared first, so this reconnect handling runs only once.
		MessageHandler.instance.IsReconnect = false;

		if (MessageHandler.instance.ReconnectGUID != null)
		{
			User.instance.guid = MessageHandler.instance.ReconnectGUID;
			Debuger.Log("CreatePlayerStage OpenSelectPlayerUI : User.instance.guid = " + User.instance.guid);
			LoginGame();
		}
		else
		{
			Debuger.Log("CreatePlayerStage OpenSelectPlayerUI : MessageHandler.instance.ReconnectGUID is null. ");
			GameMain.instance.setHeartBeat(false);
			// With no saved GUID the reconnect cannot log in, so the heartbeat stops and the
			// socket disconnects.
			MessageHandler.instance.SocketDisconnect_Form_EverySTAGE(string.Format("{0}:{1}", this.GetType().Name, 137), ChangeStageParamater.Value.NONE);
		}
	}

	public void LoginGame()
	{
		// The waiting indicator (string 9000167, 20 seconds) is shown before the checks;
		// backToLogin hides it again on failure.
		UIManager.instance.SetWaitingUIshow(true, 9000167, false, 20f);

		if (User.instance.guid == null)
		{
			Debuger.LogWarning("CreatePlayerStage LoginGame : User.instance.guid is null");
			this.backToLogin("error_5");
			return;
		}

		if (string.IsNullOrEmpty(LoginConfig.userReconnectToken))
		{
			Debuger.LogWarning("CreatePlayerStage LoginGame : LoginConfig.userReconnectToken is null");
			this.backToLogin("error_6");
			return;
		}

		Debuger.Log("CreatePlayerStage LoginGame : CharacterLoginRequest");
		CharacterLoginRequest();
	}

	private void CharacterLoginRequest()
	{
		// 帳號登入完成，取得使用者資料將帳號連進遊戲
		bool send_result = MessageHandler.instance.send(MessageTypeID.C_ACCOUNT_CHARACTER_LOGIN_REQUEST, MessageTypeID.S_ACCOUNT_CHARACTER_LOGIN_RESPONSE, new CAccountCharacterLoginRequest(User.instance.guid, LoginConfig.userReconnectToken), Receive_S_ACCOUNT_CHARACTER_LOGIN_RESPONSE, LoginTimeOutCB, true, ModuleIDType.DYNAMIC, string.Empty, TimeoutState.TIMEOUT_NONE, 0f);
		// A false result means the request was not sent (error_0); a timeout reaches
		// LoginTimeOutCB instead (error_1).
		if (!send_result)
		{
			Debuger.LogError("Request C_PLAYER_LOGIN_ZONE_REQUEST send fail.");
			this.backToLogin("error_0");
		}
	}

	public void LoginLobby()
	{
		// The verify code comes from the character login response; an empty code ends with
		// error_3.
		if (!string.IsNullOrEmpty(User.instance.verifyCode))
		{
			MessageHandler.instance.send(MessageTypeID.C_PLAYER_LOGIN_ZONE_REQUEST, MessageTypeID.S_PLAYER_LOGIN_ZONE_RESULT, new CPlayerLoginZoneRequest(User.instance.guid, User.instance.verifyCode), Receive_S_PLAYER_LOGIN_ZONE_RESULT, null, false, ModuleIDType.DYNAMIC, string.Empty, TimeoutState.TIMEOUT_NONE, 0f);
		}
		else
		{
			Debuger.LogError("LoginLobby Error VerifyCode is null or empty.");
			this.backToLogin("error_3");
		}
		
	}

	private void Receive_S_ACCOUNT_CHARACTER_LOGIN_RESPONSE(object obj)
	{
		SAccountCharacterLoginResponse sAccountCharacterLoginResponse = obj as SAccountCharacterLoginResponse;
		if (sAccountCharacterLoginResponse != null)
		{
			// The verify code is stored and LoginLobby runs even when the response carries no
			// player.
			User.instance.verifyCode = sAccountCharacterLoginResponse.getVerifyCode();

			SSimplePlayer sSimplePlayer = sAccountCharacterLoginResponse.getSPlayer();
			if (sSimplePlayer != null)
			{
				// The zone id is stored as the lobby module, the current module and
				// MessageAction's lobby module.
				User.instance.LobbyModuleID = sSimplePlayer.getZoneId();
				User.instance.ModuleID = sSimplePlayer.getZoneId();
				MessageAction.moduleID_lobby = sSimplePlayer.getZoneId();
				InstanceMaker<GameLimitInfo>.Instance.SetLimitState(sSimplePlayer, true);
			}

			LoginLobby();
		}
		else
		{
			Debuger.LogError("Receive S_ACCOUNT_CHARACTER_LOGIN_RESPONSE Error response is null.");
			this.backToLogin("error_2");
		}
	}

	private void Receive_S_LOGIN_ZONE_ERROR(object obj)
	{
		// The payload is unboxed as an int; only 5 and 0 are logged, and other values are ignored.
		int num = (int)obj;
		if (num == 5)
		{
			Debuger.LogError("Zone Full !!!!");
		}
		else if (num == 0)
		{
			Debuger.LogError("Zone is not exit !!!");
		}
	}

	private void Receive_S_PERIOD_SYNC_INFO(object obj)
	{
		// The period arrives in milliseconds; for example 30000 becomes 30 seconds.
		User.instance.HeartBeatTime = Convert.ToInt32(obj) / 1000f;
	}

	private void Receive_S_PLAYER_LOGIN_ZONE_RESULT(object obj)
	{
		SPlayerLoginZoneResult sPlayerLoginZoneResult = obj as SPlayerLoginZoneResult;
		if (sPlayerLoginZoneResult == null)
		{
			Debuger.LogError("Receive S_PLAYER_LOGIN_ZONE_RESULT Error response is null.");
			this.backToLogin("error_4");
			return;
		}
		// When the result is not a success, nothing more runs here and the stage stays where it
		// is.
		if (MessageErrorCodeManager.instance.CheckReturnSucess(sPlayerLoginZoneResult.getResult().ToString(), MessageBoxPos.Msg))
		{
			SSimplePlayer sSimplePlayer = sPlayerLoginZoneResult.getPlayer();
			if (sSimplePlayer != null)
			{
				User.instance.SetUserInfo(sSimplePlayer);
			}
			User.instance.GameTime = sPlayerLoginZoneResult.getServerTime();
			this.goNextStage();
		}
	}

	private void LoginTimeOutCB(object obj)
	{
		Debuger.LogError("Request C_PLAYER_LOGIN_ZONE_REQUEST time out.");
		this.backToLogin("error_1");
	}

	/// <summary>
	/// The error tags are error_0 for a send failure, error_1 for a timeout, error_2 for a null
	/// character response, error_3 for an empty verify code, error_4 for a null zone result,
	/// error_5 for a null guid and error_6 for a missing token.
	/// </summary>
	private void backToLogin(string error)
	{
		UIManager.instance.SetWaitingUIshow(false, 0, false, 0f);
		GameMain.instance.setHeartBeat(false);
		MessageBoxUI ui = UIManager.instance.GetUI<MessageBoxUI>(true);
		string @string = StringTable_AMFConfig.instance.GetString(10000);
		// For example, string 10000 followed by "(error_4)". The OK button and the close button
		// both call ClickBackToLogin.
		string str_msg = string.Format("{0}({1})", @string, error);
		ui.ShowSystemWindow(str_msg, MessageBoxType.BOX_OK, new MessageBoxUI.VoidDelegate(MessageHandler.instance.ClickBackToLogin), null, null, null, false, new MessageBoxUI.VoidDelegate(MessageHandler.instance.ClickBackToLogin), true, 7f, 548, true);
	}
}
