using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The component on LoginUI's prefab that holds its pages; instance is set in Awake. It opens and
/// closes the pages, and keeps the trial login's verify image page.
/// </summary>
public class LoginUIController : MonoBehaviour
{
    public static LoginUIController instance;

    public LoginUI_Background background;
    public LoginUI_MainPage mainPage;
    public LoginUI_AccountLoginPage accountLoginPage;
    public LoginUI_ForgotPasswordPage forgotPasswordPage;
    public MainTainUI maintainUI;
    public GameObject selectServerObj;
    public GameObject trialVerifyPage;
    public Image trialVerifyImage;
    public InputField trialVerifyInput;

    private void Awake()
    {
        instance = this;
    }

    /// <summary>
    /// A screen built after a trial account registered logs in with that account by itself.
    /// </summary>
    private void Start()
    {
        LoginUI ui = UIManager.instance.GetUI<LoginUI>(false);
        if (ui != null)
        {
            ui.CallTrailRegisterLogin();
        }
    }

    public void SwitchSelectServerObjActive(bool p_switch)
    {
        selectServerObj.SetActive(p_switch);
    }

    public void SwitchMainPageActive(bool p_switch)
    {
        mainPage.gameObject.SetActive(p_switch);
    }

    public void SwitchAccountLoginPagePageActive(bool p_switch)
    {
        accountLoginPage.gameObject.SetActive(p_switch);
    }

    public void SwitchForgotPasswordPageActive(bool p_switch)
    {
        forgotPasswordPage.gameObject.SetActive(p_switch);
    }

    /// <summary>
    /// Shows the verify image the platform sent for a trial login, with the code field cleared.
    /// </summary>
    public void SwitchTrialVerifyImagePageActive(bool p_switch, byte[] p_img)
    {
        trialVerifyPage.SetActive(p_switch);
        if (p_img != null)
        {
            Texture2D texture = new Texture2D(2, 2, TextureFormat.RGBA32, false);
            ImageConversion.LoadImage(texture, p_img);
            trialVerifyImage.sprite = Sprite.Create(texture, new Rect(0, 0, texture.width, texture.height), new Vector2(0.5f, 0.5f));
            trialVerifyInput.text = string.Empty;
        }
    }

    /// <summary>
    /// Sends the typed code; the main page listens for the answer again.
    /// </summary>
    public void TrialVerifyConfirmButtonClick()
    {
        trialVerifyPage.SetActive(false);
        mainPage.AddTrialAccountLoginEvent();
        mainPage.AddTrialLoginGetCerifyImageEvent();
        UIManager.instance.SetWaitingUIshow(true, 0);
        LoginManager.instance.TrialAccountLogin(TrialLoginMode.CheckVerifyImage);
    }

    public void CallMessageBoxUI(string msg, MessageBoxUI.VoidDelegate okCallBacK = null)
    {
        // The same callback answers OK and close, so dismissing the box runs it either way.
        UIManager.instance.GetUI<MessageBoxUI>().ShowSystemWindow(msg, MessageBoxType.BOX_OK, okCallBacK, null, null, null, false, okCallBacK);
    }

    /// <summary>
    /// Escape (and the close buttons) leave the account and forgotten-password pages.
    /// </summary>
    public void LoginEsc()
    {
        SwitchAccountLoginPagePageActive(false);
        SwitchForgotPasswordPageActive(false);
        HotKeyManager.Escmanger.Remove(LoginEsc);
        HotKeyManager.GameHotKey[HotKeyManager.HotKey.Enter] = null;
        HotKeyManager.TextInput = false;
    }

    public void LoginEnter()
    {
        if (accountLoginPage.gameObject.activeSelf)
        {
            accountLoginPage.AccountLoginButtonClcik();
        }
    }
}
