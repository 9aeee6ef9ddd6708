/*
 * Slot game screen on the last layer. It registers itself as the main stage's game interface and
 * as the item-card handler, and forwards state queries and bet-button changes to the
 * MagicGameManager on its UI object. showUI applies the buff, unfull and symbol values from a
 * seat-verify response to the manager, then asks the manager for all record data. hideUI removes
 * the screen from MainStageUI.
 */
using System.Collections.Generic;
using UnityEngine;
using System;

public class MagicUI : GameUI, MainStageUI.MainStageInterface,ItemCardInterface
{
    public MagicGameManager mMagicGameManager;

    public Action<Response> onResponse;

    public List<UpdateAttribute> m_dataScoreMoneyUpdate = new List<UpdateAttribute>();

    public MagicUI()
        : base(Layer.Last)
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
        // args[0] must be a SlotGameDoSeatVerifyResponse, or this cast throws.
        SlotGameDoSeatVerifyResponse response = (SlotGameDoSeatVerifyResponse)args[0];
        MagicGameManager GameManager = UIGameObject.GetComponent<MagicGameManager>();

        base.showUI();
        ItemBoxController.Instance.SetNowBuffType(response.getUseItemId());
        GameManager.SetSeatData(User.instance.seatData.CurrentSeatData.getMachineid(), response.getUnfull(), response.getSymbol());
        mMagicGameManager = UIGameObject.GetComponent<MagicGameManager>();

        UIGameObject.GetComponent<MagicGameManager>().GetAllRecordData(MessageTypeID.C_MAGIC_HISTORY_DATA, MessageTypeID.S_MAGIC_HISTORY_DATA);
    }

    public override void hideUI()
    {
        MainStageUI.GameInterface = null;
        base.hideUI();
    }

    void MainStageUI.MainStageInterface.BackMainStage()
    {
        hideUI();
    }

    bool MainStageUI.MainStageInterface.isPlaying()
    {
        return UIGameObject.GetComponent<MagicGameManager>().isPlaying;
    }

    void MainStageUI.MainStageInterface.LastPage()
    {

    }

    public bool waitDebit
    {
        get { return UIGameObject.GetComponent<MagicGameManager>().waitDebit; }
        set { UIGameObject.GetComponent<MagicGameManager>().waitDebit = value; }
    }

    /// <summary>
    /// Reading this has a side effect. When waitDebit is set, it clears it and returns false once;
    /// a later read returns true unless the manager is still scoring.
    /// </summary>
    public bool IsScoreUpdate
    {
        get
        {
            if (waitDebit)
            {
                waitDebit = false;
                return false;
            }
            if (UIGameObject.GetComponent<MagicGameManager>().isScoreing)
                return false;
            return true;
        }
    }

    private bool lockScore = false;

    #region ItemCard

    private ItemCardInterface m_ItemCardInterface;

    /// <summary>
    /// Fixed bet count reported to item-card code.
    /// </summary>
    int ItemCardInterface.m_betCount
    {
        get
        {
            return 126;
        }
    }

    GameObject ItemCardInterface.BetText
    {
        get
        {
            return UIGameObject.transform.Find("Menu/Texts/TextBet").gameObject;
        }
    }

    /// <summary>
    /// Re-enables the bet and max-bet buttons that Item_BetMaxClick turned off.
    /// </summary>
    void ItemCardInterface.resetTempBetCount()
    {
        MagicGameManager control = UIGameObject.GetComponent<MagicGameManager>();
        control.resetTempBetCount();
        control.betBtn.interactable = true;
        control.betMaxBtn.interactable = true;
    }

    /// <summary>
    /// Applies the card's max bet and leaves both bet buttons disabled until resetTempBetCount
    /// runs.
    /// </summary>
    void ItemCardInterface.Item_BetMaxClick(int CardBetMax)
    {
        MagicGameManager control = UIGameObject.GetComponent<MagicGameManager>();
        control.Card_BetMax(CardBetMax);
        control.betBtn.interactable = false;
        control.betMaxBtn.interactable = false;
    }

    #endregion
}
