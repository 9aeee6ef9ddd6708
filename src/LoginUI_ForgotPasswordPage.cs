/*
 * Drives the forgot-password flow along two routes: one by email, and one by phone followed by a
 * second page where a new password is set. Each entry page shows a numeric captcha drawn locally
 * by ReFresh; its value is kept in verifyCode and compared with what the user typed before any
 * request is sent. Confirm buttons are enabled only while every field on their page is non-empty.
 * Each check method stops at the first rule that is not met, shows a string-table message and
 * passes a reset callback that clears fields. The phone step stores the country code and number in
 * fields that the later set-password step reads back, so the phone page must be confirmed before
 * the set page is submitted.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class LoginUI_ForgotPasswordPage : MonoBehaviour
{
    //[------------選擇忘記密碼頁面------------]

    [SerializeField]
    private GameObject select_ForgivePageObj;
    //Email被按下
    [SerializeField]
    private GameObject email_ForgotPsdPageObj;
    /// <summary>
    /// Enabled or disabled by EmailForgotPsdInputCheck; the confirm handler also does nothing while
    /// this button is not interactable.
    /// </summary>
    [SerializeField]
    private Button email_ForgotPsdPage_ConfirmBtn;
    /// <summary>
    /// Receives the captcha sprite from ReFresh. It needs a child named "Text" with a Text
    /// component, where the code is also written.
    /// </summary>
    [SerializeField]
    private Image email_ForgotPsdPage_VerifyCode_Image;
    [SerializeField]
    private InputField email_ForgotPsdPage_EmailInputField;
    [SerializeField]
    private InputField email_ForgotPsdPage_VerifyCodeInputField;
    //Phone被按下
    [SerializeField]
    private GameObject phone_ForgotPsdPageObj;
    [SerializeField]
    private Button phone_ForgotPsdPage_ConfirmBtn;
    /// <summary>
    /// Same role as the email captcha image, for the phone page; it also needs a child named
    /// "Text".
    /// </summary>
    [SerializeField]
    private Image phone_ForgotPsdPage_VerifyCode_Image;
    [SerializeField]
    private InputField phone_ForgotPsdPage_NumberInputField;
    [SerializeField]
    private InputField phone_ForgotPsdPage_VerifyCodeInputField;
    /// <summary>
    /// Its selected index is mapped to a country code by position in SetContryCodeDic, so its
    /// options must follow the same order as the current language's country-code list.
    /// </summary>
    [SerializeField]
    private Dropdown phone_Contry_DropDown;
    /// <summary>
    /// Phone的列表
    /// </summary>
    [SerializeField]
    private GameObject phone_ForgotPsdPage_SetObj;
    [SerializeField]
    private Button phone_ForgotPsdPage_Set_ConfirmBtn;
    /// <summary>
    /// Sent as sms_code in the set-password request; it is not compared with the local captcha.
    /// </summary>
    [SerializeField]
    private InputField phone_ForgotPsdPage_Set_VerifyCodeInputField;
    [SerializeField]
    private InputField phone_ForgotPsdPage_Set_PsdSettingInputField;
    [SerializeField]
    private InputField phone_ForgotPsdPage_Set_PsdConfirmInputField;

    //使用者輸入的號碼
    private string forgotPhoneNumber = string.Empty;
    //使用者選擇的CountryCode
    private string countryCode = string.Empty;
    //系統生成的認證碼
    private string verifyCode = string.Empty;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        // Tab 換輸入輸出字
        if (Input.GetKeyDown(KeyCode.Tab))
        {
            // The three page checks are separate ifs, so if several pages are active at once, each
            // one's Tab handling runs on the same key press.
            if (phone_ForgotPsdPageObj.activeSelf)
            {
                TabKeyDownCheck_PhoneForgotPsd();
            }
            if (phone_ForgotPsdPage_SetObj.activeSelf)
            {
                TabKeyDownCheck_PhoneForgotPsdSet();
            }
            if (email_ForgotPsdPageObj.activeSelf)
            {
                TabKeyDownCheck_EmailForgotPsd();
            }
        }
    }

    /// <summary>
    /// 按下Btn 關閉忘記密碼頁面
    /// </summary>
    public void CloseButtonClick()
    {
        LoginUIController.instance.LoginEsc();
    }

    /// <summary>
    /// 按下Btn 選擇信箱忘記密碼頁面按鈕
    /// </summary>
    public void SelectForgotPasswordEmailPageButtonClick()
    {
        // Both email fields are cleared before the page is shown, so the input check run by the
        // switch leaves the confirm button disabled.
        email_ForgotPsdPage_EmailInputField.text = string.Empty;
        email_ForgotPsdPage_VerifyCodeInputField.text = string.Empty;
        SwitchEmail_ForgotPsdPageObjActive(true);
        // ReFresh must come after the activation, because it only draws a captcha for a page that
        // is already active.
        ReFresh();
    }

    /// <summary>
    /// 按下Btn 選擇手機忘記密碼頁面按鈕
    /// </summary>
    public void SelectForgotPasswordPhonePage()
    {
        // Clears the number field and the set page's verification field; the entry page's
        // verification field keeps whatever text it had.
        phone_ForgotPsdPage_NumberInputField.text = string.Empty;
        phone_ForgotPsdPage_Set_VerifyCodeInputField.text = string.Empty;
        SwitchPhone_ForgotPsdPageObjActive(true);
        // Draws a new captcha on the phone page, which is now active, and replaces verifyCode.
        ReFresh();
    }

    /// <summary>
    /// 按下Btn 手機忘記密碼設置頁面確認按鈕
    /// </summary>
    public void Phone_ForgotPasswordPageSetConfirmButtonClick()
    {
        // Acts only while the set page is visible and its button is enabled, so a call from
        // elsewhere while fields are empty does nothing.
        if (phone_ForgotPsdPage_SetObj.activeSelf && phone_ForgotPsdPage_Set_ConfirmBtn.interactable)
        {
            CheckForgotPage_PhoneSet();
        }
    }

    /// <summary>
    /// 按下Btn 手機忘記密碼確認按鈕
    /// </summary>
    public void Phone_FotgotPasswordPageConfirmButtonClick()
    {
        // Same guard for the phone entry page: it must be active and its confirm button
        // interactable.
        if(phone_ForgotPsdPageObj.activeSelf && phone_ForgotPsdPage_ConfirmBtn.interactable)
        {
            CheckForgotPage_Phone();
        }
    }

    /// <summary>
    /// 按下Btn 信箱忘記密碼確認鈕
    /// </summary>
    public void Email_ForgotPasswordPageConformButtonClick()
    {
        // Same guard for the email page.
        if(email_ForgotPsdPageObj.activeSelf && email_ForgotPsdPage_ConfirmBtn.interactable)
        {
            CheckForgotPage_Email();
        }
    }

    /// <summary>
    /// 重新整理頁面資料
    /// </summary>
    public void RefreshButtonClick()
    {
        // Replaces verifyCode with a new value, so a code typed for the old image no longer
        // matches.
        ReFresh();
    }

    #region Get/ Set
    /// <summary>
    /// 電話忘記密碼設置頁面物件狀態
    /// </summary>
    public bool IsPhoneForgotPsdPage_SetObjActive()
    {
        return phone_ForgotPsdPage_SetObj.activeSelf;
    }

    /// <summary>
    /// 切換電話忘記密碼設置頁面物件狀態
    /// </summary>
    /// <param name="p_switch"></param>
    public void SwitchPhone_ForgotPsdPage_SetObjActive(bool p_switch)
    {
        // Only turning a page on re-evaluates its confirm button; turning it off leaves the button
        // state unchanged.
        phone_ForgotPsdPage_SetObj.SetActive(p_switch);
        if (p_switch) PhoneForgotPsdSetInputCheck();
    }

    /// <summary>
    /// 電話忘記密碼頁面狀態
    /// </summary>
    public bool IsPhone_ForgotPsdPageObjActive()
    {
        return phone_ForgotPsdPageObj.activeSelf;
    }

    /// <summary>
    /// 切換電話忘記密碼頁面狀態
    /// </summary>
    public void SwitchPhone_ForgotPsdPageObjActive(bool p_switch)
    {
        phone_ForgotPsdPageObj.SetActive(p_switch);
        if (p_switch) PhoneForgotPsdInputCheck();
    }

    /// <summary>
    /// 電子郵件忘記密碼頁面狀態
    /// </summary>
    public bool IsEmail_ForgotPsdPageObjActive()
    {
        return email_ForgotPsdPageObj.activeSelf;
    }

    /// <summary>
    /// 切換電子郵件忘記密碼頁面物件狀態
    /// </summary>
    public void SwitchEmail_ForgotPsdPageObjActive(bool p_switch)
    {
        email_ForgotPsdPageObj.SetActive(p_switch);
        if (p_switch) EmailForgotPsdInputCheck();
    }

    /// <summary>
    /// 取得 電話忘記密碼頁面的下拉選單
    /// </summary>
    public Dropdown GetPhoneContryDropDown()
    {
        return phone_Contry_DropDown;
    }

    /// <summary>
    /// 取得 電話忘記密碼頁面的認證碼圖片
    /// </summary>
    public Image GetPhoneForgotPsdPageVerifyCodeImage()
    {
        return phone_ForgotPsdPage_VerifyCode_Image;
    }

    /// <summary>
    /// 設置 電話忘記密碼頁面的號碼輸入欄位
    /// </summary>
    public void SetPhoneForgotPsdPageNumberInputield(string p_str)
    {
        phone_ForgotPsdPage_NumberInputField.text = p_str;
    }

    /// <summary>
    /// 設置電話忘記密碼頁面的認證碼輸入欄位資料
    /// </summary>
    public void SetPhoneForgotPsdPageVerifyCodeInputFieldText(string p_str)
    {
        phone_ForgotPsdPage_VerifyCodeInputField.text = p_str;
    }

    /// <summary>
    /// 取得 電子郵件忘記密碼頁面的認證碼圖片
    /// </summary>
    public Image GetEmailForgotPsdPageVerifyCodeImage()
    {
        return email_ForgotPsdPage_VerifyCode_Image;
    }

    /// <summary>
    /// 設置電子郵件忘記密碼頁面的信箱輸入欄位資料
    /// </summary>
    public void SetEmailForgotPsdPageEmailInputFieldText(string p_str)
    {
        email_ForgotPsdPage_EmailInputField.text = p_str;
    }

    /// <summary>
    /// 設置電子郵件忘記密碼頁面的認證碼輸入欄位資料
    /// </summary>
    public void SetEmailForgotPsdPageVerifyCodeInputFieldText(string p_str)
    {
        email_ForgotPsdPage_VerifyCodeInputField.text = p_str;
    }

    /// <summary>
    /// 設置 電話忘記密碼設定頁面的認證碼輸入欄位資料
    /// </summary>
    public void SetPhoneForgotPsdPageSetVerifyCodeInputFieldText(string p_str)
    {
        phone_ForgotPsdPage_Set_VerifyCodeInputField.text = p_str;
    }

    /// <summary>
    /// 設置 電話忘記密碼設定輸入框
    /// </summary>
    public void SetPhoneForGotPsdPageSetPsdSettingInputFieldText(string p_str)
    {
        phone_ForgotPsdPage_Set_PsdSettingInputField.text = p_str;
    }

    /// <summary>
    /// 設置 電話忘記密碼設定確認輸入框
    /// </summary>
    public void SetPhoneForGotPsdPageSetPsdConfirmInputFieldText(string p_str)
    {
        phone_ForgotPsdPage_Set_PsdConfirmInputField.text = p_str;
    }
    #endregion

    #region InputFieldCheck
    /// <summary>
    /// 檢查電話忘記密碼頁面的輸入欄位
    /// </summary>
    public void PhoneForgotPsdInputCheck()
    {
        // Both the number and the captcha field must be non-empty. Whitespace counts as text here,
        // so a single space is enough to enable the button.
        if (string.IsNullOrEmpty(phone_ForgotPsdPage_NumberInputField.text) ||
            string.IsNullOrEmpty(phone_ForgotPsdPage_VerifyCodeInputField.text))
        {
            phone_ForgotPsdPage_ConfirmBtn.interactable = false;
        }
        else
        {
            phone_ForgotPsdPage_ConfirmBtn.interactable = true;
        }

    }

    /// <summary>
    /// 檢查電話忘記密碼頁面的設置輸入欄位
    /// </summary>
    public void PhoneForgotPsdSetInputCheck()
    {
        // All three set-page fields must be non-empty; whether the two passwords match is checked
        // only when the page is submitted.
        if (string.IsNullOrEmpty(phone_ForgotPsdPage_Set_PsdSettingInputField.text) ||
            string.IsNullOrEmpty(phone_ForgotPsdPage_Set_PsdConfirmInputField.text) ||
            string.IsNullOrEmpty(phone_ForgotPsdPage_Set_VerifyCodeInputField.text))
        {
            phone_ForgotPsdPage_Set_ConfirmBtn.interactable = false;
        }
        else
        {
            phone_ForgotPsdPage_Set_ConfirmBtn.interactable = true;
        }
    }

    /// <summary>
    /// 檢查電子郵件忘記密碼頁面的輸入欄位
    /// </summary>
    public void EmailForgotPsdInputCheck()
    {
        // The email and captcha fields must both be non-empty; the email format is checked only
        // when the page is submitted.
        if(string.IsNullOrEmpty(email_ForgotPsdPage_EmailInputField.text) ||
            string.IsNullOrEmpty(email_ForgotPsdPage_VerifyCodeInputField.text))
        {
            email_ForgotPsdPage_ConfirmBtn.interactable = false;
        }
        else
        {
            email_ForgotPsdPage_ConfirmBtn.interactable = true;
        }
    }
    #endregion

    #region InputCheck & Call Api
    /// <summary>
    /// Validates the set-password page and sends the reset request. It relies on forgotPhoneNumber
    /// and countryCode saved by CheckForgotPage_Phone, so that step has to have run first.
    /// </summary>
    private void CheckForgotPage_PhoneSet()
    {
        // [Function]
        System.Action reset = () => {
            // When any check is not met, the three set-page fields are cleared. No new captcha is
            // drawn here, because this page has no captcha image.
            phone_ForgotPsdPage_Set_VerifyCodeInputField.text = string.Empty;
            phone_ForgotPsdPage_Set_PsdSettingInputField.text = string.Empty;
            phone_ForgotPsdPage_Set_PsdConfirmInputField.text = string.Empty;
        };

        // [Var]
        string number = forgotPhoneNumber;
        string code = phone_ForgotPsdPage_Set_VerifyCodeInputField.text;
        string password = phone_ForgotPsdPage_Set_PsdSettingInputField.text;
        string confirmPassword = phone_ForgotPsdPage_Set_PsdConfirmInputField.text;

        // [Check]
        // 認證碼確認
        if (string.IsNullOrEmpty(code))
        {
            // Checks run in a fixed order and the first one not met returns, so one message is
            // shown per submit; reset is handed to the message box as its callback.
            LoginUIController.instance.CallMessageBoxUI(StringTable_AMFConfig.instance.GetString(1102019), delegate { reset(); });
            return;
        }
        // 密碼確認
        if (string.IsNullOrEmpty(password))
        {
            LoginUIController.instance.CallMessageBoxUI(StringTable_AMFConfig.instance.GetString(1102015), delegate { reset(); });
            return;
        }
        // 密碼確認是否為空
        if (string.IsNullOrEmpty(confirmPassword))
        {
            // An empty confirmation uses the same message as an empty password.
            LoginUIController.instance.CallMessageBoxUI(StringTable_AMFConfig.instance.GetString(1102015), delegate { reset(); });
            return;
        }
        // 密碼 與 密碼確認是否不一致
        if (password != confirmPassword)
        {
            // The two passwords are compared with ordinal string equality, so case and trailing
            // spaces count.
            LoginUIController.instance.CallMessageBoxUI(StringTable_AMFConfig.instance.GetString(1102017), delegate { reset(); });
            return;
        }
        // 檢查密碼Format
        if (!PlayerPlatform.Instance.IsPassword(password))
        {
            // Format rules come from PlayerPlatform.IsPassword. This runs after the match test, so
            // a mismatch is reported before a bad format.
            LoginUIController.instance.CallMessageBoxUI(StringTable_AMFConfig.instance.GetString(1102018), delegate { reset(); });
            return;
        }

        // [Api]
        Dictionary<string, string> inputData = SetForgotPage_Set(countryCode, number, password, confirmPassword, code);
        Debuger.Log("Call PlayerForgetPasswordCheckVerify Api");
        // The waiting overlay is shown before the call, and nothing in this class hides it again.
        UIManager.instance.SetWaitingUIshow(true, 1102038);
        PlayerPlatform.Instance.PlayerForgetPasswordCheckVerify(inputData);
    }

    /// <summary>
    /// 檢查電子郵件忘記密碼頁面的輸入欄位是否符合規定
    /// </summary>
    private void CheckForgotPage_Email()
    {
        // [Function]
        System.Action reset = () => {
            // Besides clearing both fields, the email reset calls ReFresh, so after a rejected
            // attempt the user must type the code from a new image.
            email_ForgotPsdPage_EmailInputField.text = string.Empty;
            email_ForgotPsdPage_VerifyCodeInputField.text = string.Empty;
            ReFresh();
        };

        // [Var]
        string email = email_ForgotPsdPage_EmailInputField.text;
        string code = email_ForgotPsdPage_VerifyCodeInputField.text;

        // [Check]
        // 是否一空
        if (string.IsNullOrEmpty(email))
        {
            // The order is: empty email, empty code, email format, then captcha match.
            LoginUIController.instance.CallMessageBoxUI(StringTable_AMFConfig.instance.GetString(8000196), delegate { reset();});
            return;
        }
        // 認證碼是否為空
        if (string.IsNullOrEmpty(code))
        {
            LoginUIController.instance.CallMessageBoxUI(StringTable_AMFConfig.instance.GetString(1102019), delegate { reset(); });
            return;
        }
        // 檢查信箱Format
        if (!PlayerPlatform.Instance.IsEmail(email))
        {
            LoginUIController.instance.CallMessageBoxUI(StringTable_AMFConfig.instance.GetString(1102021), delegate { reset(); });
            return;
        }
        // 信箱認證碼是否正確
        if (code != verifyCode)
        {
            // verifyCode is compared exactly. If ReFresh found no active page, verifyCode is
            // empty, and since the code was already required to be non-empty, the check stops
            // here.
            LoginUIController.instance.CallMessageBoxUI(StringTable_AMFConfig.instance.GetString(1102022), delegate { reset(); });
            return;
        }

        // [Api]
        Dictionary<string, string> inputData = SetForgotPage("mail", email, string.Empty);
        // Email requests use type "mail" with the address as condition and an empty country_code.
        Debuger.Log("Call PlayerForgetPasswordSendVerify Api");
        UIManager.instance.SetWaitingUIshow(true, 1102036);
        PlayerPlatform.Instance.PlayerForgetPasswordSendVerify(inputData);
    }

    /// <summary>
    /// 檢查手機忘記密碼頁面的輸入欄位是否符合規定
    /// </summary>
    private void CheckForgotPage_Phone()
    {
        // [Function]
        System.Action reset = () => {
            phone_ForgotPsdPage_NumberInputField.text = string.Empty;
            phone_ForgotPsdPage_VerifyCodeInputField.text = string.Empty;
            ReFresh();
        };

        // [Var]
        Dictionary<int, string> countryCodeDic = SetContryCodeDic();
        // Looking up a dropdown index beyond the language's country-code list throws
        // KeyNotFoundException.
        countryCode = countryCodeDic[phone_Contry_DropDown.value];
        // countryCode and forgotPhoneNumber are written before validation, so even a rejected
        // attempt replaces the values that the set page submits later.
        forgotPhoneNumber = phone_ForgotPsdPage_NumberInputField.text;
        string code = phone_ForgotPsdPage_VerifyCodeInputField.text;

        // [Check]
        // 號碼是否為空
        if (string.IsNullOrEmpty(forgotPhoneNumber))
        {
            LoginUIController.instance.CallMessageBoxUI(StringTable_AMFConfig.instance.GetString(1102013), delegate { reset(); });
            return;
        }
        //驗證碼是否為空
        if (string.IsNullOrEmpty(code))
        {
            LoginUIController.instance.CallMessageBoxUI(StringTable_AMFConfig.instance.GetString(1102019), delegate { reset(); });
            return;
        }
        // 檢查號碼格式
        if (!PlayerPlatform.Instance.IsMobile(forgotPhoneNumber, countryCode))
        {
            // The number is validated against the selected country code by
            // PlayerPlatform.IsMobile.
            LoginUIController.instance.CallMessageBoxUI(StringTable_AMFConfig.instance.GetString(1102014), delegate { reset(); });
            return;
        }
        // 驗證碼是否正確
        if (code != verifyCode)
        {
            LoginUIController.instance.CallMessageBoxUI(StringTable_AMFConfig.instance.GetString(1102022), delegate { reset(); });
            return;
        }

        // [Api]
        Dictionary<string, string> inputData = SetForgotPage("sms", forgotPhoneNumber, countryCode);
        // Phone requests use type "sms" with the number as condition and the selected country code
        // filled in.
        Debuger.Log("PhoneNum " + forgotPhoneNumber + ",m_CountryCode " + countryCode);
        Debuger.Log("Call PlayerForgetPasswordSendVerify Api");
        UIManager.instance.SetWaitingUIshow(true, 1102037);
        PlayerPlatform.Instance.PlayerForgetPasswordSendVerify(inputData);
    }
    #endregion

    /// <summary>
    /// 放入Phone忘記密碼設置頁面資料
    /// </summary>
    private Dictionary<string, string> SetForgotPage_Set(string p_country_code, string p_phone_number, string p_password, string p_confirm_password, string p_sms_code)
    {
        // Both passwords are sent, along with the country code and number saved by the phone step.
        Dictionary<string, string> inputData = new Dictionary<string, string>()
        {
            { "country_code"      , p_country_code },
            { "phone_number"      , p_phone_number },
            { "password"          , p_password },
            { "confirm_password"  , p_confirm_password },
            { "sms_code"          , p_sms_code }
        };
        return inputData;
    }

    /// <summary>
    /// 放入忘記密碼頁面資料
    /// </summary>
    private Dictionary<string, string> SetForgotPage(string p_type, string p_condition, string p_country_code)
    {
        // Shared by the email and phone routes; p_type and p_country_code are what tell the two
        // apart.
        Dictionary<string, string> inputData = new Dictionary<string, string>()
        {
            { "type"         , p_type },
            { "condition"    , p_condition },
            { "country_code" , p_country_code }
        };
        return inputData;
    }

    /// <summary>
    /// Maps each dropdown index to the country code at the same position in the current language's
    /// list, written as the enum's integer value in decimal text. An empty list gives an empty map.
    /// </summary>
    private Dictionary<int, string> SetContryCodeDic()
    {
        Dictionary<int, string> countryCodeDic = new Dictionary<int, string>();
        List<CountryCode> countrycodeByLanguageDic = MultiCountry_UIConfig.Register_GetCountryCodeList(LoginManager.instance.GetGameSetting().e_Language); //根據語系列出所有CountryCode
        for (int i = 0; i < countrycodeByLanguageDic.Count; i++)
        {
            countryCodeDic.Add(i, ((int)countrycodeByLanguageDic[i]).ToString());
        }
        return countryCodeDic;
    }

    /// <summary>
    /// 電話忘記密碼驗證碼重置
    /// </summary>
    public void ReFresh()
    {
        // verifyCode is cleared first, so if neither entry page is active it stays empty.
        verifyCode = string.Empty;

        int _verifyCode = 0;

        // The phone page is checked before the email page, so when both are active only the phone
        // page gets a captcha.
        if (phone_ForgotPsdPageObj.activeSelf)
        {
            RectTransform imageRect = phone_ForgotPsdPage_VerifyCode_Image.transform.GetComponent<RectTransform>();
            // CreateCaptchaSprite returns an image sized to the rect, with its width and height
            // cut to whole pixels, and passes back the drawn code through the out parameter.
            phone_ForgotPsdPage_VerifyCode_Image.sprite = Methods.CreateCaptchaSprite(out _verifyCode, (int)imageRect.rect.width, (int)imageRect.rect.height);
            verifyCode = _verifyCode.ToString();

            // The code is also written in bold, in a random color, on the child named "Text". Find
            // returns null if that child is missing, and GetComponent then cannot run.
            Text verifyCodeText = phone_ForgotPsdPage_VerifyCode_Image.transform.Find("Text").GetComponent<Text>();
            verifyCodeText.text = verifyCode;
            verifyCodeText.fontStyle = FontStyle.Bold;
            verifyCodeText.color = Random.ColorHSV();
        }
        else if (email_ForgotPsdPageObj.activeSelf)
        {
            RectTransform imageRect = email_ForgotPsdPage_VerifyCode_Image.GetComponent<RectTransform>();
            email_ForgotPsdPage_VerifyCode_Image.sprite = Methods.CreateCaptchaSprite(out _verifyCode, (int)imageRect.rect.width, (int)imageRect.rect.height);
            verifyCode = _verifyCode.ToString();

            Text verifyCodeText = email_ForgotPsdPage_VerifyCode_Image.transform.Find("Text").GetComponent<Text>();
            verifyCodeText.text = verifyCode;
            verifyCodeText.fontStyle = FontStyle.Bold;
            verifyCodeText.color = Random.ColorHSV();
        }
    }

    #region Tab Key Down
    /// <summary>
    /// 按下Tab鍵時切換輸入欄位的Focus(第一頁)
    /// </summary>
    public void TabKeyDownCheck_PhoneForgotPsd()
    {
        // Tab moves focus from one field to the other and back; if neither field is focused,
        // nothing happens.
        if (phone_ForgotPsdPage_NumberInputField.isFocused)
        {
            phone_ForgotPsdPage_VerifyCodeInputField.Select();
        }
        else if (phone_ForgotPsdPage_VerifyCodeInputField.isFocused)
        {
            phone_ForgotPsdPage_NumberInputField.Select();
        }
    }

    /// <summary>
    /// 按下Tab鍵時切換輸入欄位的Focus(第二頁)
    /// </summary>
    public void TabKeyDownCheck_PhoneForgotPsdSet()
    {
        // Focus cycles from the verification code to the new password, then to the confirmation,
        // then back to the verification code; if none of them is focused, nothing happens.
        if (phone_ForgotPsdPage_Set_VerifyCodeInputField.isFocused)
        {
            phone_ForgotPsdPage_Set_PsdSettingInputField.Select();
        }
        else if (phone_ForgotPsdPage_Set_PsdSettingInputField.isFocused)
        {
            phone_ForgotPsdPage_Set_PsdConfirmInputField.Select();
        }
        else if (phone_ForgotPsdPage_Set_PsdConfirmInputField.isFocused)
        {
            phone_ForgotPsdPage_Set_VerifyCodeInputField.Select();
        }
    }

    /// <summary>
    /// 按下Tab鍵時切換輸入欄位的Focus(E-mail)
    /// </summary>
    public void TabKeyDownCheck_EmailForgotPsd()
    {
        // Toggles focus between the email and captcha fields, in the same way as the phone entry
        // page.
        if (email_ForgotPsdPage_EmailInputField.isFocused)
        {
            email_ForgotPsdPage_VerifyCodeInputField.Select();
        }
        else if (email_ForgotPsdPage_VerifyCodeInputField.isFocused)
        {
            email_ForgotPsdPage_EmailInputField.Select();
        }
    }
    #endregion
}
