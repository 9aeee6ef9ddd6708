/// <summary>
/// Item card and lobby hooks of the old Halloween screen: a card's max bet replaces the bet until resetTempBetCount.
/// </summary>
public partial class HalloweenUI
{
    private int m_betTemp = -1;

    public int m_betCount
    {
        get { return Halloween_AMFConfig.instance.Normal.eachbetmoney * 8; }
    }

    public void Item_BetMaxClick(int cardBetMax)
    {
        m_betTemp = HalloweenController.Instance.BetCount > 0 ? HalloweenController.Instance.BetCount : 1;
        HalloweenController.Instance.SetBetQuota(cardBetMax);
    }

    public void resetTempBetCount()
    {
        if (m_betTemp < 0)
            return;
        HalloweenController.Instance.SetBetQuota(m_betTemp);
        m_betTemp = -1;
    }

    public void LastPage()
    {
    }

    public void BackMainStage()
    {
        hideUI();
    }
}
