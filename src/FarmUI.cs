using UnityEngine;

/// <summary>
/// Screen of the FARM game: links FarmGameMain to the lobby's game bar and the item-card bet controls.
/// </summary>
public class FarmUI : GameUI, MainStageUI.MainStageInterface, ItemCardInterface
{
    private FarmGameMain gameMain;

    public FarmUI() : base(Layer.Last) { }

    public int m_betCount
    {
        get { return gameMain.slotMenu.SlotBet.oneBetMoney; }
    }

    public GameObject BetText
    {
        get { return gameMain.slotMenu.getBetMoneyText.gameObject; }
    }

    /// <summary>
    /// args[0] is the seat verify response: the machine's screen, its unfull count and the active item buff.
    /// </summary>
    public override void showUI(params object[] args)
    {
        MainStageUI.GameInterface = this;
        SlotGameDoSeatVerifyResponse response = (SlotGameDoSeatVerifyResponse)args[0];
        gameMain = UIGameObject.GetComponent<FarmGameMain>();
        base.showUI();
        ItemBoxController.Instance.SetNowBuffType(response.getUseItemId());
        gameMain.SetSeatData(User.instance.seatData.CurrentSeatData.getMachineid(), response.getUnfull(), response.getSymbol());
        UIManager.instance.GetUI<MainStageUI>(true).isGameInfoUIBtnOpen(true, true);
    }

    public override void hideUI()
    {
        MainStageUI.GameInterface = null;
        UIManager.instance.GetUI<MainStageUI>(true).isGameInfoUIBtnOpen(false, true);
        base.hideUI();
    }

    public void BackMainStage()
    {
        hideUI();
    }

    public bool isPlaying()
    {
        return gameMain.isPlaying;
    }

    public void LastPage()
    {
    }

    public void Item_BetMaxClick(int cardBetMax)
    {
        gameMain.slotMenu.Card_BetMax(cardBetMax);
    }

    public void resetTempBetCount()
    {
        gameMain.slotMenu.resetTempBetCount();
    }
}
