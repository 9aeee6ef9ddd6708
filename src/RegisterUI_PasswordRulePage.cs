/*
 * Password rule overlay; its close button and background block both dismiss it through
 * RegisterEsc.
 */
using UnityEngine;

public class RegisterUI_PasswordRulePage : MonoBehaviour
{

    void Start()
    {
    }

    void Update()
    {
    }

    public void CloseButtonClick()
    {
        RegisterUIController.instance.RegisterEsc();
    }

    public void BlockPageClick()
    {
        RegisterUIController.instance.RegisterEsc();
    }
}
