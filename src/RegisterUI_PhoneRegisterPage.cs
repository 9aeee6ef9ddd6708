/*
 * Drives a two-stage phone registration form: first it sends an SMS verification code, then it
 * submits the registration with that code. SendVerifyCode checks the country code, account and
 * passwords, stores them, locks their fields and asks PlayerPlatform to send the SMS.
 * StartWaitVerifyCode, called from outside, starts a countdown on a System.Timers.Timer whose
 * thread only decrements time. Update reads time every frame to refresh the SMS button text and to
 * allow a resend once time reaches zero. Register_Phone checks the code length and the agreement
 * checkbox, then registers with the stored values.
 */
using System.Collections.Generic;
using System.Timers;
using UnityEngine;
using UnityEngine.UI;

public class RegisterUI_PhoneRegisterPage : MonoBehaviour
{
    /// <summary>
    /// The selected index is looked up in the map built by SetContryCodeDic.
    /// </summary>
    [SerializeField] private Dropdown phoneContryDropDown;
    [SerializeField] private InputField phoneAccountInputField;
    [SerializeField] private InputField phonePasswordInputField;
    [SerializeField] private InputField phonePasswordConfirmInputField;
    [SerializeField] private InputField phoneVerifyCodeInputField;
    [SerializeField] private Button phoneTermsOfUseButton;
    [SerializeField] private Button phoneAgreeRuleCheckButton;
    /// <summary>
    /// The active state of this object is the agreement checkbox value: CheckBoxClick toggles it
    /// and Register_Phone reads it.
    /// </summary>
    [SerializeField] private GameObject phoneAgreeRuleSelectObj;
    [SerializeField] private Text phoneSMSButtonText;
    [SerializeField] private Text phoneRegisterButtonText;
    [SerializeField] private Button phoneRegisterButton;
    [SerializeField] private Button phoneSendSMSButton;

    /// <summary>
    /// CheckVerifyCodeInput enables the register button at 6 or more characters, while
    /// Register_Phone accepts exactly 6.
    /// </summary>
    private const int VerifyCodeLength = 6;
    /// <summary>
    /// Counted in seconds, because the timer removes one per 1000 ms tick, so 480 gives about eight
    /// minutes.
    /// </summary>
    private const int SMSTimeLength = 480;

    /// <summary>
    /// The next four fields are captured in SendVerifyCode and reused by Register_Phone, so
    /// registration sends the values from the time the SMS was sent.
    /// </summary>
    private string countryCode = string.Empty;
    private string account = string.Empty;
    private string password = string.Empty;
    private string passwordConfirm = string.Empty;
    private string verifyCode = string.Empty;

    private bool isSendingSMS = false;
    private bool isStartTimer = false;
    private bool isOverTime = false;
    private bool isHaveVerifyCode = false;
    private bool isShowCountdownTime = false;

    /// <summary>
    /// Written by the timer thread and read on the main thread by Update.
    /// </summary>
    private int time = SMSTimeLength;
    private Timer timer;

    void Start()
    {

    }

    void Update()
    {
        InputFocusSelect();
        UpdateTimerText();
    }

    public void SandSMSButtonClick()
    {
        SendVerifyCode();
        // Validation failures re-enable this button in their message-box callbacks; after a
        // successful send, it stays disabled until the countdown runs out.
        phoneSendSMSButton.interactable = false;
    }

    public void RegisterButtonClick()
    {
        Register_Phone();
        // Disabled immediately against repeat submits; the agreement check's message box re-enables
        // it after that check fails.
        phoneRegisterButton.interactable = false;
    }

    public void PasswordRuleButtonClick()
    {
        RegisterUIController.instance.SwitchPasswordRulePageActive(true);
        HotKeyManager.Escmanger.Add(RegisterUIController.instance.RegisterEsc);
    }

    public void CloseButtonClick()
    {
        // Remembers whether an account was typed, so that reopening the page keeps the inputs.
        RegisterUIController.instance.SwitchIsHaveRegisterData(!string.IsNullOrEmpty(phoneAccountInputField.text));
        RegisterUIController.instance.RegisterEsc();
    }

    public void CheckBoxClick()
    {
        phoneAgreeRuleSelectObj.SetActive(!phoneAgreeRuleSelectObj.activeSelf);
    }

    public void TermsOfUseButtonClick()
    {
        RegisterUIController.instance.SwitchTermsOfUsePageActive(true);
    }

    public Dropdown GetContryDropDown()
    {
        return phoneContryDropDown;
    }

    public GameObject GetAgreeRuleCheckButtonObj()
    {
        return phoneAgreeRuleCheckButton.gameObject;
    }

    public GameObject GetTermsOfUseButtonObj()
    {
        return phoneTermsOfUseButton.gameObject;
    }

    public InputField GetAccountInputField()
    {
        return phoneAccountInputField;
    }

    public InputField GetPasswordInputField()
    {
        return phonePasswordInputField;
    }

    public InputField GetPasswordConfirmInputField()
    {
        return phonePasswordConfirmInputField;
    }

    public InputField GetVerfyCodeInputField()
    {
        return phoneVerifyCodeInputField;
    }

    public Button GetSendSMSButton()
    {
        return phoneSendSMSButton;
    }

    public Button GetRegisterButton()
    {
        return phoneRegisterButton;
    }

    public string GetAccountInputFieldText()
    {
        return phoneAccountInputField.text;
    }

    public Timer GetTimer()
    {
        return timer;
    }

    public bool IsShowCountdownTime()
    {
        return isShowCountdownTime;
    }

    public bool IsStartTimer()
    {
        return isStartTimer;
    }

    public bool IsOverTime()
    {
        return isOverTime;
    }

    public bool IsSendingSMS()
    {
        return isSendingSMS;
    }

    public bool IsHaveVerifyCode()
    {
        return isHaveVerifyCode;
    }

    public void SwitchIsShowCountdownTime(bool p_switch)
    {
        isShowCountdownTime = p_switch;
    }

    public void SwitcjIsStartTime(bool p_switch)
    {
        isStartTimer = p_switch;
    }

    public void SwitchIsOverTime(bool p_switch)
    {
        isOverTime = p_switch;
    }

    public void SwitchIsSendingSMS(bool p_switch)
    {
        isSendingSMS = p_switch;
    }

    public void SwitchIsHaveVerifyCode(bool p_switch)
    {
        isHaveVerifyCode = p_switch;
    }

    private void InputFocusSelect()
    {
        // Tab moves account to password, password to confirm, and confirm to verify code; focus
        // anywhere else, including the verify field, goes back to account.
        if (Input.GetKeyDown(KeyCode.Tab))
        {
            if (phoneAccountInputField.isFocused)
            {
                phonePasswordInputField.Select();
            }
            else if (phonePasswordInputField.isFocused)
            {
                phonePasswordConfirmInputField.Select();
            }
            else if (phonePasswordConfirmInputField.isFocused)
            {
                phoneVerifyCodeInputField.Select();
            }
            else
            {
                phoneAccountInputField.Select();
            }
        }
    }

    /// <summary>
    /// When the count reaches zero this flips to the over-time state; the button itself is
    /// re-enabled through CheckVerifyCodeInput.
    /// </summary>
    private void UpdateTimerText()
    {
        if (!isStartTimer) { return; }

        // The timer thread stops at 0; this frame then leaves timer mode and lets
        // CheckVerifyCodeInput reset the countdown and re-enable the send button with its resend
        // text.
        if (time <= 0)
        {
            isStartTimer = false;
            isOverTime = true;
            CheckVerifyCodeInput();
            return;
        }

        RegisterPhoneCountdownTimeShowControl();
    }

    public void CheckPhoneAccountInput()
    {
        // The send button is disabled while any of the three fields is empty; once all are filled
        // it is enabled, unless isSendingSMS is set.
        if (string.IsNullOrEmpty(phoneAccountInputField.text) || string.IsNullOrEmpty(phonePasswordInputField.text) || string.IsNullOrEmpty(phonePasswordConfirmInputField.text))
        {
            phoneSMSButtonText.text = StringTable_AMFConfig.instance.GetString(1203006);
            phoneSMSButtonText.color = new Color(0.5f, 0.5f, 0.5f);
            phoneSendSMSButton.interactable = false;
        }
        else
        {
            if (isSendingSMS) { return; }

            phoneSMSButtonText.color = new Color(1, 1, 1);
            phoneSendSMSButton.interactable = true;
        }
    }

    public void CheckVerifyCodeInput()
    {
        //第二次獲取驗證碼時的處理
        if (isOverTime)
        {
            // isOverTime is not cleared here, so every later call repeats this reset until
            // StartWaitVerifyCode clears it.
            LoginConfig.IsVerifyCodeStatus = false;
            isShowCountdownTime = false;
            time = SMSTimeLength;

            phoneSMSButtonText.text = StringTable_AMFConfig.instance.GetString(1203008);
            phoneSMSButtonText.color = new Color(1, 1, 1);
            phoneSendSMSButton.interactable = true;
        }

        // With 6 or more characters, the button is enabled only while isHaveVerifyCode is false;
        // once that flag is set from outside, this branch leaves the button as it is.
        if (string.IsNullOrEmpty(phoneVerifyCodeInputField.text) || phoneVerifyCodeInputField.text.Length < VerifyCodeLength)
        {
            isHaveVerifyCode = false;
            phoneRegisterButtonText.color = new Color(0.5f, 0.5f, 0.5f);
            phoneRegisterButton.interactable = false;
        }
        else
        {
            if (isHaveVerifyCode) { return; }

            phoneRegisterButtonText.color = new Color(1, 1, 1);
            phoneRegisterButton.interactable = true;
        }
    }

    public void InitPhoneRegisterPage()
    {
        isSendingSMS = false;
        isStartTimer = false;
        isOverTime = false;
        isHaveVerifyCode = false;

        // Kept fields let the checks at the end compute the real button states; for example,
        // retained account and password text leaves the send button enabled and white.
        if (!RegisterUIController.instance.IsHaveRegisterData())
        {
            phoneAccountInputField.text = string.Empty;
            phonePasswordInputField.text = string.Empty;
            phonePasswordConfirmInputField.text = string.Empty;
        }

        phoneVerifyCodeInputField.text = string.Empty;
        phoneAccountInputField.interactable = true;
        phonePasswordInputField.interactable = true;
        phonePasswordConfirmInputField.interactable = true;
        // The verify field stays locked until StartWaitVerifyCode opens it.
        phoneVerifyCodeInputField.interactable = false;

        phoneSMSButtonText.text = StringTable_AMFConfig.instance.GetString(1203006);
        phoneSMSButtonText.color = new Color(0.5f, 0.5f, 0.5f);
        phoneSendSMSButton.interactable = false;

        phoneRegisterButtonText.color = new Color(0.5f, 0.5f, 0.5f);
        phoneRegisterButton.interactable = false;

        time = SMSTimeLength;
        isShowCountdownTime = false;

        CheckPhoneAccountInput();
        CheckVerifyCodeInput();
    }

    private void Register_Phone()
    {
        // The verify field is locked first; the bad-format and agreement paths unlock it again.
        verifyCode = phoneVerifyCodeInputField.text;
        phoneVerifyCodeInputField.interactable = false;

        //驗證碼格式錯誤
        if (string.IsNullOrEmpty(verifyCode) || verifyCode.Length != VerifyCodeLength)
        {
            RegisterUIController.instance.CallMessageBoxUI(StringTable_AMFConfig.instance.GetString(1102019), (obj) =>
            {
                phoneVerifyCodeInputField.text = string.Empty;
                phoneVerifyCodeInputField.interactable = true;
            });

            return;
        }

        //是否勾選「遊戲規則」
        if (!phoneAgreeRuleSelectObj.activeSelf)
        {
            RegisterUIController.instance.CallMessageBoxUI(StringTable_AMFConfig.instance.GetString(1102020), (obj) =>
            {
                phoneVerifyCodeInputField.interactable = true;
                phoneRegisterButton.interactable = true;
            });
            return;
        }

        // The verify-code status in LoginConfig is cleared before the register call.
        LoginConfig.IsVerifyCodeStatus = false;

        // Uses the account, password and country code stored by SendVerifyCode, not the current
        // field text.
        Dictionary<string, string> playerRegisterParDic = RegisterUIController.instance.SetRegisterParDic(PlayerApiType.sms, account, password, countryCode, verifyCode);

        Debuger.Log("Call Register_Phone Api");
        PlayerPlatform.Instance.PlayerRegisterSwitch(playerRegisterParDic);
    }

    private void SendVerifyCode()
    {
        // These reset actions run as the message box's OK callback: they clear the bad input and
        // re-enable the send button.
        var resetAccountInput = new System.Action(() =>
        {
            phoneAccountInputField.text = string.Empty;
            phoneSendSMSButton.interactable = true;
        });

        var resetPwdInput = new System.Action(() =>
        {
            phonePasswordInputField.text = string.Empty;
            phonePasswordConfirmInputField.text = string.Empty;
            phoneSendSMSButton.interactable = true;
        });

        //註冊頁驗證通用處理
        Dictionary<int, string> contryCodeDic = SetContryCodeDic();
        // Index i maps to the integer value of the i-th CountryCode as text; a dropdown value with
        // no entry makes the dictionary indexer throw.
        countryCode = contryCodeDic[phoneContryDropDown.value];
        account = phoneAccountInputField.text;
        password = phonePasswordInputField.text;
        passwordConfirm = phonePasswordConfirmInputField.text;

        if (string.IsNullOrEmpty(countryCode))
        {
            RegisterUIController.instance.CallMessageBoxUI("Country Code Error.", (obj) =>
            {
                resetAccountInput.Invoke();
            });
            return;
        }

        //帳號為空時的處理
        if (string.IsNullOrEmpty(account))
        {
            RegisterUIController.instance.CallMessageBoxUI(StringTable_AMFConfig.instance.GetString(1102013), (obj) =>
            {
                resetAccountInput.Invoke();
            });
            return;
        }

        //帳號格式錯誤
        if (!PlayerPlatform.Instance.IsMatch(account, RegularExp.Mobile(countryCode)))
        {
            RegisterUIController.instance.CallMessageBoxUI(StringTable_AMFConfig.instance.GetString(1405019), (obj) =>
            {
                resetAccountInput.Invoke();
            });
            return;
        }

        //密碼為空時的處理
        if (string.IsNullOrEmpty(password) || string.IsNullOrEmpty(passwordConfirm))
        {
            RegisterUIController.instance.CallMessageBoxUI(StringTable_AMFConfig.instance.GetString(1102015), (obj) =>
            {
                resetPwdInput.Invoke();
            });
            return;
        }

        //密碼和帳號相同時的處理
        if (password == account)
        {
            RegisterUIController.instance.CallMessageBoxUI(StringTable_AMFConfig.instance.GetString(1102016), (obj) =>
            {
                resetPwdInput.Invoke();
            });
            return;
        }

        if (password != passwordConfirm)
        {
            RegisterUIController.instance.CallMessageBoxUI(StringTable_AMFConfig.instance.GetString(1102017), (obj) =>
            {
                resetPwdInput.Invoke();
            });
            return;
        }

        if (!PlayerPlatform.Instance.IsPassword(password))
        {
            RegisterUIController.instance.CallMessageBoxUI(StringTable_AMFConfig.instance.GetString(1405022), (obj) =>
            {
                resetPwdInput.Invoke();
            });
            return;
        }

        // Locking the fields keeps the shown values equal to the stored ones until
        // InitPhoneRegisterPage unlocks them.
        phoneAccountInputField.interactable = false;
        phonePasswordInputField.interactable = false;
        phonePasswordConfirmInputField.interactable = false;

        Dictionary<string, string> dic = SetSendSMSParDic(countryCode, account);
        Debuger.Log("SendSMS : " + account);
        PlayerPlatform.Instance.PlayerSendSms(dic, false);
    }

    public void StartWaitVerifyCode()
    {
        // Runs on a thread-pool thread each second; at zero it stops and closes the timer, so time
        // never goes below 0.
        var m_TimerEvent = new System.Action<object, ElapsedEventArgs>((o, args) =>
        {
            if (time <= 0)
            {
                time = 0;
                timer.Stop();
                timer.Close();
            }
            else
            {
                time--;
            }
        });

        var FengZhuang = new System.Action(() =>
        {
            // Each restart sets time back to 480, shows the countdown, clears the over-time flag
            // and turns timer mode on.
            time = SMSTimeLength;
            isShowCountdownTime = true;
            RegisterPhoneCountdownTimeShowControl();

            isOverTime = false;
            isStartTimer = true;
            // The old timer is stopped and closed first, so two timers never decrement the same
            // counter.
            if (timer != null)
            {
                timer.Stop();
                timer.Close();
            }
            timer = new Timer();
            timer.Interval = 1000;
            timer.Elapsed += new ElapsedEventHandler(m_TimerEvent);
            timer.Start();
        });

        phoneSMSButtonText.text = StringTable_AMFConfig.instance.GetString(1203007);
        phoneSMSButtonText.color = new Color(0.5f, 0.5f, 0.5f);
        phoneSendSMSButton.interactable = false;

        FengZhuang();

        // The verify field is unlocked only after the countdown has started.
        phoneVerifyCodeInputField.interactable = true;
    }

    private void RegisterPhoneCountdownTimeShowControl()
    {
        if (isShowCountdownTime)
        {
            if (time <= 0)
            {
                // The label shows string 1203007, then the red seconds and string 60200414; for
                // example, time 125 shows 125 in red.
                phoneSMSButtonText.text = StringTable_AMFConfig.instance.GetString(1203007) + "    <color=#FF0000>0" + StringTable_AMFConfig.instance.GetString(60200414) + "</color>";
            }
            else
            {
                phoneSMSButtonText.text = StringTable_AMFConfig.instance.GetString(1203007) + "    <color=#FF0000>" + time.ToString() + StringTable_AMFConfig.instance.GetString(60200414) + "</color>";
            }
        }
    }

    private Dictionary<int, string> SetContryCodeDic()
    {
        Dictionary<int, string> resultDic = new Dictionary<int, string>();
        // The dropdown index matches this list only if the dropdown options follow the same order.
        List<CountryCode> countryCodes = MultiCountry_UIConfig.Register_GetCountryCodeList(UtilityConfig.GetGameSetting().e_Language);
        for (int i = 0; i < countryCodes.Count; i++)
        {
            resultDic.Add(i, ((int)countryCodes[i]).ToString());
        }
        return resultDic;
    }

    private Dictionary<string, string> SetSendSMSParDic(string countryCode, string account)
    {
        Dictionary<string, string> smsParDic = new Dictionary<string, string>();
        smsParDic = new Dictionary<string, string>()
        {
            { "country_code", countryCode },
            { "phone_number", account }
        };
        return smsParDic;
    }
}
