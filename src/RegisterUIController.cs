/*
 * Coordinates the registration sub-pages through a static instance, set in Awake, that the page
 * scripts call. Opening the phone or email page initializes that page and hides the select page.
 * It also binds Enter, text-input mode and an Escape handler in HotKeyManager, and
 * CloseRegisterPage undoes those bindings. Escape first closes the password-rule or terms overlay;
 * with no overlay open, it asks for confirmation before closing the register pages.
 * SetRegisterParDic builds the parameter dictionary passed to the registration call.
 */
using System.Collections.Generic;
using UnityEngine;

public class RegisterUIController : MonoBehaviour
{
    /// <summary>
    /// Assigned in Awake, so other scripts can use it only after this object has awoken; if several
    /// controllers awake, the last one wins.
    /// </summary>
    public static RegisterUIController instance;
    public RegisterUI_SelectPage selectPage;
    public RegisterUI_PhoneRegisterPage phoneRegisterPage;
    public RegisterUI_EmailRegisterPage emailRegisterPage;
    public RegisterUI_PasswordRulePage passwordRulePage;
    public RegisterUI_TermsOfUsePage termsOfUsePage;

    /// <summary>
    /// Set by the phone page's close button to whether the account field had text;
    /// InitPhoneRegisterPage keeps the typed account and passwords when this is true.
    /// </summary>
    private bool isHaveRegisterData = false;

    private void Awake()
    {
        instance = this;
    }
    void Start()
    {
    }

    void Update()
    {
    }

    public void SwitchIsHaveRegisterData(bool p_switch)
    {
        isHaveRegisterData = p_switch;
    }

    public bool IsHaveRegisterData()
    {
        return isHaveRegisterData;
    }

    public void SwitchSelectPageActive(bool p_switch)
    {
        selectPage.gameObject.SetActive(p_switch);
    }

    public void SwitchPhoneRegisterPageActive(bool p_switch)
    {
        phoneRegisterPage.gameObject.SetActive(p_switch);
        if (p_switch)
        {
            phoneRegisterPage.InitPhoneRegisterPage();

            //刷新註冊頁籤時的處理
            SwitchSelectPageActive(false);
            // Enter is routed to RegisterEnter, and text-input mode is turned on while a register
            // page is shown.
            HotKeyManager.GameHotKey[HotKeyManager.HotKey.Enter] = instance.RegisterEnter;
            HotKeyManager.TextInput = true;
            HotKeyManager.Escmanger.Add(instance.RegisterEsc);
        }
    }

    public void SwitchEmailRegisterPageActive(bool p_switch)
    {
        emailRegisterPage.gameObject.SetActive(p_switch);
        if (p_switch)
        {
            emailRegisterPage.InitEmailRegisterPage();

            //刷新註冊頁籤時的處理
            SwitchSelectPageActive(false);
            HotKeyManager.GameHotKey[HotKeyManager.HotKey.Enter] = instance.RegisterEnter;
            HotKeyManager.TextInput = true;
            HotKeyManager.Escmanger.Add(instance.RegisterEsc);
        }
    }

    public void SwitchPasswordRulePageActive(bool p_switch)
    {
        passwordRulePage.gameObject.SetActive(p_switch);
        if (p_switch)
        {
            // The overlays add only an Escape handler; the Enter binding of the page underneath
            // stays in place.
            HotKeyManager.Escmanger.Add(RegisterEsc);
        }
    }

    public void SwitchTermsOfUsePageActive(bool p_switch)
    {
        termsOfUsePage.gameObject.SetActive(p_switch);
        if (p_switch)
        {
            termsOfUsePage.Init();
            HotKeyManager.Escmanger.Add(RegisterEsc);
        }
    }

    public bool IsPhoneRegisterPageActive()
    {
        return phoneRegisterPage.gameObject.activeSelf;
    }

    public bool IsEmailRegisterPageActive()
    {
        return emailRegisterPage.gameObject.activeSelf;
    }

    public void RegisterEsc()
    {
        // Overlays are checked first, so Escape on an open overlay closes just that overlay and
        // never prompts to leave the register page.
        if (passwordRulePage.gameObject.activeSelf || termsOfUsePage.gameObject.activeSelf)
        {
            passwordRulePage.gameObject.SetActive(false);
            termsOfUsePage.gameObject.SetActive(false);
            HotKeyManager.Escmanger.Remove(RegisterEsc);

            // The confirm sound plays only when the Escape key itself was pressed this frame;
            // close buttons that call RegisterEsc stay silent.
            if (Input.GetKeyDown(KeyCode.Escape))
            {
                AudioManager.instance.EffectSound_Play(EffectSound.UI_Confirm, false, 0f, 0.8f);
            }
        }
        else if (phoneRegisterPage.gameObject.activeSelf || emailRegisterPage.gameObject.activeSelf)
        {
            var ui = UIManager.instance.GetUI<MessageBoxUI>(true);

            var str = StringTable_AMFConfig.instance.GetString(6008301);

            // The register pages close only through CloseRegisterPage, passed as a callback of the
            // yes/no box, not directly here.
            ui.ShowSystemWindow(str, MessageBoxType.BOX_YES_NO, null, CloseRegisterPage, null, null, false, null, true);
        }
    }

    public void RegisterEnter()
    {
        // Enter does nothing while an overlay covers the form.
        if (passwordRulePage.gameObject.activeSelf || termsOfUsePage.gameObject.activeSelf)
        {
            return;
        }

        // Both branches only play the confirm sound; Enter triggers no submit here.
        if (emailRegisterPage.gameObject.activeSelf)
        {
            //讓使用者再次聽到敲擊Enter的聲音，避免在驗證按鈕跳出時，不會發出聲音讓使用者以為沒被觸發
            AudioManager.instance.EffectSound_Play(EffectSound.UI_Confirm, false, 0f, 0.8f);
        }
        else if (phoneRegisterPage.gameObject.activeSelf)
        {
            //讓使用者再次聽到敲擊Enter的聲音，避免在驗證按鈕跳出時，不會發出聲音讓使用者以為沒被觸發
            AudioManager.instance.EffectSound_Play(EffectSound.UI_Confirm, false, 0f, 0.8f);
        }
    }

    private void CloseRegisterPage(object obj)
    {
        // When this setting is 1, both phone and email pages are hidden; otherwise only the phone
        // page is.
        if (MultiCountry_UIConfig.Register_Phone_Email_Switch() == 1)
        {
            phoneRegisterPage.gameObject.SetActive(false);
            emailRegisterPage.gameObject.SetActive(false);
            HotKeyManager.Escmanger.Remove(ResetUI);
        }
        else
        {
            phoneRegisterPage.gameObject.SetActive(false);
            HotKeyManager.Escmanger.Remove(ResetUI);
        }
        HotKeyManager.Escmanger.Remove(RegisterEsc);
        // Clears the Enter binding and text-input mode that were set when the page opened.
        HotKeyManager.GameHotKey[HotKeyManager.HotKey.Enter] = null;
        HotKeyManager.TextInput = false;
    }

    public void ResetUI()
    {
        selectPage.gameObject.SetActive(false);
        phoneRegisterPage.gameObject.SetActive(false);
        emailRegisterPage.gameObject.SetActive(false);
        passwordRulePage.gameObject.SetActive(false);
        termsOfUsePage.gameObject.SetActive(false);
        HotKeyManager.Escmanger.Remove(ResetUI);

        // As in RegisterEsc, the sound plays only for a real Escape key press.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            AudioManager.instance.EffectSound_Play(EffectSound.UI_Confirm, false, 0f, 0.8f);
        }
    }

    public void CallMessageBoxUI(string msg, MessageBoxUI.VoidDelegate okCallBacK = null)
    {
        var ui = UIManager.instance.GetUI<MessageBoxUI>(true);
        // The same okCallBacK is passed both as the first callback and as the last argument.
        ui.ShowSystemWindow(msg, MessageBoxType.BOX_OK, okCallBacK, null, null, null, false, okCallBacK);
    }

    public void CloseRegisterUI()
    {
        gameObject.SetActive(false);
    }


    /// <summary>
    /// 設置會員註冊參數字典
    /// </summary>
    public Dictionary<string, string> SetRegisterParDic(PlayerApiType type, string account, string password, string countryCode = null, string verifyCode = null)
    {
        // For mail the result is reg_type, password and mail; for sms it is reg_type, password,
        // country_code, phone_number and sms_code; any other type gets only reg_type and password.
        Dictionary<string, string> tmpDic = new Dictionary<string, string>();
        tmpDic.Add("reg_type", type.ToString());
        tmpDic.Add("password", password);

        switch (type)
        {
            case PlayerApiType.mail:
                tmpDic.Add("mail", account);
                break;

            case PlayerApiType.sms:
                tmpDic.Add("country_code", countryCode);
                tmpDic.Add("phone_number", account);
                tmpDic.Add("sms_code", verifyCode);
                break;
        }

        return tmpDic;
    }
}
