/*
 * Runs the login screen layer. `init` finds the child objects once, picks the forgot-password web
 * address and the server-select and store-test visibility from the configured link mode, and
 * applies the country-specific layout. Each `showUI` restores saved credentials, lets
 * `checkAutoLogin` choose which page opens, and fetches the announcement JSON into GameMain's
 * per-language dictionary, retrying on error. Raw server replies come in through
 * `CallLoginResult`, `CallForgotPassdwordResult` and `CallForgotPassdwordSetResult`; each shows a
 * message box for an empty, unparsable or error reply before acting on success. A successful login
 * reply stores the socket host, port, module id and login code, then connects the socket after
 * half a second; `Login` builds its request from those stored values.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using UnityEngine.UI;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json;

/* LoginUI : 登入畫面
 * 
 * 2016 / 09 / 02 : 
 * UI調整 : 遊戲可以切換測試線、預發布及正式環境
 * 
 */
public class LoginUI : UIBase
{
    #region Variables
    /// <summary>
    /// `openPageType` has a case only for MainPage, AccountLoginPage and ForgivePasswordPage;
    /// passing any other value just hides the account and forgot-password pages and opens nothing.
    /// </summary>
    private enum PageType   //切換頁面狀態
    {
        MainPage,   //第一頁.
        AccountLoginPage,   //帳號密碼登入頁.
        ForgivePasswordPage, //回傳那個點擊忘記密碼頁
        Forgive_PhonePage,   //忘記密碼頁-手機.
        Forgive_EmailPage,   //忘記密碼頁-信箱
        Forgive_PhoneSetPage,   //忘記密碼頁-手機-設定
    }

    private string SendURL = string.Empty;  //	傳送網址給WEBVIEW使用
    /// <summary>
    /// Set in `init` by link mode and left empty for any mode other than FORMAL, BETA or ALPHA.
    /// </summary>
    private string WebViewUrl = string.Empty;   //	忘記密碼頁網址.

    private GameObject m_MainPage; //第一頁面
    private GameObject m_LoginBtn; //登入按鈕
    private GameObject m_FBLoginBtn; //FB登入按鈕

    private GameObject m_TrialAccountLoginBtn; //試玩帳號按鈕

    /// <summary>
    /// Outer maintain object; `getMainTainUIScript` reads the MainTainUI component from it, while
    /// `MaintainPage` below is its child of the same name.
    /// </summary>
    private GameObject m_MaintainPage;
    private GameObject MaintainPage;

    private GameObject m_ImportantMessagePage;
    private Text m_ImportantMessagePage_Title;
    private Text m_ImportantMessagePage_Content;
    private GameObject m_ImportantMessagePage_OKButton;

    /// <summary>
    /// Set true by `Login`; nothing in this class sets it back to false.
    /// </summary>
    public bool IsSendLogin = false;   //確定是否從登入UI進來新創角色的．
    /// <summary>
    /// Set true only by `switchAutoLoginType` for the trailRegister login type; until then
    /// `CallTrailRegisterLogin` returns at once.
    /// </summary>
    private bool IsTrailRegister = false;

    private LoginUIController loginUIController;

    /// <summary>
    /// Retry counter for the announcement fetch, reset to 0 in each `showUI` and checked against 3
    /// in `WWWgetAnnouncementJSON`.
    /// </summary>
    private int reloadAnnouncementJSONTimes = 0;

	#endregion

	public LoginUI() : base(Layer.Third) 
	{
	}

	#region override Function

	//初始化
	public override void init() 
	{
        // `init` expects UIGameObject to carry a LoginUIController and the child names used below;
        // `transform.Find` returns null for a missing name, and reading `.gameObject` from that
        // throws.
        loginUIController = UIGameObject.GetComponent<LoginUIController>();  //登入介面的控制器．
        GameSetting data = LoginManager.instance.GetGameSetting(); //遊戲的數值設定檔

        m_MainPage = UIGameObject.transform.Find("MainPage").gameObject;
        m_LoginBtn = m_MainPage.transform.Find("LoginBtn").gameObject;
        m_FBLoginBtn = m_MainPage.transform.Find("FBLoginBtn").gameObject;

        m_TrialAccountLoginBtn = m_MainPage.transform.Find("TrialAccountLoginBtn").gameObject;

        loginUIController.background.UpdateVersionText();  //處理版號文字

        // The server selector is shown for every mode except FORMAL, including any mode the switch
        // below does not handle.
        if (data.e_LinkMode != LinkMode.FORMAL)
        {
            loginUIController.SwitchSelectServerObjActive(true);
        }

        m_MaintainPage = UIGameObject.transform.Find("MaintainPage").gameObject;
        MaintainPage = m_MaintainPage.transform.Find("MaintainPage").gameObject;

        m_ImportantMessagePage = UIGameObject.transform.Find("ImportantMessagePage").gameObject;
        m_ImportantMessagePage_Title = m_ImportantMessagePage.transform.Find("Title").gameObject.GetComponent<Text>();
        m_ImportantMessagePage_Content = m_ImportantMessagePage.transform.Find("Scroll View/Viewport/Content").gameObject.GetComponent<Text>();
        m_ImportantMessagePage_OKButton = m_ImportantMessagePage.transform.Find("Btn/FBbtn").gameObject;

        // FORMAL hides the store test button; BETA and ALPHA share one forgot-password address and
        // show that button; other modes change neither.
        switch (data.e_LinkMode)
        {
            case LinkMode.FORMAL:
                //IOS_iPhone && Android 的忘記密碼
                WebViewUrl = "https://www.members.example/members2/forget/choose.php";
                loginUIController.mainPage.SwitchStoreTestButtonObjActive(false);
                break;
            case LinkMode.BETA:
            case LinkMode.ALPHA:
                //IOS_iPhone && Android 的忘記密碼
                WebViewUrl = "https://beta.members.example/members2/forget/choose.php";
                InitTestSelectServer(); //Server選單
                loginUIController.mainPage.SwitchStoreTestButtonObjActive(true);
                break;
            default:
                break;
        }
        // Hands the four bottom info and link objects of the main page to the country config,
        // which decides how they appear.
        MultiCountry_UIConfig.Login_BelowLinkControl(loginUIController.mainPage.GetInfoTextObj(), loginUIController.mainPage.GetAgreemaneButtonObj(), loginUIController.mainPage.GetGameManagmentRegulationsButtonObj(), loginUIController.mainPage.GetPersonalInformationConsentButtonObj());

        //檢查重要公告
        GameMain.instance.CheckImportantMessage(0);

        //按鈕預設change
        MultiCountry_UIConfig.ChangeSelectCountryToDefult(loginUIController.forgotPasswordPage.GetPhoneContryDropDown());

        //登入介面按鈕位置調整change
        MultiCountry_UIConfig.Login_UIBtnPosChange(m_LoginBtn, m_TrialAccountLoginBtn, m_FBLoginBtn);
    }

    //UI開啟後處裡 每次打開時要做的動作
    public override void showUI()
    {
        // Fetched on every show so the country config can swap the background sprite and the phone
        // option each time the screen opens.
        GameObject MarkinBG = loginUIController.background.GetMarkinBG();
        GameObject MainBG = loginUIController.background.GetMainBG();
        GameObject PhoneObj = loginUIController.background.GetPhoneObj();
        Dropdown dropDown = loginUIController.forgotPasswordPage.GetPhoneContryDropDown();

        // Restores the module id saved by `LoginResult`, so the screen returns to the login
        // module; if nothing was saved yet, moduleID is left as it is.
        if (MessageAction.moduleID_login != null)
        {
            MessageAction.moduleID = MessageAction.moduleID_login;
        }

        MultiCountry_UIConfig.Login_UseActivityBG(MarkinBG, MainBG);    //Change MarkInBG sprite
        MultiCountry_UIConfig.Login_PhoneSwitchControl(PhoneObj);   //勾選，選填手機號碼change

        // The page is chosen before `base.showUI`, and the waiting overlay is cleared afterwards
        // whatever page was picked.
        checkAutoLogin();
        base.showUI();
        UIManager.instance.SetWaitingUIshow(false);
        MultiCountry_UIConfig.ChangeSelectCountryToDefult(dropDown);
        reloadAnnouncementJSONTimes = 0; //公告讀取失敗次數歸０.
        // Appending `?p=` with the current UTC file time gives every request a different address;
        // the retry path in `WWWgetAnnouncementJSON` builds its address the same way.
        string address = UtilityConfig.getAnnouncementPath() + "?p=" + DateTime.Now.ToFileTimeUtc();  //公告

        // The result arrives asynchronously in `WWWgetAnnouncementJSON`.
        Methods.StartCoroutineWWW(address, WWWgetAnnouncementJSON);

    }

    public override void hideUI()
    {
        // Hiding resets to the main page, so the next `showUI` starts there unless
        // `checkAutoLogin` picks another page.
        openPageType(PageType.MainPage);
        base.hideUI();
    }

    //運行畫面
    public override void Update(float dt)
    {

    }

    //處理事件
    public override bool HandleEvent(GameEventArgs evt)
    {
        // Reports every event as handled without acting on it.
        return true;
    }

    #endregion

    #region 登入處理

    /// <summary>
    /// Sends C_ACCOUNT_LOGIN_REQUEST and waits for S_ACCOUNT_LOGIN_RANDOM_TOKEN. The login code and
    /// module id come from what `LoginResult` stored, so a successful `LoginResult` has to come
    /// first for these fields to be filled; the reply object is passed unchanged to
    /// `receiveAction`.
    /// </summary>
    public void Login(Action<object> receiveAction)
    {
        IsSendLogin = true;

        // The reconnect flag is true only when the previous stage was STAGE_MAIN, meaning the
        // player came back from the main game rather than starting fresh.
        bool reticonnect = StageManager.instance.getPreviousStageType() == StageType.STAGE_MAIN;
        CAccountLoginRequest request = new CAccountLoginRequest();
        request.code = LoginConfig.logincode;
        // A null reconnect token is sent as an empty string.
        request.reconnectToken = LoginConfig.userReconnectToken ?? string.Empty;
        request.login = MessageAction.moduleID_login;
        request.clientIp = PlayerPlatform.Instance.getExtranetIPAddress();
        request.loginPlatForm = PlayerPlatform.Instance.getApplicationPlatform(true);


        MessageHandler.instance.send(MessageTypeID.C_ACCOUNT_LOGIN_REQUEST,
            MessageTypeID.S_ACCOUNT_LOGIN_RANDOM_TOKEN,
            request,
            (o) =>
            {
                receiveAction(o);
            }, null, reticonnect, ModuleIDType.DYNAMIC);
    }

    #region TrailRegistion Function Call

    /// <summary>
    /// Logs in with whatever the account and password fields hold; `setLoginData` filled them from
    /// PlayerPrefs during `showUI`.
    /// </summary>
    public void CallTrailRegisterLogin()   //試玩登入
    {
        if (IsTrailRegister == false)
        {
            return;
        }

        Debuger.Log("IsTrailRegister : " + IsTrailRegister + " Now Call Account Login !!");
        LoginManager.instance.AccountLogin(loginUIController.accountLoginPage.GetAccountInputFieldText(), loginUIController.accountLoginPage.GetPasswordInputFieldText());
    }

    #endregion

    #region CallFunction

    /// <summary>
    /// Public entry point for the login reply; all the handling is in the private `LoginResult`.
    /// </summary>
    public void CallLoginResult(string response)
    {
        LoginResult(response);
    }

    public MainTainUI getMainTainUIScript()
    {
        return m_MaintainPage.GetComponent<MainTainUI>();
    }

    /// <summary>
    /// Handles the reply to a forgot-password request in four outcomes: empty, unparsable JSON, a
    /// non-empty errcode, or success. Each failure shows a message box whose OK callback clears the
    /// inputs of whichever email or phone subpage is active and hides the waiting overlay. On
    /// success the email path closes the forgot page, while the phone path moves on to the
    /// set-password subpage handled by `CallForgotPassdwordSetResult`.
    /// </summary>
    public void CallForgotPassdwordResult(string response)
    {
        Action Email_reset = () =>
        {
            loginUIController.forgotPasswordPage.SetEmailForgotPsdPageEmailInputFieldText(string.Empty);
            loginUIController.forgotPasswordPage.SetEmailForgotPsdPageVerifyCodeInputFieldText(string.Empty);
            loginUIController.forgotPasswordPage.ReFresh();
        };

        Action Phone_reset = () =>
        {
            loginUIController.forgotPasswordPage.SetPhoneForgotPsdPageNumberInputield(string.Empty);
            loginUIController.forgotPasswordPage.SetPhoneForgotPsdPageVerifyCodeInputFieldText(string.Empty);
            loginUIController.forgotPasswordPage.ReFresh();
        };

        // A null or empty reply is treated as a failed request and shows a string-table message.
        if (string.IsNullOrEmpty(response))
        {
            loginUIController.CallMessageBoxUI(StringTable_AMFConfig.instance.GetString(1405015), (a) =>
            {
                if(loginUIController.forgotPasswordPage.IsEmail_ForgotPsdPageObjActive())
                {
                    Email_reset();
                }
                
                else if(loginUIController.forgotPasswordPage.IsPhone_ForgotPsdPageObjActive())
                {
                    Phone_reset();
                }
                UIManager.instance.SetWaitingUIshow(false);
            });
            return;
        }

        JObject recv = null;
        try
        {
            // `JObject.Parse` throws on text that is not a JSON object, which lands in the catch
            // below.
            recv = JObject.Parse(response);
        }
        catch (Exception ex)
        {
            loginUIController.CallMessageBoxUI(StringTable_AMFConfig.instance.GetString(1102023), (a) =>
                {
                    if(loginUIController.forgotPasswordPage.IsEmail_ForgotPsdPageObjActive())
                    {
                        Email_reset();
                    }
                    
                    else if(loginUIController.forgotPasswordPage.IsPhone_ForgotPsdPageObjActive())
                    {
                        Phone_reset();
                    }
                    
                    UIManager.instance.SetWaitingUIshow(false);
                });
            Debuger.LogError("RegisterResult Exception : " + ex);
            return;
        }

        // `Value<string>` gives null for a missing key, so a reply without errcode counts as
        // success here.
        string errMsg = recv.Value<string>("errmsg");
        string errCode = recv.Value<string>("errcode");

        if (!string.IsNullOrEmpty(errCode))
        {
            // Any lookup result other than an empty string replaces the server's errmsg text.
            string loginErrorMsg = MultiCountry_DataConfig.Platform_ErrorMsgGet(errCode);
            if (loginErrorMsg != string.Empty)
            { 
                errMsg = loginErrorMsg;
            }
            
            loginUIController.CallMessageBoxUI(errMsg, (a) =>
                {
                    if(loginUIController.forgotPasswordPage.IsEmail_ForgotPsdPageObjActive())
                    {
                        Email_reset();
                    }
                    
                    else if(loginUIController.forgotPasswordPage.IsPhone_ForgotPsdPageObjActive())
                    {
                        Phone_reset();
                    }
                    UIManager.instance.SetWaitingUIshow(false);
                });
            return;
        }
        // On success the overlay is hidden right away instead of in a message box callback.
        UIManager.instance.SetWaitingUIshow(false);
        if(loginUIController.forgotPasswordPage.IsEmail_ForgotPsdPageObjActive())
        {
            loginUIController.forgotPasswordPage.SwitchEmail_ForgotPsdPageObjActive(false);
            loginUIController.SwitchForgotPasswordPageActive(false);
            // The Enter hotkey is cleared because the forgot page it served has just closed.
            HotKeyManager.GameHotKey[HotKeyManager.HotKey.Enter] = null;
            loginUIController.CallMessageBoxUI(StringTable_AMFConfig.instance.GetString(1905014), null);
        }

        else if(loginUIController.forgotPasswordPage.IsPhone_ForgotPsdPageObjActive())
        {
            // The phone path keeps the forgot flow open and swaps to the subpage where the user
            // enters the verify code and new password.
            loginUIController.forgotPasswordPage.SwitchPhone_ForgotPsdPageObjActive(false);
            loginUIController.forgotPasswordPage.SwitchPhone_ForgotPsdPage_SetObjActive(true);
            loginUIController.CallMessageBoxUI(StringTable_AMFConfig.instance.GetString(1905015), null);

        }
    }

    /// <summary>
    /// Same four outcomes as `CallForgotPassdwordResult`, but every failure clears the three phone
    /// set-password fields. Success hides the overlay at once and, only when the message box is
    /// confirmed, closes both the set subpage and the whole forgot page.
    /// </summary>
    public void CallForgotPassdwordSetResult(string response)
    {
        Action reset = () =>
        {
            loginUIController.forgotPasswordPage.SetPhoneForgotPsdPageSetVerifyCodeInputFieldText(string.Empty);
            loginUIController.forgotPasswordPage.SetPhoneForGotPsdPageSetPsdSettingInputFieldText(string.Empty);
            loginUIController.forgotPasswordPage.SetPhoneForGotPsdPageSetPsdConfirmInputFieldText(string.Empty);
        };

        if (string.IsNullOrEmpty(response))
        {
            loginUIController.CallMessageBoxUI(StringTable_AMFConfig.instance.GetString(1405015), (a) => 
                {  
                    reset();
                    UIManager.instance.SetWaitingUIshow(false);
                });
            return;
        }

        JObject recv = null;
        try
        {
            recv = JObject.Parse(response);
        }
        catch (Exception ex)
        {
            loginUIController.CallMessageBoxUI(StringTable_AMFConfig.instance.GetString(1102023), (a) =>
                { 
                    reset();
                    UIManager.instance.SetWaitingUIshow(false);
                });
            Debuger.LogError("RegisterResult Exception : " + ex);
            return;
        }

        string errMsg = recv.Value<string>("errmsg");
        string errCode = recv.Value<string>("errcode");

        if (!string.IsNullOrEmpty(errCode))
        {
            string loginErrorMsg = MultiCountry_DataConfig.Platform_ErrorMsgGet(errCode);
            if (loginErrorMsg != string.Empty)
            { 
                errMsg = loginErrorMsg;
            }
            
            loginUIController.CallMessageBoxUI(errMsg, (a) =>
                { 
                    reset();
                    UIManager.instance.SetWaitingUIshow(false);
                });
            return;
        }
        UIManager.instance.SetWaitingUIshow(false);
        loginUIController.CallMessageBoxUI(StringTable_AMFConfig.instance.GetString(1102026), (a) =>
            {
            
                loginUIController.forgotPasswordPage.SwitchPhone_ForgotPsdPage_SetObjActive(false);
                loginUIController.SwitchForgotPasswordPageActive(false);

            });
    }

    public void ShowImportantMessagePage(bool openSwitch, string Title, string Content, string goURL)
    {
        // Called with openSwitch false, this only hides the page and leaves the title, content and
        // button untouched.
        m_ImportantMessagePage.SetActive(openSwitch);

        if (openSwitch)
        {
            m_ImportantMessagePage_Title.text = Title;
            // Two newlines are appended after the content in the scroll view.
            m_ImportantMessagePage_Content.text = Content + "\n\n";

            // With an empty goURL the OK button just closes the page; any other value makes it
            // open that address and leave the page showing. Assigning `onClick` replaces whatever
            // handler an earlier call bound.
            if (goURL == string.Empty || goURL == "")
            {
                EventTriggerListener.Get(m_ImportantMessagePage_OKButton).onClick = delegate (GameObject a) { m_ImportantMessagePage.SetActive(false); };
            }
            else
            {
                EventTriggerListener.Get(m_ImportantMessagePage_OKButton).onClick = delegate (GameObject a) { Event_ImportantMessageButtonOnclick(goURL); };
            }

            ButtonEffectSoundListener.SetButtonSound(m_ImportantMessagePage_OKButton, EffectSound.UI_Confirm);
        }

    }
    #endregion
    #endregion

    #region 一般函數


    /// <summary>
    /// `PlayerPrefs.GetString` returns an empty string for a key never saved, so a first run leaves
    /// both fields and both last-login types empty.
    /// </summary>
    private void setLoginData()
    {
        loginUIController.accountLoginPage.SetAccountInputFieldText(PlayerPrefs.GetString("AccountKey"));
        loginUIController.accountLoginPage.SetPasswordInputFieldText(PlayerPrefs.GetString("PasswordKey"));
        LoginManager.instance.SetLastLoginType(PlayerPrefs.GetString("LastLoginType"));
        LoginManager.instance.SetLastThirdType(PlayerPrefs.GetString("LastThirdType"));
    }

    //檢查是否要自動登入
    private void checkAutoLogin()
    {
        setLoginData();

        // Auto-login runs only on the first login since `m_LoginFirstTime` was set and only when a
        // last login type was saved; every other case opens the main page.
        if (!GameMain.instance.m_LoginFirstTime) //確定非第一次登入
        {
            openPageType(PageType.MainPage);
            return;
        }

        if (string.IsNullOrEmpty(LoginManager.instance.GetLastLoginType()))
        {
            openPageType(PageType.MainPage);
            return;
        }

        // `Enum.Parse` is case-sensitive and throws if the saved name is not a LoginType member.
        LoginType loginType = getEnumType<LoginType>(LoginManager.instance.GetLastLoginType());
        switchAutoLoginType(loginType);
    }

    //檢查到底要開啟哪個自動登入頁
    private void switchAutoLoginType(LoginType logintype)
    {
        // Opens the page matching the saved login type. For acc, an empty account or password
        // makes it return without opening any page. For third, the FB type opens the main page and
        // google or yahoo do nothing. open_id opens the account page. trailRegister shows the
        // loading UI at zero progress and sets the flag that lets `CallTrailRegisterLogin` log in.
        switch (logintype)
        {
            case LoginType.acc:
                if (string.IsNullOrEmpty(loginUIController.accountLoginPage.GetAccountInputFieldText()))   
                {
                    return;
                }

                if (string.IsNullOrEmpty(loginUIController.accountLoginPage.GetPasswordInputFieldText()))  
                {
                    return;
                }
                loginUIController.accountLoginPage.SwitchRemeberAccount_SelectObjActive(true);
                openPageType(PageType.AccountLoginPage);
                Debuger.Log("LastLogin : Acc, Now Open AccountLogin Page.");
                break;

            case LoginType.third:
                if (string.IsNullOrEmpty(LoginManager.instance.GetLastThirdType()))
                {
                    Debuger.Log("LastLogin : Third, but Third Type Null. Now Open MainPage.");
                    openPageType(PageType.MainPage);
                }
                else
                {
                    ThirdType thirdType = getEnumType<ThirdType>(LoginManager.instance.GetLastThirdType());
                    Debuger.Log("LastLogin : Third, Now Switch Third LoginType.");
                    switchThirdLoginType(thirdType);
                }
                break;

            case LoginType.open_id:
                openPageType(PageType.AccountLoginPage);
                Debuger.Log("LastLogin : OpenID, Now Open AccountLogin Page.");
                break;

            case LoginType.trailRegister:
                LoadingUI loadingUI = UIManager.instance.GetUI<LoadingUI>(true);
                loadingUI.Loadingtips("Trail Register Login");
                loadingUI.HandleProgress(0);
                IsTrailRegister = true;
                break;
        }

    }

    //Switch Third Login
    private void switchThirdLoginType(ThirdType thirdtype)
    {
        switch (thirdtype)
        {
            case ThirdType.fb:
                Debuger.Log("LastThird : FB, Now Call FB Login.");
                openPageType(PageType.MainPage);
                break;

            case ThirdType.google:
                break;

            case ThirdType.yahoo:
                break;

        }
    }

    private void CallToService()
    {
    }

    private void LoginResult(string response)
    {
        // With no network at all this shows the offline message and returns before looking at the
        // reply.
        if (Application.internetReachability == NetworkReachability.NotReachable)
        {
            callMessageBoxUI(StringTable_AMFConfig.instance.GetString(6008502), null);
            Debuger.Log("請檢查網路連線狀態" + response);
            return;
        }

        // `Contains` is case-sensitive and searches the whole text, so any reply containing
        // "Error" anywhere, even inside valid JSON, takes this failure path.
        if (string.IsNullOrEmpty(response) || response.Contains("Error"))
        {
            string errMsg = string.Empty;
            // The message depends on the current network type; the carrier-network case uses a
            // fixed string rather than the string table.
            if (Application.internetReachability == NetworkReachability.ReachableViaCarrierDataNetwork)
            { 
                errMsg = "行動網路無法連線，請檢查網路連線狀態";
            }
            else if (Application.internetReachability == NetworkReachability.ReachableViaLocalAreaNetwork)
            { 
                errMsg = StringTable_AMFConfig.instance.GetString(6008501);
            }
            else
            {
                errMsg = StringTable_AMFConfig.instance.GetString(6008502);
            }
            callMessageBoxUI(errMsg, null);
            Debuger.Log(errMsg + " " + response);
            return;
        }

        JObject recv = null;
        try
        {
            recv = JObject.Parse(response);
        }
        catch (Exception ex)
        {
            callMessageBoxUI(StringTable_AMFConfig.instance.GetString(6008503), null);
            Debuger.LogError("LoginResult Exception : " + ex);
            return;
        }

        string errMsg1 = recv.Value<string>("errmsg");
        string errCode = recv.Value<string>("errcode");
        string key = StringTable_AMFConfig.instance.GetString(1100003);

        // Here a non-empty errmsg, not errcode, marks failure, unlike the forgot-password
        // handlers. errcode is still used for the country lookup, and the fallback text is a
        // string-table entry.
        if (!string.IsNullOrEmpty(errMsg1))
        {
            string loginErrorMsg = MultiCountry_DataConfig.Platform_ErrorMsgGet(errCode);
            if (loginErrorMsg != string.Empty)
            { 
                key = loginErrorMsg;
            }


            callMessageBoxUI(key, null);
            return;
        }

        UtilityConfig.SOCKET_HOST = recv.Value<string>("location");
        // `Convert.ToInt32` turns a null port into 0 but throws FormatException on non-numeric
        // text, and nothing here catches it.
        UtilityConfig.SOCKET_PORT = Convert.ToInt32(recv.Value<string>("port"));

        // Both fields get the same value: moduleID is used now, and moduleID_login is kept so
        // `showUI` can restore it and `Login` can send it.
        MessageAction.moduleID = recv.Value<string>("login");
        MessageAction.moduleID_login = recv.Value<string>("login");

        LoginConfig.logincode = recv.Value<string>("pwd");
        LoginConfig.userRoleCount = recv.Value<string>("role");
        User.instance.Caid = recv.Value<string>("caid");
        User.instance.IsPlayerPlantform = LoginManager.instance.GetIsFromPlayerPlantform();

        // The socket connect starts half a second later through a coroutine, after all the
        // connection fields above have been stored.
        Methods.StartCoroutineCallMethod(0.5f, () =>
        {
            MessageHandler.instance.SocketConnectServer();
        });
    }

    private void openPageType(PageType type)
    {
        // For every page except the forgot page, the account and forgot pages are hidden and text
        // input and the Enter hotkey are cleared first. The page opened below is then the only one
        // showing with hotkeys bound.
        if( type != PageType.ForgivePasswordPage)
        {
            loginUIController.SwitchAccountLoginPagePageActive(false);
            loginUIController.SwitchForgotPasswordPageActive(false);

            HotKeyManager.TextInput = false;
            HotKeyManager.GameHotKey[HotKeyManager.HotKey.Enter] = null;
        }

        switch (type)
        {
            case PageType.MainPage:
                loginUIController.SwitchMainPageActive(true);
                break;
            case PageType.AccountLoginPage:

                // The remember checkbox is ticked only when both fields already hold text, e.g.
                // values restored from PlayerPrefs.
                if (string.IsNullOrEmpty(loginUIController.accountLoginPage.GetAccountInputFieldText()) == false && string.IsNullOrEmpty(loginUIController.accountLoginPage.GetPasswordInputFieldText()) == false)
                {
                    loginUIController.accountLoginPage.SwitchRemeberAccount_SelectObjActive(true);
                }
                loginUIController.SwitchAccountLoginPagePageActive(true);
                // Each time the account page opens, its Esc handler is added;
                // `AccountLoginCloseButtonClick` in the account page removes it.
                HotKeyManager.Escmanger.Add(loginUIController.LoginEsc);
                HotKeyManager.GameHotKey[HotKeyManager.HotKey.Enter] = loginUIController.LoginEnter;
                HotKeyManager.TextInput = true;
                break;

            case PageType.ForgivePasswordPage:

                // This path skipped the shared reset above, so it hides the account page itself.
                loginUIController.SwitchAccountLoginPagePageActive(false);

                loginUIController.SwitchForgotPasswordPageActive(true);
                MultiCountry_UIConfig.ChangeSelectCountryToDefult(loginUIController.forgotPasswordPage.GetPhoneContryDropDown());

                //PHONE + EMAIL
                if (MultiCountry_UIConfig.Register_Phone_Email_Switch() == 1)  //Email先開起來
                { 
                    loginUIController.forgotPasswordPage.SwitchEmail_ForgotPsdPageObjActive(true);
                    loginUIController.forgotPasswordPage.ReFresh();
                }

                HotKeyManager.TextInput = false;
                HotKeyManager.GameHotKey[HotKeyManager.HotKey.Enter] = null;
                break;
        }
    }
    //讀取公告.

	private void WWWgetAnnouncementJSON(WWW www)
	{
		// On error, up to three more attempts are made, each with a fresh timestamp address.
		// Starting from 0: failures at counts 0, 1 and 2 each retry, and at 3 it stops, giving
		// four requests in total, after which it gives up without notice.
		if (www.error != null)
		{
			Debuger.Log("WWWgetAnnouncementJSON result msg = " + www.error);

			if (reloadAnnouncementJSONTimes < 3)
			{
				string address = UtilityConfig.getAnnouncementPath() + "?p=" + DateTime.Now.ToFileTimeUtc();
				Methods.StartCoroutineWWW(address, WWWgetAnnouncementJSON);
				reloadAnnouncementJSONTimes++;
			}
		}
		else
		{
			List<AnnouncementJson> AnnouncementJson_List = new List<AnnouncementJson>();
			// `ReadJson` returns null when parsing fails, which `AddAnnouncement` accepts and
			// ignores.
			AnnouncementJson_List = ReadJson<List<AnnouncementJson>>(www.text);
			AddAnnouncement(AnnouncementJson_List);
		}
	}

    private void AddAnnouncement(List<AnnouncementJson> Announcement_List)
    {
        // The dictionary is created even when the list is null, so GameMain always has one after a
        // successful fetch.
        if (GameMain.instance.announcement_Dic == null)
        {
            GameMain.instance.announcement_Dic = new Dictionary<E_Language, List<string>>();
        }

        if (Announcement_List == null)
        {
            return;
        }

        for (int i = 0; i < Announcement_List.Count; i++)
        {
            E_Language NowLanguage;
            // `Enum.Parse` is case-sensitive; an unknown language name throws and stops the rest
            // of the list from being added.
            NowLanguage = (E_Language)Enum.Parse(typeof(E_Language), Announcement_List[i].language);

            // Each entry replaces any list already stored for its language, so of two entries with
            // the same language the later one wins; the strings are copied into a new list.
            if (GameMain.instance.announcement_Dic.ContainsKey(NowLanguage))
            {
                GameMain.instance.announcement_Dic[NowLanguage] = new List<string>(Announcement_List[i].announcement);
            }
            else
            {
                GameMain.instance.announcement_Dic.Add(NowLanguage, new List<string>(Announcement_List[i].announcement));
            }
        }
    }

    private void Event_ImportantMessageButtonOnclick(string goURL)
    {
        // The page is not closed, so it is still showing if the player comes back to the game.
        Application.OpenURL(goURL);
    }

    #endregion

    #region Help Function
    //取得列舉Value
    private T getEnumType<T>(string value) where T : struct
    {
        // `Enum.Parse` is case-sensitive and throws on a null or unknown name; callers here do not
        // catch it.
        T val1 = (T)Enum.Parse(typeof(T), value);
        return val1;
    }

    private void callMessageBoxUI(string msg, MessageBoxUI.VoidDelegate okCallBacK = null)
    {
        MessageBoxUI box = UIManager.instance.GetUI<MessageBoxUI>(true);
        // Without a callback, confirming the box just hides the waiting overlay; the same delegate
        // is passed in two callback slots of `ShowSystemWindow`.
        if (okCallBacK == null)
        {
            okCallBacK = (a) =>
            {
               UIManager.instance.SetWaitingUIshow(false);
            };
        }
        box.ShowSystemWindow(msg, MessageBoxType.BOX_OK, okCallBacK, null, null, null, false, okCallBacK, true, 7.0f, 548, true);
    }

    private T ReadJson<T>(string value) where T : new()
    {
        try
        {
            // Any exception is logged three times, and `default(T)` is returned, which is null for
            // reference types such as the list used here.
            return JsonConvert.DeserializeObject<T>(value);
        }
        catch (Exception ex)
        {
            Debuger.LogError(ex);
            Debuger.LogError(ex.Message);
            Debuger.LogError("JSON解析錯誤");
            return default(T);
        }
    }

    private void InitTestSelectServer()
    {
    }
    #endregion
}
