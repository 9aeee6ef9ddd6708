/// <summary>
/// Item card and lobby hooks of the old Sango screen: a card's max bet replaces the bet until resetTempBetCount.
/// </summary>
public partial class SangoUI
{
    private int m_betTemp = -1;

    public int m_betCount
    {
        get { return SangoController.Instance.betCost * 9; }
    }

    public void Item_BetMaxClick(int cardBetMax)
    {
        m_betTemp = m_betcount > 0 ? m_betcount : 1;
        m_betcount = cardBetMax;
        SetBetText(m_betcount);
    }

    public void resetTempBetCount()
    {
        if (m_betTemp < 0)
            return;
        m_betcount = m_betTemp;
        m_betTemp = -1;
        SetBetText(m_betcount);
    }

    public void UpdateJpText1()
    {
        m_jp1_text.text = m_jp1.ToString("#0.00");
    }

    public void UpdateJpText2()
    {
        m_jp2_text.text = m_jp2.ToString("#0.00");
    }

    public void LastPage()
    {
    }

    public void BackMainStage()
    {
        hideUI();
    }
}
