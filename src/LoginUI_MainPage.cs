/*
 * Handles the login main page buttons: register, account login, Facebook login, trial login, three
 * document links and a store test. Register, account login and trial login first require
 * LoginManager.NetworkConnect, then run their action through the maintenance page's callback.
 * Facebook and trial login subscribe this page to LoginManager events before starting. On success
 * the handlers move to the create-player stage; for trial login, a received image opens the
 * verification-image page instead. OnDisable removes all three handlers.
 */
using EnumDefine;
using UnityEngine;
using UnityEngine.UI;

public class LoginUI_MainPage : MonoBehaviour
{
    [SerializeField]
    private GameObject infoTextObj;
    [SerializeField]
    private GameObject fllTipsObj;
    [SerializeField]
    private Button storeTestButton;
    [SerializeField]
    private Button agreementButton;
    [SerializeField]
    private Button gameManagmentRegulationsButton;
    [SerializeField]
    private Button personalInformationConsentButton;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    void OnEnable()
    {

    }

    void OnDisable()
    {
        // Removing a C# event handler that was never added has no effect, so these run
        // unconditionally.
        LoginManager.instance.TrialAccountLoginSuccessEvent -= TrialAccountLoginSuccess;
        LoginManager.instance.FBLoginSuccessEvent -= FBLoginSuccess;
        LoginManager.instance.TrialLoginGetVerifyImageEvent -= GetVerifyImage;
    }

    /// <summary>
    /// 按下註冊Btn
    /// </summary>
    public void RegisterButtonClick()
    {
        // Without a connection the click is ignored, and this class shows no message.
        if (!LoginManager.instance.NetworkConnect())
        {
            return;
        }

        LoginUIController.instance.maintainUI.OpenMaintainPage(() =>
        {
            UIManager.instance.AsyShowUI<RegisterUI>();
        });
    }

    /// <summary>
    /// 按下登入Btn
    /// </summary>
    public void LoginButtonClick()
    {
        if (!LoginManager.instance.NetworkConnect())
        {
            return;
        }

        LoginUIController.instance.maintainUI.OpenMaintainPage(() =>
        {
            // 先關UI然後打開帳號登入界面
            LoginUIController.instance.SwitchAccountLoginPagePageActive(false);
            // Both login subpages are closed first, so the account page reopens below with the
            // remember option already applied.
            LoginUIController.instance.SwitchForgotPasswordPageActive(false);

            // Enter監聽(先關掉)
            HotKeyManager.TextInput = false;
            // Enter is unbound while the page is rebuilt; at the end Enter is bound to LoginEnter,
            // Esc to LoginEsc, and text input is turned back on.
            HotKeyManager.GameHotKey[HotKeyManager.HotKey.Enter] = null;

            // The remember-account option is switched on only when both the saved account and the
            // saved password are non-empty; it is never switched off here.
            if (!string.IsNullOrEmpty(LoginUIController.instance.accountLoginPage.GetAccountInputFieldText()) &&
            !string.IsNullOrEmpty(LoginUIController.instance.accountLoginPage.GetPasswordInputFieldText()))
            {
                LoginUIController.instance.accountLoginPage.SwitchRemeberAccount_SelectObjActive(true);
            }
            LoginUIController.instance.SwitchAccountLoginPagePageActive(true);

            // Esc & Enter監聽
            HotKeyManager.Escmanger.Add(LoginUIController.instance.LoginEsc);
            HotKeyManager.GameHotKey[HotKeyManager.HotKey.Enter] = LoginUIController.instance.LoginEnter;
            HotKeyManager.TextInput = true;
        });
    }

    /// <summary>
    /// 按下FB登入Btn
    /// </summary>
    public void FBLoginButtonClick()
    {
        // Unlike the other logins, this one has no network or maintenance check. The handler is
        // added before FBLogin starts, and the waiting overlay is shown with id 0.
        AddFBLoginEvent();
        LoginManager.instance.FBLogin();
        // 遊戲圈圈
        UIManager.instance.SetWaitingUIshow(true, 0);
    }

    /// <summary>
    /// 按下試玩登入Btn
    /// </summary>
    public void TrialAccountLoginButtonClick()
    {
        if (!LoginManager.instance.NetworkConnect())
        {
            return;
        }

        // Both trial handlers are subscribed before the maintenance page opens, so they stay
        // attached even if its callback never runs, until OnDisable or GetVerifyImage removes
        // them.
        AddTrialAccountLoginEvent();
        AddTrialLoginGetCerifyImageEvent();
        LoginUIController.instance.maintainUI.OpenMaintainPage(() =>
        {
            LoginManager.instance.TrialAccountLogin(TrialLoginMode.FirstTrialLogin);
        });
    }

    /// <summary>
    /// 按下注意事項Btn
    /// </summary>
    public void AgreementButtonClick()
    {
        Application.OpenURL(LoginManager.GetAgreementURL());
    }

    public void GameManagementRegulationsButtonClick()
    {
        Application.OpenURL(LoginManager.GetGameManagementRegulationsURL());
    }

    public void PersonalInformationConsentButtonClick()
    {
        Application.OpenURL(LoginManager.GetPersonalInformationConsent());
    }

    /// <summary>
    /// 選擇商店測試Btn
    /// </summary>
    public void StoreTestButtonClick()
    {
        GameMain.instance.OpenStoreTest();
    }

    #region Switch & Get
    /// <summary>
    /// 切換資訊文字顯示狀態
    /// </summary>
    public void SwitchInfoTextObjActive(bool p_switch)
    {
        infoTextObj.SetActive(p_switch);
    }

    /// <summary>
    /// 切換FllTips顯示狀態
    /// </summary>
    public void SwitchFllTipsObjActive(bool p_switch)
    {
        fllTipsObj.SetActive(p_switch);
    }

    /// <summary>
    /// 切換商店測試Btn顯示狀態
    /// </summary>
    public void SwitchStoreTestButtonObjActive(bool p_switch)
    {
        storeTestButton.gameObject.SetActive(p_switch);
    }

    /// <summary>
    /// 取得資訊文字物件
    /// </summary>
    public GameObject GetInfoTextObj()
    {
        return infoTextObj;
    }

    public GameObject GetAgreemaneButtonObj()
    {
        return agreementButton.gameObject;
    }

    public GameObject GetGameManagmentRegulationsButtonObj()
    {
        return gameManagmentRegulationsButton.gameObject;
    }

    public GameObject GetPersonalInformationConsentButtonObj()
    {
        return personalInformationConsentButton.gameObject;
    }
    #endregion

    #region TrialAccount Event
    /// <summary>
    /// 加入試玩表示登入，跳轉CraeteUI監聽
    /// </summary>
    public void AddTrialAccountLoginEvent()
    {
        // Subscribes only when the event has no handlers at all, so repeated clicks add just one;
        // if some other handler is already attached, this page's handler is not added.
        if (LoginManager.instance.TrialAccountLoginSuccessEvent != null)
        {
            return;
        }
        else
        {
            LoginManager.instance.TrialAccountLoginSuccessEvent += TrialAccountLoginSuccess;
        }
    }

    /// <summary>
    /// 試玩表示登入成功
    /// </summary>
    public void TrialAccountLoginSuccess()
    {
        // Moves to the create-player stage, passing the login stage as the origin with no extra
        // value.
        ChangeStageParamater changeStageParamater = new ChangeStageParamater(StageType.STAGE_LOGIN, ChangeStageParamater.Value.NONE);
        StageManager.instance.changeStage(StageType.STAGE_CREATE_PLAYER, changeStageParamater);
    }

    /// <summary>
    /// 加入試玩跳轉LoginUI要求認證碼的監聽
    /// </summary>
    public void AddTrialLoginGetCerifyImageEvent()
    {
        // Same rule: this handler is added only when the event has no subscribers.
        if (LoginManager.instance.TrialLoginGetVerifyImageEvent != null)
        {
            return;
        }
        else
        {
            LoginManager.instance.TrialLoginGetVerifyImageEvent += GetVerifyImage;
        }
    }

    /// <summary>
    /// 接收圖片後開啟LoginUI并更換圖片
    /// </summary>
    public void GetVerifyImage(byte[] p_img)
    {
        // Both trial handlers are removed as soon as an image arrives, so a later success event no
        // longer changes stage from this page until the next trial click subscribes again.
        LoginManager.instance.TrialLoginGetVerifyImageEvent -= GetVerifyImage;
        LoginManager.instance.TrialAccountLoginSuccessEvent -= TrialAccountLoginSuccess;
        LoginUIController.instance.SwitchTrialVerifyImagePageActive(true, p_img);
    }
    #endregion

    #region FB
    /// <summary>
    /// 加入FB Sdk返回的監聽
    /// </summary>
    public void AddFBLoginEvent()
    {
        // Same rule as the trial events: this handler is added only when no handler is attached.
        if (LoginManager.instance.FBLoginSuccessEvent != null)
        {
            return;
        }
        else
        {
            LoginManager.instance.FBLoginSuccessEvent += FBLoginSuccess;
        }
    }

    /// <summary>
    /// 登入成功後開啟Craete角色
    /// </summary>
    public void FBLoginSuccess()
    {
        // Same stage change as a trial login success.
        ChangeStageParamater changeStageParamater = new ChangeStageParamater(StageType.STAGE_LOGIN, ChangeStageParamater.Value.NONE);
        StageManager.instance.changeStage(StageType.STAGE_CREATE_PLAYER, changeStageParamater);
    }
    #endregion
}
