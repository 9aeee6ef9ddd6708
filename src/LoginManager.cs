using System;
using System.Collections.Generic;
using Newtonsoft.Json.Linq;
using UnityEngine;

/// <summary>
/// Runs a login: the account, trial or Facebook request to the player platform (whose reply
/// LoginUI turns into a socket connection), then the account login on the socket and its token.
/// Remembers the account and the last login type in PlayerPrefs.
/// </summary>
public class LoginManager
{
    static LoginManager m_instance;

    public static LoginMode LoginMode;

    public Action AccountLoginSuccessEvent;
    public Action TrialAccountLoginSuccessEvent;
    public Action FBLoginSuccessEvent;
    public Action<byte[]> TrialLoginGetVerifyImageEvent;
    public bool trialAccount_AutoRegister;

    bool m_GetToken;
    bool m_IsAutoLogin;
    bool m_RemeberAccount = !string.IsNullOrEmpty(PlayerPrefs.GetString("AccountKey"));
    string m_Account;
    string m_Password;
    string m_TrialAccount = string.Empty;
    string m_TrialPassword = string.Empty;

    public static LoginManager instance
    {
        get
        {
            if (m_instance == null)
            {
                m_instance = new LoginManager();
            }
            return m_instance;
        }
    }

    /// <summary>
    /// The token of the current connection has come; a new connection starts without one.
    /// </summary>
    public bool m_bGetToken
    {
        get { return m_GetToken && MessageAction.IsKeyChangeCompleted(); }
    }

    /// <summary>
    /// LoginUI sent the socket login (LoginStage clears it when it shows the screen).
    /// </summary>
    public bool IsSendLogin
    {
        get
        {
            LoginUI ui = UIManager.instance.GetUI<LoginUI>(false);
            return ui == null || ui.IsSendLogin;
        }
    }

    public GameSetting GetGameSetting()
    {
        return UtilityConfig.GetGameSetting();
    }

    public bool NetworkConnect()
    {
        if (Application.internetReachability != NetworkReachability.NotReachable)
        {
            return true;
        }
        UIManager.instance.GetUI<MessageBoxUI>().ShowSystemWindow(StringTable_AMFConfig.instance.GetString(6008502), MessageBoxType.BOX_OK);
        return false;
    }

    #region Platform logins
    public void AccountLogin(string account, string password)
    {
        LoginMode = LoginMode.AccountLogin;
        m_Account = account;
        m_Password = password;
        Dictionary<string, string> dic = new Dictionary<string, string>
        {
            { "login_type", LoginType.acc.ToString() }, { "account", account }, { "password", password },
        };
        PlayerPlatform.Instance.PlayerLoginSwitch(dic, false, false);
    }

    /// <summary>
    /// A trial login registers a trial account. The platform may first ask for the code of a
    /// verify image; CheckVerifyImage sends the code typed on LoginUIController's verify page.
    /// </summary>
    public void TrialAccountLogin(TrialLoginMode mode)
    {
        LoginMode = LoginMode.TrialLogin;
        Dictionary<string, string> dic = new Dictionary<string, string> { { "login_type", LoginType.trailRegister.ToString() } };
        if (mode == TrialLoginMode.CheckVerifyImage)
        {
            dic.Add("verify_code", LoginUIController.instance.trialVerifyInput.text);
        }
        PlayerPlatform.Instance.PlayerLoginSwitch(dic, true, true);
    }

    public void FBLogin()
    {
        LoginMode = LoginMode.FBLogin;
        FacebookController.Instance.CallFBLogin(data =>
        {
            Dictionary<string, string> dic = new Dictionary<string, string>
            {
                { "login_type", LoginType.third.ToString() }, { "third_type", ThirdType.fb.ToString() }, { "uid", data.id },
            };
            PlayerPlatform.Instance.PlayerLoginSwitch(dic, false, false);
        });
    }

    /// <summary>
    /// The platform's login reply: a verify image to answer, or the socket address for LoginUI
    /// (a trial's also names the account registered for it).
    /// </summary>
    public void LoginSwitchResult(string json)
    {
        JObject reply;
        try
        {
            reply = JObject.Parse(json);
        }
        catch (Exception)
        {
            reply = new JObject();
        }
        string image = reply.Value<string>("verify_image");
        if (!string.IsNullOrEmpty(image))
        {
            UIManager.instance.SetWaitingUIshow(false);
            if (TrialLoginGetVerifyImageEvent != null)
            {
                TrialLoginGetVerifyImageEvent(Convert.FromBase64String(image));
            }
            return;
        }
        if (User.instance.trialAccount)
        {
            m_TrialAccount = reply.Value<string>("account") ?? string.Empty;
            m_TrialPassword = reply.Value<string>("password") ?? string.Empty;
        }
        UIManager.instance.GetUI<LoginUI>().CallLoginResult(json);
    }

    public string GetTrialAccount()
    {
        return m_TrialAccount;
    }

    public string GetTrialPassword()
    {
        return m_TrialPassword;
    }

    /// <summary>
    /// Only a player-platform account (not a trial) counts as coming from the platform.
    /// </summary>
    public bool GetIsFromPlayerPlantform()
    {
        return !User.instance.trialAccount;
    }
    #endregion

    #region Socket login
    /// <summary>
    /// Sends the account login on the socket once its key exchange is done (LoginStage.update).
    /// </summary>
    public void Login_Update(VoidDelegate callback)
    {
        m_GetToken = false;
        UIManager.instance.GetUI<LoginUI>().Login(o => callback(o));
    }

    /// <summary>
    /// Keeps the session settings of the token, saves the login (unless the game logged in by
    /// itself) and tells the waiting page.
    /// </summary>
    public void Receive_S_ACCOUNT_LOGIN_RANDOM_TOKEN_UPDATE(object obj)
    {
        SAccountLoginTokenInfo info = obj as SAccountLoginTokenInfo;
        if (info == null || info.getErrorCode() != (int)NotificationCodeType.NCT_SUCCESS)
        {
            MessageHandler.instance.SocketDisconnect_Form_EverySTAGE(GetType().Name + ":token");
            return;
        }
        LoginConfig.userReconnectToken = info.getRandomToken();
        LoginConfig.userReconnectTokenTimeOut = info.getExpirePeriod();
        LoginConfig.serverTimeZone = TimeSpan.FromMilliseconds(info.getTimeZoneOffset());
        LoginConfig.localTimeZone = TimeZone.CurrentTimeZone.GetUtcOffset(DateTime.Now);
        LoginConfig.facePhotoDomain = info.getFacePhotoDomain();
        LoginConfig.facePhotoChangeCost = info.getUploadFacePhotoCost();
        m_GetToken = true;

        Action success = null;
        switch (LoginMode)
        {
            case LoginMode.AccountLogin:
                if (!m_IsAutoLogin)
                {
                    SetLastLoginType(LoginType.acc.ToString());
                    PlayerPrefs.SetString("AccountKey", m_RemeberAccount ? m_Account : string.Empty);
                    PlayerPrefs.SetString("PasswordKey", m_RemeberAccount ? m_Password : string.Empty);
                }
                success = AccountLoginSuccessEvent;
                break;
            case LoginMode.TrialLogin:
                success = TrialAccountLoginSuccessEvent;
                break;
            case LoginMode.FBLogin:
                if (!m_IsAutoLogin)
                {
                    SetLastLoginType(LoginType.third.ToString());
                    SetLastThirdType(ThirdType.fb.ToString());
                }
                success = FBLoginSuccessEvent;
                break;
        }
        m_IsAutoLogin = false;
        if (success != null)
        {
            success();
        }
    }
    #endregion

    #region Remembered login
    /// <summary>
    /// The next login is the game's own (after a registration): it keeps the saved login as it is.
    /// </summary>
    public void SetIsAutoLogin(bool auto)
    {
        m_IsAutoLogin = auto;
    }

    public void SetIsRemeberAccount(bool remember)
    {
        m_RemeberAccount = remember;
    }

    public bool GetIsRemeberAccount()
    {
        return m_RemeberAccount;
    }

    public string GetLastLoginType()
    {
        return PlayerPrefs.GetString("LastLoginType");
    }

    public void SetLastLoginType(string type)
    {
        PlayerPrefs.SetString("LastLoginType", type);
    }

    public string GetLastThirdType()
    {
        return PlayerPrefs.GetString("LastThirdType");
    }

    public void SetLastThirdType(string type)
    {
        PlayerPrefs.SetString("LastThirdType", type);
    }
    #endregion

    public static string GetAgreementURL()
    {
        return MultiCountry_DataConfig.LoginUI_Url_UserAgreement;
    }

    public static string GetGameManagementRegulationsURL()
    {
        return MultiCountry_DataConfig.LoginUI_Url_GameManagementRegulations;
    }

    public static string GetPersonalInformationConsent()
    {
        return MultiCountry_DataConfig.LoginUI_Url_PersonalInformationConsent;
    }
}
