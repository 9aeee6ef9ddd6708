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

    public void UpdateJpVampire()
    {
        ShowJpAmount(m_HalloweenModel.JPVampire);
    }

    public void UpdateJpWitch()
    {
        ShowJpAmount(m_HalloweenModel.JPWitch);
    }

    public void UpdateJpScarecrow()
    {
        ShowJpAmount(m_HalloweenModel.JPScarecrow);
    }

    public void UpdateJpZombie()
    {
        ShowJpAmount(m_HalloweenModel.JPZombie);
    }

    // The server sends jackpot amounts as plain digit strings; they are shown grouped by thousands.
    private static void ShowJpAmount(UnityEngine.UI.Text text)
    {
        decimal money;
        if (decimal.TryParse(text.text.Replace(",", ""), out money))
            text.text = money.ToString("N0");
    }

    public void LastPage()
    {
    }

    public void BackMainStage()
    {
        hideUI();
    }
}
