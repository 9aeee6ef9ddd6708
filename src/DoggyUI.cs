/*
 * Game screen wrapper that registers itself as the main stage's game interface while shown and
 * forwards item-card bet calls to the DoggyGameMain on its UI object. showUI must run before
 * isPlaying or the item-card members, since gameMain is only assigned there.
 */
using UnityEngine;

public class DoggyUI : GameUI, MainStageUI.MainStageInterface, ItemCardInterface
{
    DoggyGameMain gameMain;
    ItemCardInterface m_ItemCardInterface;

    public DoggyUI() : base(Layer.Last)
    {
    }
    public override bool HandleEvent(GameEventArgs evt)
    {
        // Reports every event as handled without looking at it.
        return true;
    }
    public override void showUI(params object[] args)
    {
        MainStageUI.GameInterface = this;
        m_ItemCardInterface = this;
        gameMain = UIGameObject.GetComponent<DoggyGameMain>();
        gameMain.SetSeatData(User.instance.seatData.CurrentSeatData.getMachineid(), args[0]);
        // args[0] is expected to be an SDOGGYDoSeatVerifyResponse; any other type gives null here,
        // and the next line then throws NullReferenceException.
        SDOGGYDoSeatVerifyResponse enterGameReturn = args[0] as SDOGGYDoSeatVerifyResponse;

        ItemBoxController.Instance.SetNowBuffType(enterGameReturn.getUseItemId());

        base.showUI();
    }

    public override void hideUI()
    {
        // Undoes the registration made in showUI, so the main stage no longer routes calls to this
        // screen.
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

    #region 道具卡政策
    public int m_betCount
    {
        get
        {
            return gameMain.slotMenu.SlotBet.oneBetMoney;

        }
    }
    public GameObject BetText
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
