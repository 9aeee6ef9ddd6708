/// <summary>
/// Binds the hunter game to the main stage and item-card interfaces. showUI registers this object
/// as MainStageUI.GameInterface and finds HunterGameMain on the UI object. It passes the machine id
/// and the seat response in args[0] to SetSeatData and sets the buff type from the response's item
/// id. hideUI clears the registration, and the remaining members forward to the game's slotMenu.
/// </summary>
public class HunterUI : GameUI,MainStageUI.MainStageInterface,ItemCardInterface
{

    private HunterGameMain gameMain;

    private ItemCardInterface m_ItemCardInterface;

    public HunterUI() : base(global::Layer.Last)
    {

    }

    public override bool HandleEvent(GameEventArgs evt)
    {
        return true;
    }

    public override void showUI(params object[] args)
    {
        MainStageUI.GameInterface = this;
        m_ItemCardInterface = this;
        gameMain = UIGameObject.GetComponent<HunterGameMain>();
        gameMain.SetSeatData(User.instance.seatData.CurrentSeatData.getMachineid(), args[0]);
        // args[0] is used both as ISeatResponse in SetSeatData and as this response type here.
        SHUNTERDoSeatVerifyResponse response = args[0] as SHUNTERDoSeatVerifyResponse;
        ItemBoxController.Instance.SetNowBuffType(response.getUseItemId());
        base.showUI();
    }

    public override void hideUI() {
        MainStageUI.GameInterface = null;
        base.hideUI();
    }
    #region enter self
    public void BackMainStage() {
        hideUI();
    }

    public bool isPlaying()
    {

        return this.gameMain.isPlaying;
    }

    public void LastPage()
    {
        ///上一页
    }

    public int m_betCount
    {
        get
        {
            return this.gameMain.slotMenu.SlotBet.oneBetMoney;
        }
    }

    public UnityEngine.GameObject BetText
    {
        get
        {
            return gameMain.slotMenu.getBetMoneyText.gameObject;
        }
    }


    public void Item_BetMaxClick(int cardBetMax)
    {
        gameMain.slotMenu.Card_BetMax(cardBetMax);
    }

    public void resetTempBetCount()
    {
        gameMain.slotMenu.resetTempBetCount();
    }


    #endregion

}
