/*
 * Entry page of registration, letting the user choose phone or email. Close and backdrop clicks
 * reset every sub-page and deactivate the controller's object. The page buttons have the
 * controller open a page, which also hides this one.
 */
using UnityEngine;

public class RegisterUI_SelectPage : MonoBehaviour
{
    void Start()
    {

    }

    void Update()
    {

    }

    public void CloseButtonClick()
    {
        RegisterUIController.instance.ResetUI();
        RegisterUIController.instance.CloseRegisterUI();
    }

    public void BlockPageClick()
    {
        RegisterUIController.instance.ResetUI();
        RegisterUIController.instance.CloseRegisterUI();
    }

    public void PhonePageButtonClick()
    {
        RegisterUIController.instance.SwitchPhoneRegisterPageActive(true);
    }

    public void EmailPageButtonClick()
    {
        RegisterUIController.instance.SwitchEmailRegisterPageActive(true);
    }
}
