/*
 * Row view for an invited player. SetContent fills name, level, commission and rate, keeps the
 * player guid, shows the button and subscribes its click; ClearContent reverses each of these. A
 * click sends a commission detail request keyed by the kept guid and passes the shown name to
 * PlayerInfoUI's invitor popup.
 */
using UnityEngine;
using UnityEngine.UI;

[SerializeField]
public class PlayerInfoInvitorEntrySet : MonoBehaviour
{
	public Text m_PlayerName;
    public Text m_LV;
    public Text m_Commission;
    public Text m_Rate;
	public GameObject m_ContentBtn;

	private string m_guid = string.Empty;

	public void SetContent(string name, string level, string commission, string rate, string guid)
	{
		m_PlayerName.text = name;
        // The level gets a "LV." prefix, so "5" shows as "LV.5".
        m_LV.text = "LV."+level;
		m_Commission.text = commission;
		m_Rate.text = rate;
		m_guid = guid;
		m_ContentBtn.SetActive(true);

        EventTriggerListener.Get(m_ContentBtn).onClick += OpenPopupUI;
	}

	public void ClearContent()
    {
		m_PlayerName.text = string.Empty;
        m_LV.text = string.Empty;
        m_Commission.text = string.Empty;
        m_Rate.text = string.Empty;
		m_guid = string.Empty;
		m_ContentBtn.SetActive(false);

        // Unsubscribes the handler that SetContent added.
        EventTriggerListener.Get(m_ContentBtn).onClick -= OpenPopupUI;
	}

	private void OpenPopupUI(object obj)
	{
		MessageHandler.instance.send(MessageTypeID.C_CHARACTER_INFO_GET_COMMISSION_DETAIL_REQUEST, m_guid, null, false, ModuleIDType.DYNAMIC, TimeoutState.TIMEOUT_NONE, 0f);

        PlayerInfoUI playInfoUI = UIManager.instance.GetUI<PlayerInfoUI>(true);
        if (playInfoUI != null)
        {
        	// The name is read back from the Text, so it is whatever SetContent last wrote.
        	playInfoUI.SetPopupInvitorPagePlayerName(m_PlayerName.text);
		}
	}	
}
