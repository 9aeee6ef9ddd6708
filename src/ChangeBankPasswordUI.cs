/*
 * Builds on the create-password form by adding an old-password field and a forgot-password button.
 * The overrides clear, check and send that extra field, and the reply goes to the inherited
 * RecvResponse. A failed check yields a message id instead of a request. The forgot button hides
 * this form and opens ForgetPasswordUI.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 變更銀行密碼: the old password and the new one twice, sent with C_BANK_CHANGE_PASSWORD_INLOBBY_REQUEST;
/// a forgotten password is reset by SMS in ForgetPasswordUI.
/// </summary>
public class ChangeBankPasswordUI : CreateBankPasswordUI
{
    private InputField m_Input_prePassword;

    public override void init()
    {
        // Assigned before base.init so the field is ready for the ClearInput and CheckInput
        // overrides below, which use it without a null check.
        m_Input_prePassword = InitInput("Input_prePassword");
        base.init();
        Button btn;
        SetButton("ForgetPasswordBtn", out btn, ClickForgetPassword, EffectSound.UI_Page);
    }

    protected override void ClearInput()
    {
        m_Input_prePassword.text = string.Empty;
        base.ClearInput();
    }

    protected override int CheckInput()
    {
        // An empty old password short-circuits to 1302002 without running the base checks.
        int msgId = string.IsNullOrEmpty(m_Input_prePassword.text) ? 1302002 : base.CheckInput();
        // The same-as-old test only replaces a base result of 0 or 1302006; any other error code
        // passes through. Example: old "abc", new "abc", base 0 gives 1302005.
        return (msgId == 0 || msgId == 1302006) && m_Input_Password.text == m_Input_prePassword.text ? 1302005 : msgId;
    }

    protected override void SendRequest()
    {
        // The two leading zeros are passed as they stand; the new password and its repeat both go
        // along for the server to compare.
        BankRequest request = new BankRequest(0, 0, m_Input_prePassword.text, m_Input_Password.text, m_Input_rePassword.text);
        MessageHandler.instance.send(MessageTypeID.C_BANK_CHANGE_PASSWORD_INLOBBY_REQUEST, MessageTypeID.S_BANK_CHANGE_PASSWORD_INLOBBY_RESPONSE, request, RecvResponse, null, true, ModuleIDType.LOBBY);
    }

    private void ClickForgetPassword(GameObject go)
    {
        hideUI();
        UIManager.instance.ShowUI<ForgetPasswordUI>();
    }
}
