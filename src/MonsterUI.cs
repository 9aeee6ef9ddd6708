/*
 * Shows the monster slot game and ties it to the shared main stage and item cards. On show it
 * registers itself as the main-stage game interface and item-card handler, passes the machine id
 * and seat-verify response to MonsterGameMain, and sets the item buff from that response. On hide
 * it clears the main-stage registration. The bet members forward to gameMain.slotMenu, so they
 * need showUI to have run first.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class MonsterUI : GameUI, MainStageUI.MainStageInterface, ItemCardInterface
{
    private MonsterGameMain gameMain;
    private ItemCardInterface m_ItemCardInterface;
    /// <summary>
    /// Places this UI on the Last layer.
    /// </summary>
    public MonsterUI() : base(global::Layer.Last)
    {

    }

    public override bool HandleEvent(GameEventArgs evt)
    {
        // Reports every event as handled without reading it.
        return true;
    }

    public override void showUI(params object[] args)
    {

        MainStageUI.GameInterface = this;

        m_ItemCardInterface = this;

        gameMain = UIGameObject.GetComponent<MonsterGameMain>();
        // args[0] must be an SMONSTERDoSeatVerifyResponse; the same object is cast again below to
        // read the item id.
        gameMain.SetSeatData(User.instance.seatData.CurrentSeatData.getMachineid(), args[0]);

        SMONSTERDoSeatVerifyResponse response = args[0] as SMONSTERDoSeatVerifyResponse;
        ItemBoxController.Instance.SetNowBuffType(response.getUseItemId());
        base.showUI();
    }

    public override void hideUI()
    {
        MainStageUI.GameInterface = null;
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

    public int m_betCount { get { return gameMain.slotMenu.SlotBet.oneBetMoney; } }

    public GameObject BetText { get { return gameMain.slotMenu.getBetMoneyText.gameObject; } }

    public void Item_BetMaxClick(int cardBetMax)
    {
        gameMain.slotMenu.Card_BetMax(cardBetMax);
    }

    public void resetTempBetCount()
    {
        gameMain.slotMenu.resetTempBetCount();
    }
}
