/*
 * Screen entry point for the game. Its argument is a seat-verify response whose 15 flat symbols it
 * regroups into five per-reel stacks, and from these it sets up the game main before starting it.
 * It also serves as the main-stage and item-card interface, forwarding playing state and bet calls
 * to the game's slot menu.
 */
using com.P9.Rest.Param;
using com.fendarix.JackpotPrediction.Request;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class ElfUI : GameUI, MainStageUI.MainStageInterface, ItemCardInterface
{

    public ElfGamemain gameMain;

    public override void showUI(params object[] args)
    {
        MainStageUI.GameInterface = this;
        m_ItemCardInterface = this;
        {
            // args[0] must be a SELFDoSeatVerifyResponse; the cast throws on any other type.
            SELFDoSeatVerifyResponse rp = (SELFDoSeatVerifyResponse)args[0];

            gameMain = UIGameObject.GetComponent<ElfGamemain>();
            base.showUI();
            int[] order = { 0, 0, 0, 1, 1, 1, 2, 2, 2, 3, 3, 3, 4, 4, 4 };
            // order maps flat indices to reels in groups of three, so each group becomes one Stack
            // built in index order. For example, entries 0 to 2 make reel 0 with entry 2 on top.
            Stack<int>[] symbols = rp.getSymbol().Select((x, i) => new ms<int, int>(i, x)).GroupBy(x => order[x.Index]).Select(x => new Stack<int>(x.Select(v => v.Value).ToArray())).ToArray();
            ItemBoxController.Instance.SetNowBuffType(rp.getUseItemId());
            gameMain.SetSeatData(User.instance.seatData.CurrentSeatData.getMachineid(), rp.getUnfull(), symbols);
            UIManager.instance.SetWaitingUIshow(false);
            gameMain.StartGenius();
        }
    }

    public override void hideUI()
    {
        MainStageUI.GameInterface = null;
        base.hideUI();
    }

    public int m_betCount
    {
        get { return gameMain.slotMenu.SlotBet.oneBetMoney; }
    }

    public GameObject BetText
    {
        get
        {
            return (gameMain.slotMenu.getBetMoneyText.gameObject);
        }
    }

    public ElfUI() : base(Layer.Last)
    {
    }

    #region Interface

    private ItemCardInterface m_ItemCardInterface;

    public void BackMainStage()
    {
    }

    /// <summary>
    /// Every event is reported as handled.
    /// </summary>
    public override bool HandleEvent(GameEventArgs evt)
    {
        return true;
    }

    public bool isPlaying()
    {
        return gameMain.isPlaying;
    }

    public void LastPage()
    {

    }

    #endregion

    #region ItemCard

    public void resetTempBetCount()
    {
        gameMain.slotMenu.resetTempBetCount();
    }

    public void Item_BetMaxClick(int cardBetMax)
    {
        gameMain.slotMenu.Card_BetMax(cardBetMax);
    }
    #endregion
}
