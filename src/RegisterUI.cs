/*
 * Drives the registration screen and turns platform replies into UI feedback and login. On show it
 * opens the email or the phone page according to the country config. CallSendSMSResult and
 * CallRegisterResult receive raw JSON replies: an empty reply or a non-empty "errmsg" shows a
 * message box whose OK callback unlocks or clears the active page's inputs. A successful
 * registration saves PlayerPrefs entries, stops the phone countdown timer, reports the open id,
 * disconnects the socket and, on the full-account branch, starts an open_id login.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Collections.Generic;
using System.Timers;
using SampleProto;
using Newtonsoft.Json.Linq;

public class RegisterUI : UIBase
{
    private RegisterUIController registerUIController = null;
    private const string sAccKey = "AccountKey";
    private const string sPassKey = "PasswordKey";
    private const string sLastLoginType = "LastLoginType";

    private string m_Account = string.Empty;
    private string m_Password = string.Empty;
    private string m_OpenID = string.Empty;

    /// <summary>
    /// Read from User.instance.trialAccount in init and chooses the branch taken after a successful
    /// registration.
    /// </summary>
    private bool IsTrailRegister;     //是否是試玩帳號註冊 

    private enum RegisterUIPage
    {
        Select_RegisterPage,
        Phone_RegisterPage,
        Email_RegisterPage,
        PasswordRulePage,
        TermsOfUsePage,
    }

    public RegisterUI():base(Layer.First) {

    }

    public override void init()
    {
        IsTrailRegister = User.instance.trialAccount;
        // The controller must be found before any other method here, since every page access goes
        // through it.
        findUnitObject();
        setUnitEvent();
    }

    public override void showUI()
    {
        Dropdown contryDropdown = registerUIController.phoneRegisterPage.GetContryDropDown();
        GameObject phoneAgreeCheckButtonObj = registerUIController.phoneRegisterPage.GetAgreeRuleCheckButtonObj();
        GameObject phoneTermsOfUseButtonObj = registerUIController.phoneRegisterPage.GetTermsOfUseButtonObj();
        GameObject emailAgreeCheckButtonObj = registerUIController.emailRegisterPage.GetAgreeRuleCheckButtonObj();
        GameObject emailTermsOfUseButtonObj = registerUIController.emailRegisterPage.GetEmailTermsOfUseButtonObj();

        base.showUI();
        MultiCountry_UIConfig.ChangeSelectCountryToDefult(contryDropdown);
        // A value of 1 opens the email page; any other value opens the phone page.
        if (MultiCountry_UIConfig.Register_Phone_Email_Switch() == 1)
        {
            registerUIController.SwitchEmailRegisterPageActive(true);
        }
        else
        {
            registerUIController.SwitchPhoneRegisterPageActive(true);
        }
        MultiCountry_UIConfig.Register_SwitchAgreeRuleCheck(phoneAgreeCheckButtonObj, emailAgreeCheckButtonObj, phoneTermsOfUseButtonObj, emailTermsOfUseButtonObj);
    }

    public override void hideUI()
    {
        registerUIController.ResetUI();
        base.hideUI();

        // Plays the confirm sound only when the hide happens in the same frame Escape was pressed.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            AudioManager.instance.EffectSound_Play(EffectSound.UI_Confirm);
        }
    }

    public override void Update(float dt)
    {

    }

    /// <summary>
    /// Reports every event as handled without inspecting it.
    /// </summary>
    public override bool HandleEvent(GameEventArgs evt)
    {
        return true;
    }

    public void CallSendSMSResult(string response)
    {
        SendSMSResult(response);
    }

    public void CallRegisterResult(string response)
    {
        IsTrailRegister = false;
        RegisterResult(response);
    }

    private void findUnitObject()
    {
        var tra = UIGameObject.transform;
        registerUIController = UIGameObject.GetComponent<RegisterUIController>();
    }

    private void setUnitEvent()
    {

    }

    private void SendSMSResult(string response)
    {
        InputField _accountInputField = registerUIController.phoneRegisterPage.GetAccountInputField();
        InputField _passwordInputField = registerUIController.phoneRegisterPage.GetPasswordInputField();
        InputField _passwordConfirmInputField = registerUIController.phoneRegisterPage.GetPasswordConfirmInputField();
        Button _phoneSendSMSButton = registerUIController.phoneRegisterPage.GetSendSMSButton();

        // An empty reply shows string 1405013, and OK unlocks the phone inputs and the send button
        // so the user can retry.
        if (string.IsNullOrEmpty(response))
        {
            callMessageBoxUI(StringTable_AMFConfig.instance.GetString(1405013), delegate (object a)
            {
                _accountInputField.interactable = true;
                _passwordInputField.interactable = true;
                _passwordConfirmInputField.interactable = true;
                _phoneSendSMSButton.interactable = true;
            });
            return;
        }
        JObject jsonObj = JObject.Parse(response);
        // Value<string> yields null for a missing key, so a reply without "errmsg" counts as
        // success.
        string errCodeStr = jsonObj.Value<string>("errcode");
        string errMsgStr = jsonObj.Value<string>("errmsg");
        if (!string.IsNullOrEmpty(errMsgStr))
        {
            // A mapped message replaces the server text; when the lookup returns string.Empty the
            // server's own errmsg is shown.
            string errStr = MultiCountry_DataConfig.Platform_ErrorMsgGet(errCodeStr);
            if (errStr != string.Empty)
                errMsgStr = errStr;

            callMessageBoxUI(errMsgStr, delegate (object a)
            {
                _accountInputField.interactable = true;
                _passwordInputField.interactable = true;
                _passwordConfirmInputField.interactable = true;
                _phoneSendSMSButton.interactable = true;
            });
            return;
        }
        // Success marks the verify-code state and starts the page's countdown.
        LoginConfig.IsVerifyCodeStatus = true;
        registerUIController.phoneRegisterPage.SwitchIsSendingSMS(true);
        registerUIController.phoneRegisterPage.StartWaitVerifyCode();
    }

    private void RegisterResult(string response)
    {
        InputField _phoneAccountInputField = registerUIController.phoneRegisterPage.GetAccountInputField();
        InputField _phonePasswordInputField = registerUIController.phoneRegisterPage.GetPasswordInputField();
        InputField _phonePasswordConfirmInputField = registerUIController.phoneRegisterPage.GetPasswordConfirmInputField();
        InputField _phoneVerifyCodeInputField = registerUIController.phoneRegisterPage.GetVerfyCodeInputField();
        Button _phoneSendSMSButton = registerUIController.phoneRegisterPage.GetSendSMSButton();
        Button _phoneRegisterButton = registerUIController.phoneRegisterPage.GetRegisterButton();
        Timer _timer = registerUIController.phoneRegisterPage.GetTimer();

        InputField _emailAccountInputFiedl = registerUIController.emailRegisterPage.GetAccountInputField();
        InputField _emailPasswordInputFiedl = registerUIController.emailRegisterPage.GetPasswordInputField();
        InputField _emailPasswordConfirmInputFiedl = registerUIController.emailRegisterPage.GetPasswordConfirmInputField();
        Button _emailRegisterButton = registerUIController.emailRegisterPage.GetRegisterButton();

        // Runs from a message box OK callback, so it checks which page is active at the moment OK
        // is pressed. The phone branch also stops and closes the countdown timer and resets its
        // flags so a new code can be requested.
        Action resetInputText = delegate ()
        {
            if (registerUIController.IsPhoneRegisterPageActive())
            {
                _phoneAccountInputField.text = string.Empty;
                _phonePasswordInputField.text = string.Empty;
                _phonePasswordConfirmInputField.text = string.Empty;
                _phoneVerifyCodeInputField.text = string.Empty;
                _phoneAccountInputField.interactable = true;
                _phonePasswordInputField.interactable = true;
                _phonePasswordConfirmInputField.interactable = true;
                _phoneVerifyCodeInputField.interactable = false;
                registerUIController.phoneRegisterPage.InitPhoneRegisterPage();
                _timer.Stop();
                _timer.Close();
                registerUIController.phoneRegisterPage.SwitchIsShowCountdownTime(false);
                registerUIController.phoneRegisterPage.SwitcjIsStartTime(false);
                registerUIController.phoneRegisterPage.SwitchIsOverTime(true);
            }
            else if (registerUIController.IsEmailRegisterPageActive())
            {
                _emailAccountInputFiedl.text = string.Empty;
                _emailPasswordInputFiedl.text = string.Empty;
                _emailPasswordConfirmInputFiedl.text = string.Empty;
                _emailAccountInputFiedl.interactable = true;
                _emailPasswordInputFiedl.interactable = true;
                _emailPasswordConfirmInputFiedl.interactable = true;
                _emailRegisterButton.interactable = true;
            }
        };

        if (string.IsNullOrEmpty(response))
        {
            callMessageBoxUI(StringTable_AMFConfig.instance.GetString(1102024), delegate (object a)
            {
                resetInputText();
            });
            return;
        }

        // Unlike the SMS handler, a reply that is not valid JSON is caught here and shown as
        // string 1405016 instead of throwing.
        JObject jsonObj = null;
        try
        {
            jsonObj = JObject.Parse(response);
        }
        catch (Exception ex)
        {
            callMessageBoxUI(StringTable_AMFConfig.instance.GetString(1405016), delegate (object a)
            {
                resetInputText();
            });
            Debuger.LogError("RegisterResult Exception : " + ex);
            return;
        }

        string errCodeStr = jsonObj.Value<string>("errcode");
        string errMsgStr = jsonObj.Value<string>("errmsg");
        if (!string.IsNullOrEmpty(errMsgStr))
        {
            string errStr = MultiCountry_DataConfig.Platform_ErrorMsgGet(errCodeStr);
            if (errStr != string.Empty)
                errMsgStr = errStr;

            callMessageBoxUI(errMsgStr, delegate (object a)
            {
                resetInputText();
            });
            return;
        }
        // The open id is written to User before it is checked, so a missing or empty id still
        // overwrites User.instance.OpenID before the 1405017 message.
        m_OpenID = jsonObj.Value<string>("open_id");
        User.instance.OpenID = m_OpenID;
        if (string.IsNullOrEmpty(m_OpenID))
        {
            callMessageBoxUI(StringTable_AMFConfig.instance.GetString(1405017), delegate (object a)
            {
                resetInputText();
            });
            return;
        }

        PlayerPrefs.SetString(sAccKey, m_Account);
        PlayerPrefs.SetString(sPassKey, m_Password);
        // The timer is stopped only when the phone page supplies one.
        if (_timer != null)
        {
            _timer.Stop();
            _timer.Close();
            registerUIController.phoneRegisterPage.SwitchIsShowCountdownTime(false);
            registerUIController.phoneRegisterPage.SwitchIsHaveVerifyCode(true);
        }

        FacebookController.Instance.LogCompletedRegistrationEvent(m_OpenID);

        //游客註冊成功
        if (IsTrailRegister)        
        {            
            AppsFlyerManager.TrailRegister(m_OpenID);
            PlayerPrefs.SetString(sLastLoginType, LoginType.trailRegister.ToString());
            // The disconnect label joins the type name and a fixed number, for example
            // "RegisterUI:866"; this branch passes NONE, while the full-account branch passes
            // OPEN_LOADINGUI.
            MessageHandler.instance.SocketDisconnect_Form_EverySTAGE(string.Format("{0}:{1}", GetType().Name, 866), ChangeStageParamater.Value.NONE);
        }
        //正式帳號註冊完成
        else
        {            
            MessageHandler.instance.SocketDisconnect_Form_EverySTAGE(string.Format("{0}:{1}", this.GetType().Name, 407), ChangeStageParamater.Value.OPEN_LOADINGUI);
            AppsFlyerManager.AccountRegister(m_OpenID);

            PlayerPrefs.SetString(sLastLoginType, LoginType.open_id.ToString());
            // For open_id this yields {"login_type":"open_id","open_id":m_OpenID}, which is stored
            // on User and then passed to the login call with auto-login enabled.
            Dictionary<string, string> loginDataDic = SetLoginParDic(LoginType.open_id, oid:m_OpenID);
            User.instance.NowLoginType = LoginType.open_id;
            User.instance.LoginDataDic = loginDataDic;
            LoginManager.instance.SetIsAutoLogin(true);
            PlayerPlatform.Instance.PlayerLoginSwitch(loginDataDic, false, false);
        }
    }

    private void callMessageBoxUI(string msg, MessageBoxUI.VoidDelegate okCallBacK = null)
    {
        MessageBoxUI mbUI = UIManager.instance.GetUI<MessageBoxUI>(true);
        // The same callback is passed both as the OK handler and as the final argument.
        mbUI.ShowSystemWindow(msg, MessageBoxType.BOX_OK, okCallBacK, null, null, null, false, okCallBacK);
    }

    /// <summary>
    /// login_type is always added; acc adds account and password, third adds third_type and uid,
    /// open_id adds open_id, and any other type gets only login_type. Null arguments are stored as
    /// null values.
    /// </summary>
    private Dictionary<string, string> SetLoginParDic(LoginType login, string third = null, string account = null, string password = null, string uid = null, string oid = null)
    {
        Dictionary<string, string> paramDic = new Dictionary<string, string>();

        paramDic.Add("login_type", login.ToString());
        switch (login)
        {
            case LoginType.acc:
                paramDic.Add("account", account);
                paramDic.Add("password", password);
                break;

            case LoginType.third:
                paramDic.Add("third_type", third);
                paramDic.Add("uid", uid);
                break;
            case LoginType.open_id:
                paramDic.Add("open_id", oid);
                break;
        }
        return paramDic;
    }
}
