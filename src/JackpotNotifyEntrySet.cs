/*
 * Fills one jackpot notice row with the time, player, game, award and amount, and can blank the
 * row again.
 */
using UnityEngine;
using UnityEngine.UI;

[SerializeField]
public class JackpotNotifyEntrySet : MonoBehaviour
{
    public Text m_Time;
    public Text m_PlayerName;
    public Text m_Game;
    public Text m_Award;
    public Text m_Money;

    public void SetContent(string time, string name, string gameType, string award, long money)
    {
        m_Time.text = time;
        m_PlayerName.text = "「" + name + "」";
        // Every column except the time is wrapped in 「」; the game column shows the name that
        // BasicSetting_AMFConfig looks up for gameType, not the code itself.
        m_Game.text = "「" + BasicSetting_AMFConfig.instance.GetGameName(gameType) + "」";
        m_Award.text = "「" + award + "」";
        m_Money.text = "「" + money.ToString() + "」";
    }

    public void ClearContent()
    {
        m_Time.text = string.Empty;
        m_PlayerName.text = string.Empty;
        m_Game.text = string.Empty;
        m_Award.text = string.Empty;
        m_Money.text = string.Empty;
    }
}
