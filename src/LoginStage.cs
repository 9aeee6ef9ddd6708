/*
 * Runs the login stage of a stage-driven client. init resets session state, requests the login UI
 * asynchronously and may show a loading screen. update does nothing until that UI exists. After
 * that it runs LoginManager's token step while the key exchange is complete and no login has been
 * sent. Once LoginManager reports a token and no stage change is running, it moves to player
 * creation. A token-response handler stores reconnect, time-zone and face-photo settings in
 * LoginConfig, and it disconnects on a null or failed reply.
 */
using UnityEngine;
using U3DNet_GameServer;
using Pb;
using AMF.UI;

public class LoginStage : BasicStage
{
    private LoginUI m_loginUI;
    bool m_bGetToken;
    private float m_HankShakeTimer;

    // Use this for initialization

    public override void init(ChangeStageParamater param)
    {
        // Resets the timer on every entry so a value left from an earlier visit to this stage does
        // not carry over.
        m_HankShakeTimer = 0;

        // Clears the previous session before login: heartbeat off, user data dropped, waiting UI
        // created but hidden, and all timer events removed.
        GameMain.instance.setHeartBeat(false);
        User.instance.Clear_User_Instance();
        UIManager.instance.GetUI<WaitingUI>(true);
        UIManager.instance.SetWaitingUIshow(false);
        AudioManager.instance.BGM_Change(BGM.Play_event_LobbyMU02, 0.4f, true);
        TimerManager.instance.removeAllEvent();

        ChangeStageParamater lastStageParam = param;
        // Coming back from player creation leaves its UIs open, so they are hidden here.
        if (lastStageParam != null && lastStageParam.sourceStage == StageType.STAGE_CREATE_PLAYER)
        {
            UIManager.instance.HideUI<CreatePlayerUI>();
            UIManager.instance.HideUI<SelectPlayerUI>();
        }

        m_bGetToken = false;

        m_loginUI = null;
        // The callback runs only after the UI loads; until then m_loginUI stays null and update
        // returns early.
        UIManager.instance.AsyShowUI<LoginUI>((obj) =>
        {
            // OPEN_LOADINGUI puts a loading screen with a string-table tip and progress 0 over the
            // login UI.
            if (lastStageParam != null && lastStageParam.value == ChangeStageParamater.Value.OPEN_LOADINGUI)
            {
                string notify = StringTable_AMFConfig.instance.GetString(8000246);
                LoadingUI ui = UIManager.instance.ShowUI<LoadingUI>();
                ui.Loadingtips(notify);
                ui.HandleProgress(0);
            }

            m_loginUI = obj as LoginUI;
            m_loginUI.IsSendLogin = false;
        });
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
    int c = 0;
    public override void update(float deltaTime)
    {
        if (m_loginUI == null) 
        {
            return;
        }

        // Logs on every 60th call: c is 0, 60, 120 and so on when the check passes.
        if (c++ % 60 == 0) 
        {
            Debug.LogWarning(string.Format("======IsKeyChangeCompleted:{0},IsSendLogin:{1}", MessageAction.IsKeyChangeCompleted(), m_loginUI.IsSendLogin));
        }

        if (MessageAction.manager != null && MessageAction.manager.IsKeyChangeCompleted() && !LoginManager.instance.IsSendLogin)
        {
            LoginManager.instance.Login_Update(LoginManager.instance.Receive_S_ACCOUNT_LOGIN_RANDOM_TOKEN_UPDATE);
        }

        // Reads LoginManager's token flag, not this stage's m_bGetToken, and waits for any stage
        // change in progress to end first.
        if (!StageManager.instance.isChangingStage() && LoginManager.instance.m_bGetToken)
        {
            goNextStage();
        }

    }

    public override void goNextStage()
    {
        Debuger.Log("LoginStage changeto CreatePlayerStage");
        // Tags the change with STAGE_LOGIN as its source, the same field init checks for
        // STAGE_CREATE_PLAYER.
        ChangeStageParamater param = new ChangeStageParamater(StageType.STAGE_LOGIN, ChangeStageParamater.Value.NONE);
        StageManager.instance.changeStage(StageType.STAGE_CREATE_PLAYER, param);
    }

    public bool IsGetToken()
    {
        return m_bGetToken;
    }



    private void Receive_S_ACCOUNT_LOGIN_RANDOM_TOKEN(object obj)
    {
        // A reply that is not SAccountLoginTokenInfo, or a non-success code, disconnects with the
        // type name and a number as the reason.
        SAccountLoginTokenInfo info = obj as SAccountLoginTokenInfo;
        if (info == null)
        {
            MessageHandler.instance.SocketDisconnect_Form_EverySTAGE(string.Format("{0}:{1}", this.GetType().Name, 91));
            return;
        }
        if (info.getErrorCode() != (int)(NotificationCodeType.NCT_SUCCESS))
        {
            MessageHandler.instance.SocketDisconnect_Form_EverySTAGE(string.Format("{0}:{1}", this.GetType().Name, 96));
            return;
        }

        LoginConfig.userReconnectToken = info.getRandomToken();
        LoginConfig.userReconnectTokenTimeOut = info.getExpirePeriod();
        // The server offset arrives in milliseconds. The local offset is taken for the current
        // moment, so it follows daylight saving.
        LoginConfig.serverTimeZone = System.TimeSpan.FromMilliseconds(info.getTimeZoneOffset());
        LoginConfig.localTimeZone  = System.TimeZone.CurrentTimeZone.GetUtcOffset(System.DateTime.Now);
        LoginConfig.facePhotoDomain = info.getFacePhotoDomain();
        LoginConfig.facePhotoChangeCost = info.getUploadFacePhotoCost();
        Debuger.Log(string.Format("Domain {0} Cost {1}", LoginConfig.facePhotoDomain, LoginConfig.facePhotoChangeCost));
        // Set only after every LoginConfig field is stored.
        m_bGetToken = true;

    }


    //reCheckChangingStage
    private void reCheckChangingStage(System.DateTime lastTime, int reCheckTimes)
    {
        // More than five failed checks ends in a disconnect. Starting from 0, the sixth failure
        // raises the count to 6 and stops.
        if (reCheckTimes > 5)
        {
            Debuger.LogError("Recheck ChangingStage : reCheckTimes full , go SocketDisconnect_Form_EverySTAGE.");
            MessageHandler.instance.SocketDisconnect_Form_EverySTAGE(string.Format("{0}:{1}", this.GetType().Name, 113));
            return;
        }else
        {
            double deltaTime = System.DateTime.Now.Subtract(lastTime).TotalSeconds;
            // Calls itself with the same lastTime until more than one second has passed. Each
            // failed check then restarts the clock from now.
            if(deltaTime > 1)
            {
                if (!StageManager.instance.isChangingStage() && m_bGetToken)
                {
                    Debuger.Log(string.Format("Recheck ChangingStage : ChangingStage down, reCheckTimes = {0}, goNextStage.", reCheckTimes));
                    goNextStage();     
                }else
                {
                    reCheckTimes++;
                    Debuger.LogWarning(string.Format("Recheck ChangingStage : still ChangingStage, reCheckTimes = {0}, go recheck again.", reCheckTimes));
                    reCheckChangingStage(System.DateTime.Now, reCheckTimes);
                }
            }else{
                Debuger.LogWarning(string.Format("Recheck ChangingStage : deltaTime = {0}, still recheck.", deltaTime));
                reCheckChangingStage(lastTime, reCheckTimes);
            }
        }
 
    }

    public override bool HandleEvent(GameEventArgs evt)
    {
        // Reports every event as handled without inspecting it.
        return true;
    }
}
