/*
 * Row view for one game log entry. SetContent shows index, time, round, bet, score and last money,
 * keeps the GameLogInfo, shows the content object and subscribes its click. ClearContent blanks
 * the fields, drops the info, hides the object and unsubscribes. A click passes the kept info to
 * PlayerInfoUI's record popup.
 */
using UnityEngine;
using UnityEngine.UI;

[SerializeField]
public class PlayerInfoRecordEntrySet : MonoBehaviour
{
	public Text m_Index;
	public Text m_Time;
	public Text m_RoundNum;
	public Text m_Bet;
	public Text m_Score;
	public Text m_LastMoney;
	public GameObject m_Content;
	public GameLogInfo m_LogInfo;

	public void SetContent(string index, GameLogInfo info)
	{
		m_Index.text = index;
		m_Time.text = TimerManager.instance.TransStringTimeTotal(info.time, 10000);
		m_RoundNum.text = info.roundNumber;
		m_Bet.text = info.bet.ToString();
		m_Score.text = info.score;
		m_LastMoney.text = info.lastplayerMoney;
		m_LogInfo = info;
		m_Content.SetActive(true);

        EventTriggerListener.Get(m_Content).onClick += OpenPopupUI;
	}

	public void ClearContent()
	{
		m_Index.text = string.Empty;
		m_Time.text = string.Empty;
		m_RoundNum.text = string.Empty;
		m_Bet.text = string.Empty;
		m_Score.text = string.Empty;
		m_LastMoney.text = string.Empty;
		m_LogInfo = null;
		m_Content.SetActive(false);

        // Unsubscribes the handler that SetContent added.
        EventTriggerListener.Get(m_Content).onClick -= OpenPopupUI;
	}

	private void OpenPopupUI(object obj)
	{
        PlayerInfoUI playInfoUI = UIManager.instance.GetUI<PlayerInfoUI>(true);
        // After ClearContent m_LogInfo is null, so a click does nothing.
        if (playInfoUI != null && m_LogInfo != null)
        {
        	playInfoUI.SetPopupRecordPage(m_LogInfo);
        }        
	}
}
