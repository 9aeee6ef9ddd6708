/*
 * Row view for a level, commission rate and gold amount; SetContent fills the three Text fields
 * and ClearContent blanks them.
 */
using UnityEngine;
using UnityEngine.UI;

[SerializeField]
public class PlayerInfoComRateEntrySet : MonoBehaviour
{
	public Text m_Level;

	public Text m_ComRate;

	public Text m_Gold;

	public void SetContent(string level, string comRate, string gold)
	{
		m_Level.text = level;
		m_ComRate.text = comRate;
		m_Gold.text = gold;
	}

	public void ClearContent()
	{
		m_Level.text = string.Empty;
		m_ComRate.text = string.Empty;
		m_Gold.text = string.Empty;
	}
}
