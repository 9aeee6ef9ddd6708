/*
 * Shows a dialog where the player types a new bank password twice. showUI clears both fields and
 * binds Enter to confirm and Esc to hide; hideUI removes those bindings. Confirm runs CheckInput:
 * on a fault it shows the matching string and clears the fields, otherwise it calls SendRequest.
 * RecvResponse marks the password as set on success, or reports the lock time or the error code.
 * CheckInput, ClearInput and SendRequest are virtual, so a subclass can change the checks and the
 * request and keep the same flow.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 設置銀行密碼: the password twice (upper case), sent with C_BANK_CREATE_PASSWORD_INLOBBY_REQUEST.
/// </summary>
public class CreateBankPasswordUI : UIBase
{
    protected InputField m_Input_Password;
    protected InputField m_Input_rePassword;

    public CreateBankPasswordUI() : base(Layer.Third)
    {
    }

    public override bool HandleEvent(GameEventArgs evt)
    {
        return true;
    }

    public override void init()
    {
        m_Input_Password = InitInput("Input_Password");
        m_Input_rePassword = InitInput("Input_rePassword");
        Button btn;
        SetButton("ConfirmBtn", out btn, ClickConfirm, EffectSound.UI_Confirm);
        SetButton("CloseBtn", out btn, ClickClose, EffectSound.UI_Close);
        SetButton("BG/Mask", out btn, ClickClose, EffectSound.UI_Close);
    }

    protected InputField InitInput(string path)
    {
        InputField input = UIGameObject.transform.Find(path).GetComponent<InputField>();
        // Each edit is rewritten in upper case, so the two fields are compared as typed in upper
        // case.
        input.onValueChanged.AddListener(value => input.text = value.ToUpper());
        return input;
    }

    public override void showUI()
    {
        // The fields are cleared before the base shows the dialog, so an earlier entry never
        // appears.
        ClearInput();
        base.showUI();
        HotKeyManager.GameHotKey[HotKeyManager.HotKey.Enter] = () => { ClickConfirm(null); };
        HotKeyManager.Escmanger.Add(hideUI);
        HotKeyManager.TextInput = true;
    }

    public override void hideUI()
    {
        base.hideUI();
        HotKeyManager.GameHotKey[HotKeyManager.HotKey.Enter] = null;
        HotKeyManager.Escmanger.Remove(hideUI);
    }

    protected virtual void ClearInput()
    {
        m_Input_Password.text = string.Empty;
        m_Input_rePassword.text = string.Empty;
    }

    /// <summary>
    /// The string id of the first input fault, 0 when the input can be sent.
    /// </summary>
    protected virtual int CheckInput()
    {
        if (string.IsNullOrEmpty(m_Input_Password.text))
            return 1302003;
        if (string.IsNullOrEmpty(m_Input_rePassword.text))
            return 1302004;
        // For example, "ABC" and "ABD" give 1302006, while "ABC" twice gives 0.
        return m_Input_Password.text != m_Input_rePassword.text ? 1302006 : 0;
    }

    protected virtual void SendRequest()
    {
        // Only the two password arguments carry input here; the first three are zero or empty.
        BankRequest request = new BankRequest(0, 0, string.Empty, m_Input_Password.text, m_Input_rePassword.text);
        MessageHandler.instance.send(MessageTypeID.C_BANK_CREATE_PASSWORD_INLOBBY_REQUEST, MessageTypeID.S_BANK_CREATE_PASSWORD_INLOBBY_RESPONSE, request, RecvResponse, null, true, ModuleIDType.LOBBY);
    }

    private void ClickConfirm(GameObject go)
    {
        int msgId = CheckInput();
        if (msgId != 0)
        {
            ShowMessage(StringTable_AMFConfig.instance.GetString(msgId));
            // Both fields are cleared after any fault, so the player types both again.
            ClearInput();
            return;
        }
        SendRequest();
    }

    private void ClickClose(GameObject go)
    {
        hideUI();
    }

    protected void RecvResponse(object obj)
    {
        BankResponse response = obj as BankResponse;
        if (response == null)
            return;
        MessageErrorCode result = (MessageErrorCode)response.errorCode;
        if (result == MessageErrorCode.SUCCESS)
        {
            // Success is recorded in LoginConfig.IsSetPassword before the dialog hides.
            LoginConfig.IsSetPassword = true;
            ShowMessage(StringTable_AMFConfig.instance.GetString(21926));
            hideUI();
            return;
        }
        ClearInput();
        if (result == MessageErrorCode.PASSWORD_ERROR_DISABLE_TIME)
        {
            // 密碼輸入錯誤次數過多，已遭鎖定，距離恢復時間還剩：
            string msg = StringTable_AMFConfig.instance.GetString(11217);
            // The remaining lock time is added only when disableTime is positive; otherwise the
            // plain locked text is shown.
            ShowMessage(response.disableTime > 0 ? msg + TimerManager.instance.TransStringTimeTotal(response.disableTime) : msg);
        }
        else
        {
            // Any other error code goes to MessageErrorCodeManager as a string.
            MessageErrorCodeManager.instance.CheckReturnSucess(response.errorCode.ToString(), MessageBoxPos.Msg);
        }
    }

    private void ShowMessage(string msg)
    {
        UIManager.instance.GetUI<MessageBoxUI>(true).ShowSystemWindow(msg, MessageBoxType.BOX_OK);
    }
}
