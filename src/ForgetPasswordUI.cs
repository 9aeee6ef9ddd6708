/*
 * Runs the forgotten-password page: the player types a new password twice, requests an SMS code,
 * then submits that code to finish the change. init wires the buttons and fields once, and showUI
 * resets the page only while FistShowUI is set. Update polls every frame to lock or unlock the SMS
 * and confirm buttons, move focus on Tab and turn the countdown into text. A successful SMS reply
 * starts a one-second System.Timers.Timer that counts m_TimeText down from 480, and at zero the
 * page unlocks the password fields and offers the SMS button again.
 */
using System;
using System.Collections.Generic;
using System.Timers;
using UnityEngine;
using UnityEngine.UI;

public class ForgetPasswordUI : UIBase
{
    #region 頁面物件
    private GameObject m_ForgetPasswordPage;
    private GameObject m_CloseBtn;
    private GameObject m_MaskBG;
    private GameObject m_ConfirmBtn;
    private GameObject m_SMSBtn;
    #endregion
    #region 頁面文字
    private Text m_ConfirmBtn_Text;
    private Text m_SMSBtn_Text;
    private InputField m_Input_Password;
    private InputField m_Input_rePassword;
    private InputField m_Input_VerifyCode;
    #endregion
    #region 判斷條件
    /// <summary>
    /// Starts true so the first show clears the page; any typing in a password field sets it false
    /// so reopening keeps the input, and a confirm reply sets it true again.
    /// </summary>
    private bool FistShowUI = true;
    /// <summary>
    /// Set true once the SMS request succeeds; from then on CheckPasswordInput no longer unlocks
    /// the SMS button, leaving that to the timeout path in CheckVerifyCodeInpute. Only FistShow
    /// clears it.
    /// </summary>
    private bool IsSendingSMS;
    /// <summary>
    /// True while the countdown is being watched; UpdateTimerText does nothing while it is false.
    /// </summary>
    private bool IsStartTimer;
    /// <summary>
    /// Set when the countdown hits zero or a confirm reply arrives; while true,
    /// CheckVerifyCodeInpute resets the page to its resend state on every frame until
    /// StartWaitVerifyCode clears it.
    /// </summary>
    private bool IsOverTime;
    /// <summary>
    /// Once true, a code of six or more characters no longer unlocks the confirm button; a shorter
    /// code sets it back to false.
    /// </summary>
    private bool IsHaveVerifyCode;
    private bool IsShowCountdownTime;
    #endregion
    #region 計時器
    /// <summary>
    /// Countdown length in timer ticks; with the 1000 ms interval set in StartWaitVerifyCode, 480
    /// ticks is eight minutes.
    /// </summary>
    private const int SMSTimeLength = 480;
    /// <summary>
    /// Seconds left on the countdown. The timer's Elapsed handler decrements it off the main
    /// thread, and the per-frame Update reads it to drive the SMS button label.
    /// </summary>
    private int m_TimeText = 480;
    private Timer m_Timer;
    #endregion
    public ForgetPasswordUI() : base(Layer.Third)
    {
    }

    public override bool HandleEvent(GameEventArgs evt)
    {
        return true;
    }

    public override void init()
    {
        m_ForgetPasswordPage = UIGameObject.transform.Find("ForgetPasswordPage").gameObject;

        m_CloseBtn = m_ForgetPasswordPage.transform.Find("CloseBtn").gameObject;
        m_MaskBG = m_ForgetPasswordPage.transform.Find("BG/Mask").gameObject;
        m_ConfirmBtn = m_ForgetPasswordPage.transform.Find("CertificationBtn").gameObject;
        m_SMSBtn = m_ForgetPasswordPage.transform.Find("SMSBtn").gameObject;
        m_Input_Password = m_ForgetPasswordPage.transform.Find("Input_Password").GetComponent<InputField>();
        m_Input_rePassword = m_ForgetPasswordPage.transform.Find("Input_rePassword").GetComponent<InputField>();
        m_Input_VerifyCode = m_ForgetPasswordPage.transform.Find("VerifyCode_Input").GetComponent<InputField>();

        m_ConfirmBtn_Text = m_ConfirmBtn.transform.Find("Text").GetComponent<Text>();
        m_SMSBtn_Text = m_SMSBtn.transform.Find("SMSBtn_Text").GetComponent<Text>();

        // 關閉按鈕
        EventTriggerListener.Get(m_CloseBtn).onClick += ClickClose;
        ButtonEffectSoundListener.SetButtonSound(m_CloseBtn, EffectSound.UI_Close, EffectSound.UI_Choose);
        // 關閉面板背景
        EventTriggerListener.Get(m_MaskBG).onClick += ClickClose;
        ButtonEffectSoundListener.SetButtonSound(m_MaskBG, EffectSound.UI_Close, EffectSound.None);
        // 確認按鈕
        EventTriggerListener.Get(m_ConfirmBtn).onClick += ClickConfirm;
        // 收驗證碼
        EventTriggerListener.Get(m_SMSBtn).onClick += ClickSMSBtn;
        // 密碼欄位
        m_Input_Password.onValueChange.AddListener(CheckPasswordUpper);
        m_Input_rePassword.onValueChange.AddListener(CheckPasswordUpper);
    }

    public override void showUI()
    {
        if (FistShowUI)
        {
            FistShow();
        }

        base.showUI();
        // Enter submits the code through ClickConfirm and Escape closes the page; hideUI removes
        // both bindings.
        HotKeyManager.GameHotKey[HotKeyManager.HotKey.Enter] = () => { ClickConfirm(null); };
        HotKeyManager.Escmanger.Add(hideUI);
        HotKeyManager.TextInput = true;
    }

    public override void hideUI()
    {
        base.hideUI();
        // The close sound plays on every hide, including the one after a confirm reply.
        AudioManager.instance.EffectSound_Play(EffectSound.UI_Close, false, 0, 0.8f);
        HotKeyManager.GameHotKey[HotKeyManager.HotKey.Enter] = null;
        HotKeyManager.Escmanger.Remove(hideUI);
    }

    public override void Update(float dt)
    {
        Update_ForgetPasswordPage();
    }

    /// <summary>
    /// Returns the page to its starting state: empty fields, both buttons locked, the code field
    /// locked until an SMS is sent, and the SMS button showing its first label.
    /// </summary>
    private void FistShow()
    {
        m_Input_Password.text = string.Empty;
        m_Input_rePassword.text = string.Empty;
        m_Input_VerifyCode.text = string.Empty;
        m_SMSBtn.GetComponent<Button>().interactable = false;
        m_ConfirmBtn.GetComponent<Button>().interactable = false;
        m_Input_Password.interactable = true;
        m_Input_rePassword.interactable = true;
        m_Input_VerifyCode.interactable = false;
        IsShowCountdownTime = false;
        m_SMSBtn_Text.text = StringTable_AMFConfig.instance.GetString(1203006);
        IsSendingSMS = false;
        IsStartTimer = false;
        IsOverTime = false;
        IsHaveVerifyCode = false;
    }

    private void ClickClose(object obj)
    {
        this.hideUI();
    }

    private void ClickConfirm(object obj)
    {
        // Only the typed code is sent; the passwords went out earlier with the SMS request. The
        // lobby reply goes to CheckVerifyCode.
        CChangeForgottenPasswordRequest request = new CChangeForgottenPasswordRequest(m_Input_VerifyCode.text);
        MessageHandler.instance.send(MessageTypeID.C_BANK_CHANGE_FORGOTTEN_PASSWORD_REQUEST, MessageTypeID.S_BANK_CHANGE_FORGOTTEN_PASSWORD_RESPONSE, request, CheckVerifyCode, null, true, ModuleIDType.LOBBY);
    }

    private void CheckVerifyCode(object obj)
    {
        var m_SBankResponse = obj as BankResponse;

        if (m_SBankResponse == null)
        {
            Debuger.Log("RecvIMMEDICATEAUTH ErrorMsg : recv is Null");
            return;
        }

        MessageErrorCode result = (MessageErrorCode)m_SBankResponse.errorCode;
        // Success and any unknown error tear the page down the same way: flags set so the next
        // show starts fresh and the countdown is no longer watched, then the page hides. A wrong
        // code keeps the page and the running countdown and only clears the code field.
        if (result == MessageErrorCode.SUCCESS)
        {
            string message = StringTable_AMFConfig.instance.GetString(21926);
            callMessageBoxUI(message);
            IsStartTimer = false;
            IsOverTime = true;
            IsHaveVerifyCode = true;
            FistShowUI = true;
            this.hideUI();
            HotKeyManager.GameHotKey[HotKeyManager.HotKey.Enter] = null;
        }
        else if (result == MessageErrorCode.WEB_FORGOTTEN_PASSWORD_VERIFYCODE_MATCH_FAILED)
        {
            string message = StringTable_AMFConfig.instance.GetString(1405024);
            callMessageBoxUI(message);
            m_Input_VerifyCode.text = string.Empty;
        }
        else
        {
            // The raw error code is inserted into the table's format text, e.g. code 123 appears
            // as 123 in the message.
            string message = string.Format(StringTable_AMFConfig.instance.GetString(6000029), m_SBankResponse.errorCode.ToString());
            callMessageBoxUI(message);
            IsStartTimer = false;
            IsOverTime = true;
            IsHaveVerifyCode = true;
            FistShowUI = true;
            this.hideUI();
            HotKeyManager.GameHotKey[HotKeyManager.HotKey.Enter] = null;
        }
    }

    /// <summary>
    /// Listener on both password fields: typing in either rewrites both in upper case, e.g. "abc1"
    /// becomes "ABC1", and marks the page as edited.
    /// </summary>
    private void CheckPasswordUpper(string value)
    {
        m_Input_Password.text = m_Input_Password.text.ToUpper();
        m_Input_rePassword.text = m_Input_rePassword.text.ToUpper();
        FistShowUI = false;
    }

    private void ClickSMSBtn(object obj)
    {
        // The request goes out only when both password fields are non-empty; it carries both
        // entries to the web platform, and the reply goes to FORGOTTEN_PASSWORD_CallBAck.
        if (string.IsNullOrEmpty(m_Input_Password.text) == false && string.IsNullOrEmpty(m_Input_rePassword.text) == false)
        {
            BankRequest request = new BankRequest(0, 0, null, m_Input_Password.text, m_Input_rePassword.text, string.Empty, 0);
            MessageHandler.instance.send(MessageTypeID.C_SEND_FORGOTTEN_PASSWORD_NEWSLETTER_REQUEST, MessageTypeID.S_SEND_FORGOTTEN_PASSWORD_NEWSLETTER_RESPONSE, request, FORGOTTEN_PASSWORD_CallBAck, null, true, ModuleIDType.WEB_PLATFORM);
        }
    }

    private void FORGOTTEN_PASSWORD_CallBAck(object obj)
    {
        Action reset = () =>
        {
            m_Input_Password.text = string.Empty;
            m_Input_rePassword.text = string.Empty;
        };
        SForgottenPasswordNetsletterResponse m_SForgottenPasswordNetsletterResponse = obj as SForgottenPasswordNetsletterResponse;

        // With an empty result, a false return from CheckReturnSucess just clears the password
        // fields; otherwise a fixed failure message is shown and the fields are cleared when it is
        // closed.
        if (string.IsNullOrEmpty(m_SForgottenPasswordNetsletterResponse.getResult()))
        {
            bool haveError = MessageErrorCodeManager.instance.CheckReturnSucess(m_SForgottenPasswordNetsletterResponse.getErrCode().ToString(), MessageBoxPos.Msg);

            if (!haveError)
            {
                reset();
                return;
            }

            string msg = "密碼變更請求失敗，請重新操作";
            callMessageBoxUI(msg, (a) => { reset(); });
            return;
        }
        else if (m_SForgottenPasswordNetsletterResponse.getResult() != "success")
        {
            string results = m_SForgottenPasswordNetsletterResponse.getErrMsg();
            var reason = MultiCountry_DataConfig.Platform_ErrorMsgGet(m_SForgottenPasswordNetsletterResponse.getErrCode().ToString());
            if (reason != string.Empty)
            {
                results = reason;
            }
            callMessageBoxUI(results, (a) => { reset(); });
            return;
        }

        // Only a "success" result gets here; the page switches into the waiting-for-code state.
        IsSendingSMS = true;
        StartWaitVerifyCode();
    }

    private void callMessageBoxUI(string msg, MessageBoxUI.VoidDelegate okCallBacK = null)
    {
        MessageBoxUI m_MsgBoxUI = UIManager.instance.GetUI<MessageBoxUI>(true);
        m_MsgBoxUI.ShowSystemWindow(msg, MessageBoxType.BOX_OK, okCallBacK, null, null, null, false, okCallBacK, true, 7, 548);
    }

    /// <summary>
    /// Locks the SMS button and the password fields, unlocks the code field and restarts the
    /// countdown.
    /// </summary>
    private void StartWaitVerifyCode()
    {
        // Elapsed is raised on a thread-pool thread, so the handler only changes the counter and
        // Update turns it into text. At zero the handler stops and closes its own timer, so after
        // 480 decrements the next tick ends it.
        Action<object, ElapsedEventArgs> m_TimerEvent = (o, args) =>
        {
            if (m_TimeText <= 0)
            {
                m_TimeText = 0;
                m_Timer.Stop();
                m_Timer.Close();
                return;
            }

            m_TimeText--;
        };

        Action StarTimer = () =>
        {
            m_TimeText = SMSTimeLength;
            IsShowCountdownTime = true;
            CountdownTimeShowControl();
            IsOverTime = false;
            IsStartTimer = true;
            // A resend replaces the old timer; stopping and closing it first keeps two timers from
            // decrementing the same counter.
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

        m_SMSBtn_Text.text = StringTable_AMFConfig.instance.GetString(1203007);
        m_SMSBtn_Text.color = new Color(0.5f, 0.5f, 0.5f);
        m_SMSBtn.GetComponent<Button>().interactable = false;
        m_SMSBtn.GetComponent<EventTriggerListener>().enabled = false;
        StarTimer();
        m_Input_Password.interactable = false;
        m_Input_rePassword.interactable = false;
        m_Input_VerifyCode.interactable = true;
    }

    private void InputFocusSelect()
    {
        // Tab swaps focus between the two password fields, or moves to the first one from anywhere
        // else. Once the code field is unlocked its Select runs last, so it takes the focus on
        // every Tab press.
        if (Input.GetKeyDown(KeyCode.Tab))
        {
            if (m_Input_Password.isFocused)
            {
                m_Input_rePassword.Select();
            }
            else if (m_Input_rePassword.isFocused)
            {
                m_Input_Password.Select();
            }
            else
            {
                m_Input_Password.Select();
            }

            if (m_Input_VerifyCode.interactable)
            {
                m_Input_VerifyCode.Select();
            }
        }
    }

    private void CheckPasswordInput()
    {
        // The SMS button is grey and locked while either password is empty. With both filled it is
        // unlocked, unless an SMS has already been sent.
        if (string.IsNullOrEmpty(m_Input_Password.text) || string.IsNullOrEmpty(m_Input_rePassword.text))
        {
            m_SMSBtn_Text.text = StringTable_AMFConfig.instance.GetString(1203006);
            m_SMSBtn_Text.color = new Color(0.5f, 0.5f, 0.5f);
            m_SMSBtn.GetComponent<Button>().interactable = false;
            m_SMSBtn.GetComponent<EventTriggerListener>().enabled = false;
        }
        else
        {
            if (IsSendingSMS)
            {
                return;
            }

            m_SMSBtn_Text.color = new Color(1, 1, 1);
            m_SMSBtn.GetComponent<Button>().interactable = true;
            m_SMSBtn.GetComponent<EventTriggerListener>().enabled = true;
        }
    }

    private void UpdateTimerText()
    {
        if (IsStartTimer == false)
            return;

        // At zero the countdown stops being watched and IsOverTime hands control to
        // CheckVerifyCodeInpute; above zero the label is refreshed with the seconds left.
        if (m_TimeText <= 0)
        {
            IsStartTimer = false;
            IsOverTime = true;
        }
        else
        {
            CountdownTimeShowControl();
        }
    }

    private void CheckVerifyCodeInpute()
    {
        // Timeout path: it resets the counter to 480, offers the SMS button with its resend label,
        // clears and locks the code field and unlocks the passwords. It runs after
        // CheckPasswordInput in the same frame, so its button state wins.
        if (IsOverTime)
        {
            LoginConfig.IsVerifyCodeStatus = false;
            IsShowCountdownTime = false;
            m_TimeText = SMSTimeLength;
            m_SMSBtn_Text.text = StringTable_AMFConfig.instance.GetString(1203008);
            m_SMSBtn_Text.color = new Color(1, 1, 1);
            m_SMSBtn.GetComponent<Button>().interactable = true;
            m_SMSBtn.GetComponent<EventTriggerListener>().enabled = true;
            m_Input_VerifyCode.text = string.Empty;
            m_Input_VerifyCode.interactable = false;
            m_Input_Password.interactable = true;
            m_Input_rePassword.interactable = true;
        }

        // Confirm needs at least six characters, e.g. "12345" keeps it locked and "123456" unlocks
        // it unless IsHaveVerifyCode is set.
        if (string.IsNullOrEmpty(m_Input_VerifyCode.text) || m_Input_VerifyCode.text.Length < 6)
        {
            IsHaveVerifyCode = false;
            m_ConfirmBtn_Text.color = new Color(0.5f, 0.5f, 0.5f);
            m_ConfirmBtn.GetComponent<Button>().interactable = false;
            m_ConfirmBtn.GetComponent<EventTriggerListener>().enabled = false;
        }
        else
        {
            if (IsHaveVerifyCode)
            {
                return;
            }

            m_ConfirmBtn_Text.color = new Color(1, 1, 1);
            m_ConfirmBtn.GetComponent<Button>().interactable = true;
            m_ConfirmBtn.GetComponent<EventTriggerListener>().enabled = true;
        }
    }

    private void Update_ForgetPasswordPage()
    {
        // Every check is skipped unless this page exists and is active. The order matters: the
        // countdown is read before the timeout reset, and the timeout reset overrides the SMS
        // button state set just before it.
        if (UIManager.instance.IsUIExistAndActive<ForgetPasswordUI>() == false)
        {
            return;
        }

        InputFocusSelect();

        CheckPasswordInput();

        UpdateTimerText();

        CheckVerifyCodeInpute();
    }

    private void CountdownTimeShowControl()
    {
        // The label is the waiting text plus the seconds in red and a unit string, e.g. 75 left
        // shows a red "75"; a count of zero or less shows "0".
        if (IsShowCountdownTime)
        {
            if (m_TimeText <= 0)
            {
                m_SMSBtn_Text.text = StringTable_AMFConfig.instance.GetString(1203007) + "    <color=#FF0000>" + "0" + StringTable_AMFConfig.instance.GetString(60200414) + "</color>";
            }
            else
            {
                m_SMSBtn_Text.text = StringTable_AMFConfig.instance.GetString(1203007) + "    <color=#FF0000>" + m_TimeText.ToString() + StringTable_AMFConfig.instance.GetString(60200414) + "</color>";
            }
        }
        else
        {

        }
    }
}
