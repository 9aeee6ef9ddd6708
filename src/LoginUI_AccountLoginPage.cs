/*
 * Component for the account-and-password login subpage. While enabled it subscribes to
 * LoginManager's account-login success event, whose handler changes to the create-player stage,
 * and it refills the fields from PlayerPrefs when remembering is on. Its buttons call into
 * LoginManager and the shared LoginUIController instance, and Tab swaps focus between the two
 * fields. LoginUI reads and sets the fields and the remember checkbox through the accessor
 * methods.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

/* LoginUI_AccountLoginPage : LoginUI的其中一個子頁(帳號登入頁)
 */

public class LoginUI_AccountLoginPage : MonoBehaviour
{
    #region Variables
    /// <summary>
    /// All these references are assigned in the Inspector; nothing in the code assigns them.
    /// </summary>
    [SerializeField]
    private Button accountLoginButton;
    [SerializeField]
    private InputField accountInputField;
    [SerializeField]
    private InputField passwordInputField;
    [SerializeField]
    private Button accountLoginCloseButton;
    [SerializeField]
    private GameObject blockPageObj;
    [SerializeField]
    private Button forgivePasswordButton;
    [SerializeField]
    private GameObject remeberAccountObj;
    [SerializeField]
    private GameObject remeberAccount_SelectObj;

    #endregion

    #region 事件

    void Start()
    {

    }

    void Update()
    {
        // Tab is polled every frame but acted on only while this page's object is active.
        if (Input.GetKeyDown(KeyCode.Tab) && gameObject.activeSelf)
        {
            TabKeyDownCheckLoginInput();
        }
    }

    private void OnEnable()
    {
        // Subscribing here and unsubscribing in `OnDisable` means the success handler fires only
        // while the page is enabled. The fields are also refilled from PlayerPrefs on every
        // enable.
        LoginManager.instance.AccountLoginSuccessEvent += AccountLoginSuccess;
        InitInputText();
        CheckPlatformToSwitchRemeberAccountObj();
    }

    private void OnDisable()
    {
        LoginManager.instance.AccountLoginSuccessEvent -= AccountLoginSuccess;
    }

    #region Button 新增事件

    //帳號登入.

    public void AccountLoginButtonClcik()
    {
        // Without a network connection nothing is sent and no waiting overlay appears.
        if (!LoginManager.instance.NetworkConnect())
        {
            return;
        }

        UIManager.instance.SetWaitingUIshow(true, 8000001, true, 30f);
        LoginManager.instance.AccountLogin(accountInputField.text, passwordInputField.text);
    }

    public void AccountLoginCloseButtonClick()
    {
        LoginUIController.instance.SwitchAccountLoginPagePageActive(false);

        // Removes the Esc handler that `LoginUI.openPageType` added when the page opened.
        HotKeyManager.Escmanger.Remove(LoginUIController.instance.LoginEsc);
    }

    //忘記密碼按鈕切換到忘記密碼介面
    public void ForgivePasswordButtonClick()
    {
        // Repeats the ForgivePasswordPage path of `LoginUI.openPageType`: the account page is
        // hidden and the forgot page opened, with text input and the Enter hotkey cleared at the
        // end.
        LoginUIController.instance.SwitchAccountLoginPagePageActive(false);

        LoginUIController.instance.SwitchForgotPasswordPageActive(false);
        HotKeyManager.TextInput = false;
        HotKeyManager.GameHotKey[HotKeyManager.HotKey.Enter] = null;


        LoginUIController.instance.SwitchAccountLoginPagePageActive(false);

        LoginUIController.instance.SwitchForgotPasswordPageActive(true);

        MultiCountry_UIConfig.ChangeSelectCountryToDefult(LoginUIController.instance.forgotPasswordPage.GetPhoneContryDropDown());

        //PHONE + EMAIL
        if (MultiCountry_UIConfig.Register_Phone_Email_Switch() == 1)  //Email先開起來
        { 
            LoginUIController.instance.forgotPasswordPage.SwitchEmail_ForgotPsdPageObjActive(true);
            LoginUIController.instance.forgotPasswordPage.ReFresh();
        }




        HotKeyManager.TextInput = false;
        HotKeyManager.GameHotKey[HotKeyManager.HotKey.Enter] = null;
    }

    //註冊按鈕
    public void RegisterButtonClick()
    {
        if (!LoginManager.instance.NetworkConnect())
        {
            return;
        }

        // Registration opens only through the maintain check, which is given the async RegisterUI
        // show as its callback.
        LoginUIController.instance.maintainUI.OpenMaintainPage(() =>
            UIManager.instance.AsyShowUI<RegisterUI>());

    }

    //黑色的背景區就是關閉登入畫面．
    public void BlockPageClick()
    {
        LoginUIController.instance.SwitchAccountLoginPagePageActive(false);
    }

    //點擊記住帳號或密碼，就把那判斷值存起來．
    public void CheckBoxClick()
    {
        // Toggles the tick, then saves the new state, so the flag always matches what is shown.
        remeberAccount_SelectObj.SetActive(!remeberAccount_SelectObj.activeSelf);
        LoginManager.instance.SetIsRemeberAccount(remeberAccount_SelectObj.activeSelf);
    }

    #endregion

    #endregion

    #region 一般方法

    public bool IsRemeberAccount_SelectObjActive()
    {
        return remeberAccount_SelectObj.activeSelf;
    }

    public void SwitchRemeberAccount_SelectObjActive(bool p_switch)
    {
        remeberAccount_SelectObj.SetActive(p_switch);
    }

    public string GetAccountInputFieldText()
    {
        return accountInputField.text;
    }

    public void SetAccountInputFieldText(string p_str)
    {
        accountInputField.text = p_str;
    }

    public string GetPasswordInputFieldText()
    {
        return passwordInputField.text;
    }

    public void SetPasswordInputFieldText(string p_str)
    {
        passwordInputField.text = p_str;
    }

    public void SwitchForgotButtonActive(bool p_switch)
    {
        forgivePasswordButton.gameObject.SetActive(p_switch);
    }

    //tab鍵的動作註冊事件(輸入帳號頁)
    public void TabKeyDownCheckLoginInput()
    {
        // With neither field focused, Tab does nothing.
        if (accountInputField.isFocused)
        {
            passwordInputField.Select();
        }
        else if (passwordInputField.isFocused)
        {
            accountInputField.Select();
        }
    }

    //註冊登入成功事件
    public void AccountLoginSuccess()
    {
        // Moves to the create-player stage, passing STAGE_LOGIN as the stage it came from.
        ChangeStageParamater param = new ChangeStageParamater(StageType.STAGE_LOGIN, ChangeStageParamater.Value.NONE);
        StageManager.instance.changeStage(StageType.STAGE_CREATE_PLAYER, param);
    }

    //初始化玩家已經輸入過的帳號密碼．
    public void InitInputText()
    {
        // With remembering on, both fields load from PlayerPrefs (empty if never saved); otherwise
        // both are cleared and the tick removed.
        if (LoginManager.instance.GetIsRemeberAccount())
        {
            accountInputField.text = PlayerPrefs.GetString("AccountKey");
            passwordInputField.text = PlayerPrefs.GetString("PasswordKey");
            SwitchRemeberAccount_SelectObjActive(true);
        }
        else
        {
            accountInputField.text = string.Empty;
            passwordInputField.text = string.Empty;
            SwitchRemeberAccount_SelectObjActive(false);
        }
    }

    //判斷是否要跟Android，IOS一樣只能登入一個帳號
    private void CheckPlatformToSwitchRemeberAccountObj()
    {
        // The remember option is shown on every platform.
        remeberAccountObj.SetActive(true);
    }
    #endregion
}
