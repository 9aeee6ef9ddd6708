/*
 * Game screen that connects the stage UI to WukongGameMain. showUI registers this object as
 * MainStageUI's game interface, passes the seat data and the verify response in args[0] to
 * gameMain, applies the response's item buff and opens the game info button; hideUI undoes the
 * registration and the button. The other members forward bet and play state to gameMain.slotMenu.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class WukongUI : GameUI,MainStageUI.MainStageInterface,ItemCardInterface
{
    private WukongGameMain gameMain;
    /// <summary>
    /// Read through gameMain, so this is only valid once showUI has run.
    /// </summary>
    public int m_betCount
    {
        get { return gameMain.slotMenu.SlotBet.oneBetMoney; }
    }
    public GameObject BetText
    {
        get { return gameMain.slotMenu.getBetMoneyText.gameObject;  }
    }
    private ItemCardInterface m_ItemCardInterface;

    public WukongUI() : base(Layer.Last) { }
    /// <summary>
    /// Reports every event as handled.
    /// </summary>
    public override bool HandleEvent(GameEventArgs evt)
    {
        return true;
    }

    public override void showUI(params object[] args)
    {
        MainStageUI.GameInterface = this;
        m_ItemCardInterface = this;
        gameMain = UIGameObject.GetComponent<WukongGameMain>();
        gameMain.SetSeatData(User.instance.seatData.CurrentSeatData.getMachineid(),args[0]);
        // args[0] must be a SWUKONGDoSeatVerifyResponse; with any other type the cast yields null
        // and the next line throws.
        SWUKONGDoSeatVerifyResponse successData = args[0] as SWUKONGDoSeatVerifyResponse;
        ItemBoxController.Instance.SetNowBuffType(successData.getUseItemId());
        UIManager.instance.GetUI<MainStageUI>(true).isGameInfoUIBtnOpen(true, true);
        base.showUI();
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

    #region slotGameMain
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
