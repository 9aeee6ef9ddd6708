/*
 * Hosts the miner game screen. On show it registers itself with the main stage and as the item
 * card handler, binds the MinerGameMain under the FarmNormalGame child, and passes it seat data
 * from the verify response; on hide it unregisters. The interface members answer the main stage
 * and item cards by delegating to the game's slot menu.
 */
using DG.Tweening;
using JD_Framework;
using SampleClassLibrary;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class MinerUI : GameUI, MainStageUI.MainStageInterface, ItemCardInterface
{
    public MinerUI() : base(Layer.Last) { }
    public MinerGameMain gameMain;

    public Action<Response> onResponse;

    private ItemCardInterface m_ItemCardInterface;

    /// <summary>
    /// Every event is reported as handled.
    /// </summary>
    public override bool HandleEvent(GameEventArgs evt)
    {
        return true;
    }

    public override void showUI(params object[] args)
    {
        MainStageUI.GameInterface = this;
        m_ItemCardInterface = this;
        // args[0] must be the seat verify response; any other type makes this cast throw.
        SlotGameDoSeatVerifyResponse response = (SlotGameDoSeatVerifyResponse)args[0];
        GameObject go = GameObjectUtil.FindChildGameObjectByName(UIGameObject, "FarmNormalGame");
        gameMain = go.GetComponent<MinerGameMain>();

        base.showUI();
        ItemBoxController.Instance.SetNowBuffType(response.getUseItemId());
        gameMain.SetSeatData(User.instance.seatData.CurrentSeatData.getMachineid(), response.getUnfull(), response.getSymbol());

        UIManager.instance.GetUI<MainStageUI>().isGameInfoUIBtnOpen(true);
    }

    public override void hideUI()
    {
        MainStageUI.GameInterface = null;
        UIManager.instance.GetUI<MainStageUI>().isGameInfoUIBtnOpen(false);
        base.hideUI();
    }

    void MainStageUI.MainStageInterface.BackMainStage()
    {
        hideUI();
    }

    bool MainStageUI.MainStageInterface.isPlaying()
    {
        return gameMain.isPlaying;
    }

    void MainStageUI.MainStageInterface.LastPage()
    {
    }

    public List<UpdateAttribute> m_dataScoreMoneyUpdate = new List<UpdateAttribute>();
    public void MoneyUpdateByBroadcase(List<UpdateAttribute> data)
    {
        // waitDebit always reads true here, so each broadcast is applied to the main stage's
        // player attributes at once rather than stored.
        if (waitDebit)
            (StageManager.instance.getStageByType(StageType.STAGE_MAIN) as MainStage).UpdatePlayerAttribute(data);
        else
            m_dataScoreMoneyUpdate = data;
    }
    #region implemented abstract members of ItemCardInterface

    public bool waitDebit
    {
        get
        {
            return true;
        }

        set
        {
        }
    }

    public bool IsScoreUpdate
    {
        get
        {
            // Reports false in every case; the setter it calls has no effect.
            if (waitDebit)
            {
                waitDebit = false;
                return false;
            }
            return false;
        }
    }
    /// <summary>
    /// Item cards read the bet amount and the bet text directly from the game's slot menu.
    /// </summary>
    int ItemCardInterface.m_betCount
    {
        get
        {
            return gameMain.slotMenu.SlotBet.oneBetMoney;
        }
    }

    GameObject ItemCardInterface.BetText
    {
        get
        {
            return gameMain.slotMenu.getBetMoneyText.gameObject;
        }
    }

    void ItemCardInterface.resetTempBetCount()
    {
        gameMain.slotMenu.resetTempBetCount();
    }

    void ItemCardInterface.Item_BetMaxClick(int CardBetMax)
    {
        gameMain.slotMenu.Card_BetMax(CardBetMax);
    }
    #endregion
}
