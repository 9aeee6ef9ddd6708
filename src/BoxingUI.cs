/*
 * Game UI screen for the slot table. On show, it registers itself as the main stage's game
 * interface and item card handler, sets the buff for the item in use, and passes the seat's
 * starting symbols to the game main. Hiding clears the registration, and the item card members
 * forward to the game main's slot menu.
 */
using System.Collections;
using System.Collections.Generic;
using SimpleJSON;
using System.Linq;
using System;
using Spine.Unity;
using UnityEngine;
using UnityEngine.UI;
using GameDataEditor;

public class BoxingUI : GameUI, MainStageUI.MainStageInterface, ItemCardInterface
{
    BoxingGameMain gameMain;
    ItemCardInterface m_ItemCardInterface;
    public BoxingUI() : base(Layer.Last) { }

    public override bool HandleEvent(GameEventArgs evt)
    {
        // Every event is reported as handled.
        return true;
    }

    public override void showUI(params object[] args)
    {
        MainStageUI.GameInterface = this;
        m_ItemCardInterface = this;

        var dosetverify = (SlotGameDoSeatVerifyResponse)args[0];
        gameMain = UIGameObject.GetComponent<BoxingGameMain>();
        base.showUI();
        ItemBoxController.Instance.SetNowBuffType(dosetverify.getUseItemId());
        var order = new[] { 0, 0, 0, 1, 1, 1, 2, 2, 2, 2, 3, 3, 3, 3, 4, 4, 4, 4, 4 };
        // The flat symbol list is grouped into reels using the column table, with each value
        // paired with its index. A Stack built from an array pushes in order, so reel 0, made from
        // the values at indices 0, 1 and 2, pops the index 2 value first.
        var sym = dosetverify.getSymbol().Select((x, i) => new ms<int, int>(i, x)).GroupBy(x => order[x.Index]).Select(x => new Stack<int>(x.Select(v => v.Value).ToArray())).ToArray();
        gameMain.SetSeatData(User.instance.seatData.CurrentSeatData.getMachineid(), dosetverify.getUnfull(), sym);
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

    //特權卡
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

    //特權卡下注
    public void Item_BetMaxClick(int cardBetMax)
    {
        gameMain.slotMenu.Card_BetMax(cardBetMax);
    }

    //特權卡 暫存的BetCount
    public void resetTempBetCount()
    {
        gameMain.slotMenu.resetTempBetCount();
    }

}
