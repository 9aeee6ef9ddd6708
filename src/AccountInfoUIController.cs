using UnityEngine;

/// <summary>
/// Shows or hides the trial-account info panel (AccountInfoUI) shown in the scene.
/// </summary>
public class AccountInfoUIController
{
    private static AccountInfoUIController m_instance;

    public static AccountInfoUIController instance
    {
        get
        {
            if (m_instance == null)
            {
                m_instance = new AccountInfoUIController();
            }
            return m_instance;
        }
    }

    public void SwitchAccountInfoUIActive(bool active)
    {
        AccountInfoUI ui = Object.FindObjectOfType<AccountInfoUI>();
        if (ui != null)
        {
            ui.gameObject.SetActive(active);
        }
    }
}
