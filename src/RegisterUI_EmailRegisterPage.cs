/*
 * Runs the email sign-up panel: Tab cycles focus each frame, the register button validates the
 * inputs in a fixed order, and a valid form is sent through PlayerPlatform.PlayerRegisterSwitch.
 * Every failed check shows a message box whose OK callback clears the bad fields and re-enables
 * the register button. After a send, the inputs stay locked until RegisterUI's RegisterResult
 * resets them through the getters below. The agreement checkbox state is the active flag of
 * emailAgreeRuleSelectObj.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Collections.Generic;
using System.Timers;
using SampleProto;

public class RegisterUI_EmailRegisterPage : MonoBehaviour
{
    [SerializeField]
    private Button emailRegisterButton;
    [SerializeField]
    private Button emailAgreeRuleCheckButton;
    [SerializeField]
    private Button emailTermsOfUseButton;
    [SerializeField]
    private InputField emailAccountInputField;
    [SerializeField]
    private InputField emailPasswordInputField;
    [SerializeField]
    private InputField emailPasswordConfirmInputField;
    [SerializeField]
    private Text emailRegisterButtonText;
    [SerializeField]
    private GameObject emailAgreeRuleSelectObj;

    private bool isHaveEmailText = false;
    private string account = string.Empty;
    private string password = string.Empty;
    private string passwordConfirm = string.Empty;

    void Start()
    {

    }

    void Update()
    {
        InputFocusSelect();
    }

    public void RegisterButtonClick()
    {
        Register_Email();
        // Disabled after Register_Email returns; failed checks re-enable it only when their
        // message box OK is pressed.
        emailRegisterButton.interactable = false;
    }

    public void PasswordRuleButtonClick()
    {
        RegisterUIController.instance.SwitchPasswordRulePageActive(true);
        // The rule page's Esc handler is added to the hotkey list when the page opens.
        HotKeyManager.Escmanger.Add(RegisterUIController.instance.RegisterEsc);
    }

    public void CloseButtonClick()
    {
        // Recording whether the email field has text lets InitEmailRegisterPage keep the typed
        // fields when the page is reopened.
        RegisterUIController.instance.SwitchIsHaveRegisterData(!string.IsNullOrEmpty(emailAccountInputField.text));
        RegisterUIController.instance.RegisterEsc();
    }

    public void CheckBoxClick()
    {
        // The select object's active state is the agreement value that Register_Email checks.
        emailAgreeRuleSelectObj.SetActive(!emailAgreeRuleSelectObj.activeSelf);
    }

    public void TermsOfUseButtonClick()
    {
        RegisterUIController.instance.SwitchTermsOfUsePageActive(true);
    }

    private void InputFocusSelect()
    {
        // Tab cycles account, password, confirm, then back to account; with no field focused it
        // selects the account field.
        if (Input.GetKeyDown(KeyCode.Tab))
        {
            if (emailAccountInputField.isFocused)
                emailPasswordInputField.Select();
            else if (emailPasswordInputField.isFocused)
                emailPasswordConfirmInputField.Select();
            else if (emailPasswordConfirmInputField.isFocused)
                emailAccountInputField.Select();
            else
                emailAccountInputField.Select();
        }
    }

    public GameObject GetAgreeRuleCheckButtonObj()
    {
        return emailAgreeRuleCheckButton.gameObject;
    }

    public GameObject GetEmailTermsOfUseButtonObj()
    {
        return emailTermsOfUseButton.gameObject;
    }

    public string GetAccountInputFieldText()
    {
        return emailAccountInputField.text;
    }

    public InputField GetAccountInputField()
    {
        return emailAccountInputField;
    }

    public InputField GetPasswordInputField()
    {
        return emailPasswordInputField;
    }

    public InputField GetPasswordConfirmInputField()
    {
        return emailPasswordConfirmInputField;
    }

    public Button GetRegisterButton()
    {
        return emailRegisterButton;
    }

    public void CheckEmailAccountInput()
    {
        // Any one empty field greys the button text to 0.5 and disables the button; all three
        // filled makes the text white and enables it.
        if (string.IsNullOrEmpty(emailAccountInputField.text) || string.IsNullOrEmpty(emailPasswordInputField.text) || string.IsNullOrEmpty(emailPasswordConfirmInputField.text))
        {
            isHaveEmailText = false;
            emailRegisterButtonText.color = new Color(0.5f, 0.5f, 0.5f);
            emailRegisterButton.interactable = false;
        }
        else
        {
            isHaveEmailText = true;
            emailRegisterButtonText.color = new Color(1f, 1f, 1f);
            emailRegisterButton.interactable = true;
        }
    }

#region RegisterProcessFunc
    /// <summary>
    /// The checks run in order (empty email, agreement, email format and domain, empty passwords,
    /// password equal to email, mismatch, password rule), and the first failure shows its message
    /// and returns.
    /// </summary>
    private void Register_Email()
    {
        Action resetAccountInput = delegate ()
        {
            emailAccountInputField.text = string.Empty;
            emailRegisterButton.interactable = true;
        };

        Action resetPwdInput = delegate ()
        {
            emailPasswordInputField.text = string.Empty;
            emailPasswordConfirmInputField.text = string.Empty;
            emailRegisterButton.interactable = true;
        };

        account = emailAccountInputField.text;
        password = emailPasswordInputField.text;
        passwordConfirm = emailPasswordConfirmInputField.text;

        //e-mail驗證
        if (string.IsNullOrEmpty(account))
        {
            RegisterUIController.instance.CallMessageBoxUI("Please input your Email.", delegate(object a)
            {
                resetAccountInput();
            });
            return;
        }

        // An unchecked agreement leaves all fields intact and only re-enables the button.
        if (!emailAgreeRuleSelectObj.activeSelf)
        {
            RegisterUIController.instance.CallMessageBoxUI(StringTable_AMFConfig.instance.GetString(1102020), delegate (object a) {
                emailRegisterButton.interactable = true;
            });
            return;
        }

        // The || short-circuits, so the domain check runs only once IsEmail passes; it indexes the
        // part after '@' and needs the address to contain one.
        if (!PlayerPlatform.Instance.IsEmail(account) || !CheckEmailInputIsNotZenraro())
        {
            RegisterUIController.instance.CallMessageBoxUI(StringTable_AMFConfig.instance.GetString(1102021), delegate (object a) {
                resetAccountInput();
            });
            return;
        }

        //密碼輸入前驗證
        if (string.IsNullOrEmpty(password) || string.IsNullOrEmpty(passwordConfirm))
        {            
            RegisterUIController.instance.CallMessageBoxUI(StringTable_AMFConfig.instance.GetString(1102015), delegate (object a) {
                resetPwdInput();
            });
            return;
        }

        if (password == account)
        {
            RegisterUIController.instance.CallMessageBoxUI(StringTable_AMFConfig.instance.GetString(1102016), delegate (object a) {
                resetPwdInput();
            });
            return;
        }

        if (password != passwordConfirm)
        {   
            RegisterUIController.instance.CallMessageBoxUI(StringTable_AMFConfig.instance.GetString(1102017), delegate (object a) {
                resetPwdInput();
            });
            return;
        }

        if (!PlayerPlatform.Instance.IsPassword(password))
        {
            RegisterUIController.instance.CallMessageBoxUI(StringTable_AMFConfig.instance.GetString(1102018), delegate (object a) {
                resetPwdInput();
            });
            return;
        }

#region Register_Email

        // Inputs are locked while the request is pending.
        emailAccountInputField.interactable = false;
        emailPasswordInputField.interactable = false;
        emailPasswordConfirmInputField.interactable = false;

        Dictionary<string, string> regPara = RegisterUIController.instance.SetRegisterParDic(PlayerApiType.mail, account, password);
        Debuger.Log("Call Register_Email Api");
        PlayerPlatform.Instance.PlayerRegisterSwitch(regPara);

#endregion
    }
#endregion

    public void InitEmailRegisterPage()
    {
        isHaveEmailText = false;
        // With register data flagged, the typed text survives; the reset to grey and disabled is
        // then undone by CheckEmailAccountInput when all three fields hold text.
        if (!RegisterUIController.instance.IsHaveRegisterData())
        {
            emailAccountInputField.text = string.Empty;
            emailPasswordInputField.text = string.Empty;
            emailPasswordConfirmInputField.text = string.Empty;
        }
        emailAccountInputField.interactable = true;
        emailPasswordInputField.interactable = true;
        emailPasswordConfirmInputField.interactable = true;
        emailRegisterButtonText.color = new Color(0.5f, 0.5f, 0.5f);
        emailRegisterButton.interactable = false;
        CheckEmailAccountInput();
    }

    private bool CheckEmailInputIsNotZenraro()
    {
        // Split keeps every '@' piece, so "a@b@c" gives ["a","b","c"] and only "b" is compared;
        // the comparison ignores case, so an upper-case form of the blocked domain is rejected
        // too.
        string[] emailArr = account.Split('@');
        if (string.Compare(emailArr[1], "zenraro.com", true) == 0)
            return false;
        return true;
    }
}
