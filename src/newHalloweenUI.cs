/*
 * Opens and closes the Halloween game screen and connects it to the main stage and item-card
 * interfaces. On show, it reads the seat-verify reply, turns the wheel values into per-reel
 * stacks, and passes seat data to HalloweenGameMain before requesting history. The bet properties
 * and item-card calls pass through to the game's slot menu.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public class newHalloweenUI : GameUI, MainStageUI.MainStageInterface, ItemCardInterface
{
    private HalloweenGameMain gameMain;
    private ItemCardInterface m_ItemCardInterface;

    public newHalloweenUI() : base(Layer.Last) { }
    public void BackMainStage()
    {
    }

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

    public override void showUI(params object[] args)
    {
        MainStageUI.GameInterface = this;
        m_ItemCardInterface = this;
        SSlot3X3HalloweenSeatVerifyResponse msg = (SSlot3X3HalloweenSeatVerifyResponse)args[0];

        gameMain = UIGameObject.GetComponent<HalloweenGameMain>();

        base.showUI();

        int[] order = new int[] { 0, 1, 2, 3, 4, 5, 6, 7, 8 };

        // With the identity order, each wheel value becomes its own one-element stack, e.g. wheels
        // 5,2,… give stacks [5],[2],…; order needs an entry for every wheel index.
        var stacks = msg.getWheels()
            .Select((x, i) => new { Index = i, Value = x }) // 加入原始索引，以防日後保留順序
            .GroupBy(x => order[x.Index])
            .Select(x => new Stack<int>(x.Select(v => v.Value).ToArray()))
            .ToArray();

        ItemBoxController.Instance.SetNowBuffType(msg.getUseItemId());
        gameMain.SetSeatData(User.instance.seatData.CurrentSeatData.getMachineid(), msg.getUnOverAllCount(), stacks, msg.getLightstats());
        // Record runs after SetSeatData, so the history request uses the seat that was just set
        // up.
        gameMain.Record();

        UIManager.instance.SetWaitingUIshow(false);
    }

    public override void hideUI()
    {
        MainStageUI.GameInterface = null;

        base.hideUI();
    }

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
}
