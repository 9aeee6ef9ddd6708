/*
 * Runs a phone-number certification dialog. The player picks a country, enters a number and
 * password, asks for an SMS code, then submits that code. Certification_SendVerifyCode checks the
 * inputs before the SMS request is made. Its response comes in through CallSendSMSResult and
 * starts a 480-second countdown. The code itself is sent by Certification_Phone, and that response
 * comes in through CallCertificationResult; on success it asks the game server to refresh
 * authorization and then closes the page after a stamp animation. The boolean flags and m_TimeText
 * are shared by these callbacks, the timer tick and the per-frame Update, which rebuilds the
 * button states from them.
 */
using DG.Tweening;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Timers;
using UnityEngine;
using UnityEngine.UI;

public class CertificationUI : UIBase
{
    /// <summary>
    /// Root of the dialog. Update_CertificationPage does nothing while this object is inactive, and
    /// resetInputText only clears fields when it is active.
    /// </summary>
    private GameObject m_Phone_CertificationPage;
    private GameObject m_Description;
    /// <summary>
    /// Holds the input fields and buttons; ClickInfoBtn and Esc swap it with m_Description.
    /// </summary>
    private GameObject m_Phone_Setting;
    private GameObject m_Phone_Contry_DropDown;
    private GameObject m_Phone_SMSBtn;
    private GameObject m_Phone_CertificationBtn;
    private GameObject m_Phone_CertificationCloseBtn;
    private GameObject m_Phone_BlockPage;
    private GameObject m_InfoBtn;
    /// <summary>
    /// Stamp shown only after the server confirms authorization; RecvIMMEDICATEAUTH animates its
    /// size before the page closes.
    /// </summary>
    private GameObject m_approved;

    private InputField m_Phone_Account_Input;
    private InputField m_Phone_Password_Input;
    private InputField m_Phone_Confirm_Input;
    private InputField m_Phone_VerifyCode_Input;

    private Text m_Phone_SMSBtn_Text;
    private Text m_Phone_CertificationBtn_Text;
    private Text m_InfoBtn_Text;
    private Text m_infoMessage;

    private const string sAccKey = "AccountKey";
    private const string sPassKey = "PasswordKey";
    private const string sLastUrlKey = "LastUrlKey";
    private const string sLastLoginType = "LastLoginType";

    /// <summary>
    /// The code must be exactly this long to be sent, and the certification button stays disabled
    /// while the field holds fewer characters.
    /// </summary>
    private const int VerifyCodeLength = 6;
    /// <summary>
    /// Countdown length in timer ticks; with the 1000 ms interval, 480 ticks last 480 seconds.
    /// </summary>
    private const int SMSTimeLength = 480;

    private Timer m_Timer;

    /// <summary>
    /// Set after the SMS request succeeds. From then on confirmBtnFunc leaves the SMS button alone,
    /// so only the timeout path in confirmBtnControl can enable it again.
    /// </summary>
    private bool IsSendingSMS;
    /// <summary>
    /// True while a countdown is running; it makes Update redraw the remaining seconds on the SMS
    /// button.
    /// </summary>
    private bool IsStartTimer;
    /// <summary>
    /// Set when the countdown reaches zero or a certification attempt fails. While true,
    /// confirmBtnControl re-enables the SMS button on every frame until a new countdown or showUI
    /// clears it.
    /// </summary>
    private bool IsOverTime;
    /// <summary>
    /// Once true, confirmBtnControl stops re-enabling the certification button. It becomes false
    /// again only when the code field drops below VerifyCodeLength or the page is reinitialised.
    /// </summary>
    private bool IsHaveVerifyCode;
    private bool IsHaveEmailText;
    private bool IsTrailCertification;
    /// <summary>
    /// Recorded by ClickCloseBtn when the account field is not empty. The next
    /// initPhoneCertificationPage then keeps the account and password texts instead of clearing
    /// them.
    /// </summary>
    private bool IsHaveCertificationData;


    /// <summary>
    /// Controls whether Certification_Phone_CountdownTimeShowControl writes the seconds into the
    /// SMS button label.
    /// </summary>
    private bool IsShowCountdownTime;
    /// <summary>
    /// Becomes true only after the server confirms authorization. From then on Esc no longer asks
    /// for confirmation before closing.
    /// </summary>
    private bool Succes;


    private string m_LastLoginType = string.Empty;
    private string m_Account = string.Empty;
    private string m_Password = string.Empty;
    private string m_Confirm = string.Empty;
    private string m_CountryCode = string.Empty;
    private string m_VerifyCode = string.Empty;
    private string m_OpenID = string.Empty;

    /// <summary>
    /// Seconds left in the countdown. Only the timer tick lowers it, while Update reads it to draw
    /// the label and to detect the timeout.
    /// </summary>
    private int m_TimeText = SMSTimeLength;


    public CertificationUI() : base(global::Layer.First)
    {

    }

    public override void init()
    {
        // Reads the child objects before wiring their events, because serUnitEvent uses the
        // references that findUnitObject fills.
        IsTrailCertification = User.instance.trialAccount;
        findUnitObject();
        serUnitEvent();
    }

    public override void showUI()
    {
        base.showUI();

        // Besides the Esc handlers, binds Enter to submit the code, but only while the
        // certification button is interactable. CloseCertificationPage removes the Esc handler and
        // the Enter binding and sets TextInput back to false, so the two must stay paired.
        HotKeyManager.Escmanger.Add(hideUI);
        MultiCountry_UIConfig.ChangeSelectCountryToDefult(m_Phone_Contry_DropDown.GetComponent<Dropdown>());
        // Resets the flags, the countdown and the button states each time the dialog opens, so a
        // countdown from an earlier opening does not carry over.
        initPhoneCertificationPage();
        HotKeyManager.GameHotKey[HotKeyManager.HotKey.Enter] = () =>
        {
            if (m_Phone_CertificationBtn.GetComponent<Button>().interactable)
            {
                Certification_Phone();
                AudioManager.instance.EffectSound_Play(EffectSound.UI_Confirm);
            }
        };
        HotKeyManager.TextInput = true;
        HotKeyManager.Escmanger.Add(Esc);
    }

    public override void hideUI()
    {
        base.hideUI();
        HotKeyManager.Escmanger.Remove(hideUI);
        // Plays the confirm sound only when this frame's Escape press is what hid the dialog.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            AudioManager.instance.EffectSound_Play(EffectSound.UI_Confirm);
        }
    }

    public override void Update(float dt)
    {
        Update_CertificationPage();
    }

    public override bool HandleEvent(GameEventArgs evt)
    {
        return true;
    }

    /// <summary>
    /// Public entry for the raw SMS-request response. An empty string counts as failure; anything
    /// else is parsed as JSON.
    /// </summary>
    public void CallSendSMSResult(string response)
    {
        Certification_SendSMSResult(response);
    }

    /// <summary>
    /// Public entry for the raw certification response. It is handled the same way: empty means
    /// failure, otherwise JSON is expected.
    /// </summary>
    public void CallCertificationResult(string response)
    {
        CertificationResult(response);
    }

    private void findUnitObject()
    {
        // Every path below must exist under the UI object. Transform.Find returns null for a
        // missing child, and the following .gameObject or GetComponent call would then throw.
        Transform tmp_tran = UIGameObject.transform;
        m_Phone_CertificationPage = tmp_tran.Find("Phone_CertificationPage").gameObject;
        m_Description = tmp_tran.Find("Description").gameObject;
        m_Description.SetActive(false);

        m_Phone_CertificationCloseBtn = m_Phone_CertificationPage.transform.Find("PageCloseBtn").gameObject;
        m_Phone_BlockPage = m_Phone_CertificationPage.transform.Find("BG/BlockPage").gameObject;
        m_InfoBtn = m_Phone_CertificationPage.transform.Find("BG/InfoBtn").gameObject;
        m_infoMessage = m_Phone_CertificationPage.transform.Find("BG/message").gameObject.GetComponent<Text>();
        m_infoMessage.text = StringTable_AMFConfig.instance.GetString(1405006);
        m_Phone_Setting = m_Phone_CertificationPage.transform.Find("Setting").gameObject;
        m_Phone_Contry_DropDown = m_Phone_Setting.transform.Find("Certification_Phone_Dropdown").gameObject;
        m_Phone_SMSBtn = m_Phone_Setting.transform.Find("SMSBtn").gameObject;
        m_Phone_CertificationBtn = m_Phone_Setting.transform.Find("CertificationBtn").gameObject;
        m_Phone_Account_Input = m_Phone_Setting.transform.Find("Certification_Number_Input").GetComponent<InputField>();
        m_Phone_Password_Input = m_Phone_Setting.transform.Find("Password_Setting_Input").GetComponent<InputField>();
        m_Phone_Confirm_Input = m_Phone_Setting.transform.Find("Password_Confirm_Input").GetComponent<InputField>();
        m_Phone_VerifyCode_Input = m_Phone_Setting.transform.Find("VerifyCode_Input").GetComponent<InputField>();
        m_Phone_SMSBtn_Text = m_Phone_SMSBtn.transform.Find("SMSBtn_Text").GetComponent<Text>();
        m_Phone_CertificationBtn_Text = m_Phone_CertificationBtn.transform.Find("Text").GetComponent<Text>();
        m_InfoBtn_Text = m_InfoBtn.transform.Find("Text").GetComponent<Text>();

        m_approved = m_Phone_CertificationPage.transform.Find("approved").gameObject;
        m_approved.SetActive(false);

    }

    private void serUnitEvent()
    {

        // The block page behind the dialog is routed to ClickCloseBtn too, so clicking outside the
        // dialog acts like the close button.
        EventTriggerListener.Get(m_Phone_SMSBtn).onClick += ClickSendSMSBtn;
        ButtonEffectSoundListener.SetButtonSound(m_Phone_SMSBtn, EffectSound.UI_Confirm);
        EventTriggerListener.Get(m_Phone_CertificationBtn).onClick += ClickCertificationBtn;
        ButtonEffectSoundListener.SetButtonSound(m_Phone_CertificationBtn, EffectSound.UI_Confirm);
        EventTriggerListener.Get(m_Phone_CertificationCloseBtn).onClick += ClickCloseBtn;
        ButtonEffectSoundListener.SetButtonSound(m_Phone_CertificationCloseBtn, EffectSound.UI_Confirm);
        EventTriggerListener.Get(m_Phone_BlockPage).onClick += ClickCloseBtn;
        ButtonEffectSoundListener.SetButtonSound(m_Phone_BlockPage, EffectSound.UI_Confirm);
        EventTriggerListener.Get(m_InfoBtn).onClick += ClickInfoBtn;
        ButtonEffectSoundListener.SetButtonSound(m_InfoBtn, EffectSound.UI_Confirm);
    }

    /// <summary>
    /// When the description is open, Esc only returns to the settings panel. Otherwise, if
    /// certification has not succeeded, it shows a yes/no box that receives CloseCertificationPage
    /// as a callback. After success it does nothing.
    /// </summary>
    private void Esc()
    {
        if (m_Description.activeSelf)
        {
            m_Description.SetActive(false);
            m_Phone_Setting.SetActive(true);
            m_InfoBtn_Text.text = StringTable_AMFConfig.instance.GetString(1405004);
        }
        else
        {
            if (!Succes)
            { 


                MessageBoxUI mui = UIManager.instance.GetUI<MessageBoxUI>();
                string msg = StringTable_AMFConfig.instance.GetString(1405012);
                mui.ShowSystemWindow(msg, MessageBoxType.BOX_YES_NO, null, CloseCertificationPage, null, null, false, null, true, 7f);

            }


        }
    }

    /// <summary>
    /// Hides the dialog and undoes the hotkey state that showUI installed.
    /// </summary>
    private void CloseCertificationPage(object obj)
    {
        hideUI();
        HotKeyManager.Escmanger.Remove(Esc);
        HotKeyManager.GameHotKey[HotKeyManager.HotKey.Enter] = null;
        HotKeyManager.TextInput = false;
    }

    private void initPhoneCertificationPage()
    {
        IsSendingSMS = false;
        IsStartTimer = false;
        IsOverTime = false;
        IsHaveVerifyCode = false;
        // Typed account and password survive a close and reopen only when ClickCloseBtn saw a
        // non-empty account field.
        if (!IsHaveCertificationData)
        {
            m_Phone_Account_Input.text = string.Empty;
            m_Phone_Password_Input.text = string.Empty;
            m_Phone_Confirm_Input.text = string.Empty;
        }
        m_Phone_VerifyCode_Input.text = string.Empty;
        m_Phone_Account_Input.interactable = true;
        // The password field is editable only for a Facebook-linked user or a trial login.
        // Otherwise only the confirm field is used, and its placeholder text is changed to match.
        if (!string.IsNullOrEmpty(FacebookController.Instance.UserData.id) || LoginManager.LoginMode == LoginMode.TrialLogin)
        {
            m_Phone_Password_Input.interactable = true;
        }
        else
        {
            m_Phone_Password_Input.interactable = false;
            m_Phone_Password_Input.transform.Find("Placeholder").GetComponent<Text>().text = StringTable_AMFConfig.instance.GetString(1405011);
            m_Phone_Confirm_Input.transform.Find("Placeholder").GetComponent<Text>().text = StringTable_AMFConfig.instance.GetString(1405008);
        }
        m_Phone_Confirm_Input.interactable = true;
        m_Phone_VerifyCode_Input.interactable = false;
        m_Phone_SMSBtn_Text.text = StringTable_AMFConfig.instance.GetString(1203006);
        m_Phone_SMSBtn_Text.color = new Color(0.5f, 0.5f, 0.5f);
        // Both action buttons start disabled, with their Button and click listener turned off
        // together; Update enables them once the required fields are filled.
        m_Phone_SMSBtn.GetComponent<Button>().interactable = false;
        m_Phone_SMSBtn.GetComponent<EventTriggerListener>().enabled = false;
        m_Phone_CertificationBtn_Text.color = new Color(0.5f, 0.5f, 0.5f);
        m_Phone_CertificationBtn.GetComponent<Button>().interactable = false;
        m_Phone_CertificationBtn.GetComponent<EventTriggerListener>().enabled = false;
        m_TimeText = SMSTimeLength;
        IsShowCountdownTime = false;
    }

    private void Certification_SendVerifyCode()
    {
        Action resetAccountInput = delegate
        {
            m_Phone_Account_Input.text = string.Empty;
        };
        Action resetPwdInput = delegate
        {
            m_Phone_Password_Input.text = string.Empty;
            m_Phone_Confirm_Input.text = string.Empty;
        };

        // Maps the dropdown index to a country-code string. The dropdown value must be a key in
        // that map, or the indexer throws KeyNotFoundException.
        Dictionary<int, string> dic = SetContryCodeDic();
        m_CountryCode = dic[m_Phone_Contry_DropDown.GetComponent<Dropdown>().value];
        m_Account = m_Phone_Account_Input.text;
        m_Password = m_Phone_Password_Input.text;
        m_Confirm = m_Phone_Confirm_Input.text;

        // Checks run in order and stop at the first failure: country code, non-empty number,
        // number pattern for that country, required passwords, password different from the number,
        // matching passwords (Facebook users only), then the password rule applied to the confirm
        // field. Each failing message box clears either the number field or both password fields
        // when dismissed.
        if (string.IsNullOrEmpty(m_CountryCode))
        {
            callMessageBoxUI("Country Code Error.", (object o) => { resetAccountInput(); });
            return;
        }

        if (string.IsNullOrEmpty(m_Account))
        {
            callMessageBoxUI(StringTable_AMFConfig.instance.GetString(1102013), (object o) => { resetAccountInput(); });
            return;
        }

        if (!PlayerPlatform.Instance.IsMatch(m_Account, RegularExp.Mobile(m_CountryCode)))
        {
            callMessageBoxUI(StringTable_AMFConfig.instance.GetString(1405019), (object o) => { resetAccountInput(); });
            return;
        }

        // A Facebook-linked user must fill both password fields; any other user needs only the
        // confirm field, because the password field may be locked.
        if (!string.IsNullOrEmpty(FacebookController.Instance.UserData.id))
        {
            if (string.IsNullOrEmpty(m_Password) || string.IsNullOrEmpty(m_Confirm))
            {
                callMessageBoxUI(StringTable_AMFConfig.instance.GetString(1102015), (object o) => { resetPwdInput(); });
                return;
            }
        }
        else if (string.IsNullOrEmpty(m_Confirm))
        {
            callMessageBoxUI(StringTable_AMFConfig.instance.GetString(1102015), (object o) => { resetPwdInput(); });
            return;
        }

        if (m_Password == m_Account)
        {
            callMessageBoxUI(StringTable_AMFConfig.instance.GetString(1102016), (object o) => { resetPwdInput(); });
            return;
        }

        if (!string.IsNullOrEmpty(FacebookController.Instance.UserData.id))
        {
            if (m_Password != m_Confirm)
            {
                callMessageBoxUI(StringTable_AMFConfig.instance.GetString(1405023), (object o) => { resetPwdInput(); });
                return;
            }
        }

        if (!PlayerPlatform.Instance.IsPassword(m_Confirm))
        {
            callMessageBoxUI(StringTable_AMFConfig.instance.GetString(1405022), (object o) => { resetPwdInput(); });
            return;
        }

        // Locks the three fields while the request is pending. Certification_SendSMSResult unlocks
        // them again on failure.
        m_Phone_Account_Input.interactable = false;
        m_Phone_Password_Input.interactable = false;
        m_Phone_Confirm_Input.interactable = false;
        m_OpenID = User.instance.OpenID;
        Dictionary<string, string> par = SetSendSMSParDic(m_CountryCode, m_Account, m_OpenID);
        Debuger.Log("SendSMS : " + m_Account);
        PlayerPlatform.Instance.PlayerSendSms(par);

    }

    private void StartWaitVerifyCode()
    {
        // Runs once per second on each Elapsed event. It lowers m_TimeText by one, and after
        // reaching zero it stops and closes the timer, so the value never goes below zero.
        Action<object, ElapsedEventArgs> m_TimerEvent = delegate (object o, ElapsedEventArgs args)
        {

            if (m_TimeText <= 0)
            {
                m_TimeText = 0;
                m_Timer.Stop();
                m_Timer.Close();
            }
            else
            {
                m_TimeText--;
            }
        };
            // Restarts the countdown at SMSTimeLength and replaces any earlier timer, so a resend
            // never leaves two timers lowering the same counter.
            Action ResetSMSCounterDown = delegate
        {
            m_TimeText = SMSTimeLength;
            IsShowCountdownTime = true;
            Certification_Phone_CountdownTimeShowControl();
            IsOverTime = false;
            IsStartTimer = true;
            if (m_Timer != null)
            {
                m_Timer.Stop();
                m_Timer.Close();
            }
            m_Timer = new Timer();
            m_Timer.Interval = 1000;
            m_Timer.Elapsed += new ElapsedEventHandler(m_TimerEvent);
            m_Timer.Start();

        };

        // While the countdown runs, the SMS button is disabled and the code field is opened for
        // input.
        m_Phone_SMSBtn_Text.text = StringTable_AMFConfig.instance.GetString(1203007);
        m_Phone_SMSBtn_Text.color = new Color(0.5f, 0.5f, 0.5f);
        m_Phone_SMSBtn.GetComponent<Button>().interactable = false;
        m_Phone_SMSBtn.GetComponent<EventTriggerListener>().enabled = false;
        ResetSMSCounterDown();
        m_Phone_VerifyCode_Input.interactable = true;

    }

    private void Certification_Phone()
    {
        // The code field is locked first and unlocked again only when the length check fails. For
        // example, "12345" has length 5, is rejected, and the field is cleared and reopened.
        m_VerifyCode = m_Phone_VerifyCode_Input.text;
        m_Phone_VerifyCode_Input.interactable = false;
        if (string.IsNullOrEmpty(m_VerifyCode) || m_VerifyCode.Length != VerifyCodeLength)
        {
            callMessageBoxUI(StringTable_AMFConfig.instance.GetString(1102019), (object o) =>
            {
                m_Phone_VerifyCode_Input.text = string.Empty;
                m_Phone_VerifyCode_Input.interactable = true;
            });
            return;
        }

        LoginConfig.IsVerifyCodeStatus = false;

        // The confirm field's text is sent as the password, which also covers users whose password
        // field is locked.
        Dictionary<string, string> par = setCertificationParDic(m_OpenID, m_Account, m_Confirm, m_CountryCode, m_VerifyCode);

        Debuger.Log("Call Register_Phone Api");
        PlayerPlatform.Instance.PlayerCertification(par);
    }

    /// <summary>
    /// Appends the seconds in red rich text to the button label. For example, with m_TimeText at
    /// 125 it shows the label, four spaces, then 125 followed by the unit string. At zero or below
    /// it writes a literal 0.
    /// </summary>
    private void Certification_Phone_CountdownTimeShowControl()
    {
        if (IsShowCountdownTime)
        {
            if (m_TimeText <= 0)
            {
                m_Phone_SMSBtn_Text.text = StringTable_AMFConfig.instance.GetString(1203007) + "    <color=#FF0000>0" + StringTable_AMFConfig.instance.GetString(60200414) + "</color>";
            }
            else
            {
                m_Phone_SMSBtn_Text.text = StringTable_AMFConfig.instance.GetString(1203007) + "    <color=#FF0000>" + m_TimeText.ToString() + StringTable_AMFConfig.instance.GetString(60200414) + "</color>";
            }
        }
    }

    private void Certification_SendSMSResult(string response)
    {
        // Failure paths unlock the three fields so the player can edit them and request the SMS
        // again.
        if (string.IsNullOrEmpty(response))
        {
            string msg = StringTable_AMFConfig.instance.GetString(1405013);
            callMessageBoxUI(msg, (object o) =>
            {
                m_Phone_Account_Input.interactable = true;
                m_Phone_Password_Input.interactable = true;
                m_Phone_Confirm_Input.interactable = true;
            });
            return;
        }

        JObject json = JObject.Parse(response);

        string errCode = json.Value<string>("errcode");

        string errMsg = json.Value<string>("errmsg");

        // A non-empty errmsg means failure. If a localized message exists for errcode it replaces
        // the server text; otherwise the server text is shown as received.
        if (!string.IsNullOrEmpty(errMsg))
        {
            string str = MultiCountry_DataConfig.Platform_ErrorMsgGet(errCode);
            if (str != string.Empty)
            {
                errMsg = str;
            }

            callMessageBoxUI(errMsg, (object o) =>
            {
                m_Phone_Account_Input.interactable = true;
                m_Phone_Password_Input.interactable = true;
                m_Phone_Confirm_Input.interactable = true;
            });
            return;
        }
        // Success marks the SMS as sent, which stops confirmBtnFunc from re-enabling the SMS
        // button, and starts the countdown.
        LoginConfig.IsVerifyCodeStatus = true;
        IsSendingSMS = true;
        StartWaitVerifyCode();
    }

    private void CertificationResult(string response)
    {
        // Shared by every failure path below. It clears all inputs, stops the countdown and sets
        // IsOverTime so the SMS button can be used again, but only while the page is still active.
        Action resetInputText = delegate
        {
            if (m_Phone_CertificationPage.activeSelf)
            {
                m_Phone_Account_Input.text = string.Empty;
                m_Phone_Password_Input.text = string.Empty;
                m_Phone_Confirm_Input.text = string.Empty;
                m_Phone_VerifyCode_Input.text = string.Empty;
                m_Phone_Account_Input.interactable = true;
                m_Phone_Password_Input.interactable = true;
                m_Phone_Confirm_Input.interactable = true;
                m_Phone_VerifyCode_Input.interactable = false;
                m_Timer.Stop();
                m_Timer.Close();
                IsShowCountdownTime = false;
                IsStartTimer = false;
                IsOverTime = true;
            }
        };
        // The button is disabled and the waiting overlay shown before the response is checked;
        // each failure callback hides the overlay once its message box is dismissed.
        m_Phone_CertificationBtn.GetComponent<Button>().interactable = false;
        UIManager.instance.SetWaitingUIshow(true, 1405014, false);

        if (string.IsNullOrEmpty(response))
        {
            string msg = StringTable_AMFConfig.instance.GetString(1405015);
            callMessageBoxUI(msg, (object o) =>
            {
                resetInputText();
                UIManager.instance.SetWaitingUIshow(false);
            });
            return;
        }

        JObject json = null;

        // Only this certification response is parsed inside try/catch. A parse failure shows a
        // message and logs the exception instead of throwing.
        try
        {
            json = JObject.Parse(response);
        }
        catch (Exception ex)
        {
            string msg = StringTable_AMFConfig.instance.GetString(1405016);
            callMessageBoxUI(msg, (object o) =>
            {
                resetInputText();
                UIManager.instance.SetWaitingUIshow(false);
            });
            Debuger.LogError("RegisterResult Exception : " + ex);
            return;
        }

        string errcode = json.Value<string>("errcode");

        string errmsg = json.Value<string>("errmsg");


        if (!string.IsNullOrEmpty(errmsg))
        {
            string str = MultiCountry_DataConfig.Platform_ErrorMsgGet(errcode);
            if (str != string.Empty)
            {
                errmsg = str;
            }
            callMessageBoxUI(errmsg, (object o) =>
            {
                resetInputText();
                UIManager.instance.SetWaitingUIshow(false);
            });
            return;
        }

        // Even without errmsg, the response must carry an open_id, which is needed for the server
        // request below.
        m_OpenID = json.Value<string>("open_id");
        if (string.IsNullOrEmpty(m_OpenID))
        {
            string msg = StringTable_AMFConfig.instance.GetString(1405017);
            callMessageBoxUI(msg, (object o) =>
            {
                resetInputText();
                UIManager.instance.SetWaitingUIshow(false);
            });
            return;
        }

        // Saves the entered account and password text to PlayerPrefs under the keys defined at the
        // top of the class.
        PlayerPrefs.SetString(sAccKey, m_Account);
        PlayerPrefs.SetString(sPassKey, m_Password);

        if (m_Timer != null)
        {
            m_Timer.Stop();
            m_Timer.Close();
            IsShowCountdownTime = false;
            // Setting IsHaveVerifyCode keeps Update from re-enabling the certification button
            // after a successful submit.
            IsHaveVerifyCode = true;
        }

        UIManager.instance.SetWaitingUIshow(false);

        UIManager.instance.SetWaitingUIshow(true, 1405018, false);

        // Asks the game server to refresh authorization for this open_id on the platform server ID
        // of the current release. The reply is handled by RecvIMMEDICATEAUTH, and the waiting
        // overlay stays up until then.
        CRefreshImmedicateAuthDataRequest cl = new CRefreshImmedicateAuthDataRequest();
        string serverID = PlayerPlatform.Instance.PlatformServerID(UtilityConfig.GetGameSetting().e_GameRelease);
        cl.setServerid(serverID);
        cl.setOpenid(m_OpenID);

        MessageHandler.instance.send(MessageTypeID.C_REFRESH_IMMEDICATEAUTH_REQUEST,
        MessageTypeID.S_REFRESH_IMMEDICATEAUTH_REQUEST,
        cl,
        RecvIMMEDICATEAUTH,
        null,
        false,
        ModuleIDType.WEB_PLATFORM,
        string.Empty);
    }

    private void RecvIMMEDICATEAUTH(object obj)
    {
        // Any failure shows an OK box, and both callbacks given to it disconnect the socket.
        Action showErrorMsg = delegate
        {
            UIManager.instance.SetWaitingUIshow(false);

            string msg = StringTable_AMFConfig.instance.GetString(1405018);
            MessageBoxUI mui = UIManager.instance.GetUI<MessageBoxUI>();
            mui.ShowSystemWindow(msg, MessageBoxType.BOX_OK,
                (o) =>
                {
                    MessageHandler.instance.SocketDisconnect_Form_EverySTAGE(string.Format("{0}:{1}", this.GetType().Name, 553), ChangeStageParamater.Value.NONE);
                },
                null, null, null, false,
                (o) =>
                {
                    MessageHandler.instance.SocketDisconnect_Form_EverySTAGE(string.Format("{0}:{1}", this.GetType().Name, 555), ChangeStageParamater.Value.NONE);
                }
            );
        };

        CRefreshImmedicateAuthDataResponse tmpObj = obj as CRefreshImmedicateAuthDataResponse;
        if (tmpObj == null)
        {
            Debuger.Log("RecvIMMEDICATEAUTH ErrorMsg : recv is Null");
            showErrorMsg();
            return;
        }
        // Failure covers a reply of the wrong type or any error code other than SUCCESS.
        MessageErrorCode errorCode = (MessageErrorCode)tmpObj.getErrorCode();
        if (errorCode != MessageErrorCode.SUCCESS)
        {
            Debuger.Log("RecvIMMEDICATEAUTH ErrorMsg : " + tmpObj.ToString());
            showErrorMsg();
            return;
        }
        UIManager.instance.SetWaitingUIshow(false);
        Succes = true;
        m_approved.SetActive(true);
        // The stamp starts at 1182 by 452 and shrinks to half that size, 591 by 226, over one
        // second after a 0.5-second delay. The page closes when the tween completes.
        RectTransform rectTrans = m_approved.GetComponent<RectTransform>();
        rectTrans.sizeDelta = new Vector2(1182, 452);
        Vector2 newSize = new Vector2(591, 226);
        rectTrans.DOSizeDelta(newSize, 1.0f, false).OnComplete(()=> {
            CloseCertificationPage(null);
            }).SetDelay(0.5f);
    }

    private void ClickCloseBtn(GameObject obj)
    {
        // Records whether the account field has text, so the next opening keeps the typed values,
        // and then goes through the same path as the Esc key.
        IsHaveCertificationData = !string.IsNullOrEmpty(m_Phone_Account_Input.text);
        Esc();
    }

    /// <summary>
    /// Switches between the description and the settings panel, and flips the info button label to
    /// match.
    /// </summary>
    private void ClickInfoBtn(GameObject obj)
    {
        if (!m_Description.activeSelf)
        {
            m_Description.SetActive(true);
            m_Phone_Setting.SetActive(false);
            m_InfoBtn_Text.text = StringTable_AMFConfig.instance.GetString(1405003);
        }
        else
        {
            m_Description.SetActive(false);
            m_Phone_Setting.SetActive(true);
            m_InfoBtn_Text.text = StringTable_AMFConfig.instance.GetString(1405004);
        }
    }

    private void ClickCheckBox(GameObject obj)
    {
        GameObject selectObj = obj.transform.Find("Select").gameObject;
        selectObj.SetActive(!selectObj.activeSelf);
    }

    private void ClickSendSMSBtn(GameObject obj)
    {
        Certification_SendVerifyCode();
    }

    private void ClickCertificationBtn(GameObject obj)
    {
        Certification_Phone();
    }

    /// <summary>
    /// Shows an OK box and passes the same callback to both of ShowSystemWindow's callback slots.
    /// </summary>
    private void callMessageBoxUI(string msg, MessageBoxUI.VoidDelegate okCallBacK = null)
    {
            MessageBoxUI mui = UIManager.instance.GetUI<MessageBoxUI>();
            mui.ShowSystemWindow(msg, MessageBoxType.BOX_OK, okCallBacK, null, null, null, false, okCallBacK, true, 7f);

    }

    private Dictionary<string, string> SetLoginParDic(LoginType login, string third = null, string account = null, string password = null, string uid = null, string oid = null)
    {
        Dictionary<string, string> par = new Dictionary<string, string>();
        par.Add("login_type", login.ToString());
        switch (login)
        {
            case LoginType.acc:
                par.Add("account", account);
                par.Add("password", password);
                break;
            case LoginType.third:
                par.Add("third_type", third);
                par.Add("uid", uid);
                break;
            case LoginType.open_id:
                par.Add("open_id", oid);
                break;
        }
        return par;
    }

    private Dictionary<string, string> setCertificationParDic(string openid, string account, string password, string countryCode = null, string verifyCode = null)
    {
        Dictionary<string, string> par = new Dictionary<string, string>()
            {
               { "open_id",openid},
               { "country_code",countryCode},
               { "phone_number",account},
               { "password",password},
               { "sms_code",verifyCode},
            };
        return par;
    }

    /// <summary>
    /// The keys are the field names of the SMS request sent through PlayerSendSms.
    /// </summary>
    private Dictionary<string, string> SetSendSMSParDic(string countryCode, string account, string openid)
    {
        Dictionary<string, string> par = new Dictionary<string, string>()
            {
               { "country_code",countryCode},
                { "phone_number",account},
                { "open_id",openid},
            };
        return par;
    }

    /// <summary>
    /// The key is the list position and the value is the enum's integer as a string. For example, a
    /// list whose entries have the values 3 and 5 gives {0:"3", 1:"5"}, so the dropdown order must
    /// match the list order.
    /// </summary>
    private Dictionary<int, string> SetContryCodeDic()
    {
        Dictionary<int, string> dic = new Dictionary<int, string>();
        List<CountryCode> listC = MultiCountry_UIConfig.Register_GetCountryCodeList(UtilityConfig.GetGameSetting().e_Language);
        for (int i = 0; i < listC.Count; i++)
        {
            dic.Add(i, ((int)listC[i]).ToString());
        }
        return dic;
    }

    private void Update_CertificationPage()
    {
        // Tab moves focus in a cycle: account, then password (or confirm when the password field
        // is locked), then confirm, then the verify code (or back to account when the code field
        // is locked).
        Action tabPressFunc = () =>
        {
            if (!Input.GetKeyDown(KeyCode.Tab)) return;

            if (m_Phone_Account_Input.isFocused)
            {
                if (m_Phone_Password_Input.interactable)
                    m_Phone_Password_Input.Select();
                else
                    m_Phone_Confirm_Input.Select();
            }
            else if (m_Phone_Password_Input.isFocused)
            {
                m_Phone_Confirm_Input.Select();
            }
            else if (m_Phone_Confirm_Input.isFocused)
            {
                if (m_Phone_VerifyCode_Input.interactable)
                    m_Phone_VerifyCode_Input.Select();
                else
                    m_Phone_Account_Input.Select();
            }
            else if (m_Phone_VerifyCode_Input.isFocused)
            {
                m_Phone_Account_Input.Select();
            }
        };

        // Enables the SMS button once the required fields are filled, and disables it with its
        // default label whenever one is empty. After the SMS has been sent it leaves the button
        // unchanged.
        Action confirmBtnFunc = () =>
        {
            if (FacebookController.Instance.UserData.id != null)
            {
                if (string.IsNullOrEmpty(m_Phone_Account_Input.text) || string.IsNullOrEmpty(m_Phone_Password_Input.text) || string.IsNullOrEmpty(m_Phone_Confirm_Input.text))
                {
                    m_Phone_SMSBtn_Text.text = StringTable_AMFConfig.instance.GetString(1203006);
                    m_Phone_SMSBtn_Text.color = new Color(0.5f, 0.5f, 0.5f);
                    m_Phone_SMSBtn.GetComponent<Button>().interactable = false;
                    m_Phone_SMSBtn.GetComponent<EventTriggerListener>().enabled = false;
                    return;
                }
            }
            else
            {
                if (string.IsNullOrEmpty(m_Phone_Account_Input.text) || string.IsNullOrEmpty(m_Phone_Confirm_Input.text))
                {
                    m_Phone_SMSBtn_Text.text = StringTable_AMFConfig.instance.GetString(1203006);
                    m_Phone_SMSBtn_Text.color = new Color(0.5f, 0.5f, 0.5f);
                    m_Phone_SMSBtn.GetComponent<Button>().interactable = false;
                    m_Phone_SMSBtn.GetComponent<EventTriggerListener>().enabled = false;
                    return;
                }
            }
            if (IsSendingSMS)
            {
                return;
            }
            m_Phone_SMSBtn_Text.color = new Color(1, 1, 1);
            m_Phone_SMSBtn.GetComponent<Button>().interactable = true;
            m_Phone_SMSBtn.GetComponent<EventTriggerListener>().enabled = true;
        };

        // On each frame of a running countdown, redraws the label. At zero it stops the countdown
        // and sets IsOverTime instead.
        Action confirmBtnCounterDownFunc = () =>
        {
            if (!IsStartTimer) return;

            if (m_TimeText <= 0)
            {
                IsStartTimer = false;
                IsOverTime = true;
                return;
            }
            Certification_Phone_CountdownTimeShowControl();

        };

        Action confirmBtnControl = () =>
        {
            // After a timeout the SMS button is re-enabled with the resend label and m_TimeText is
            // reset to 480. This repeats on every frame until a new countdown clears IsOverTime.
            if (IsOverTime)
            {
                LoginConfig.IsVerifyCodeStatus = false;
                IsShowCountdownTime = false;
                m_TimeText = SMSTimeLength;
                m_Phone_SMSBtn_Text.text = StringTable_AMFConfig.instance.GetString(1203008);
                m_Phone_SMSBtn_Text.color = new Color(1, 1, 1);
                m_Phone_SMSBtn.GetComponent<Button>().interactable = true;
                m_Phone_SMSBtn.GetComponent<EventTriggerListener>().enabled = true;
            }
            // Any code shorter than VerifyCodeLength disables the certification button and clears
            // IsHaveVerifyCode, so the button can come back once the code is complete again.
            if (string.IsNullOrEmpty(m_Phone_VerifyCode_Input.text) || m_Phone_VerifyCode_Input.text.Length < VerifyCodeLength)
            {
                IsHaveVerifyCode = false;
                m_Phone_CertificationBtn_Text.color = new Color(0.5f, 0.5f, 0.5f);
                m_Phone_CertificationBtn.GetComponent<Button>().interactable = false;
                m_Phone_CertificationBtn.GetComponent<EventTriggerListener>().enabled = false;
                return;
            }
            if (IsHaveVerifyCode)
            {
                return;
            }
            m_Phone_CertificationBtn_Text.color = new Color(1, 1, 1);
            m_Phone_CertificationBtn.GetComponent<Button>().interactable = true;
            m_Phone_CertificationBtn.GetComponent<EventTriggerListener>().enabled = true;
        };

        // The four steps run only while the page is visible, in this order. The countdown check
        // can set IsOverTime, which confirmBtnControl then acts on in the same frame.
        if (m_Phone_CertificationPage.activeSelf)
        {
            tabPressFunc();
            confirmBtnFunc();
            confirmBtnCounterDownFunc();
            confirmBtnControl();
        }
    }
}
