/*
 * Starts the slot game screen. showUI registers this object as the main stage's game interface,
 * loads config, reads the seat result passed as its first argument, and hands the machine id,
 * no-bonus count and starting reels to SangoGameMain before entering the game. The bet members
 * forward to gameMain's slot menu, and hideUI clears the interface again.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;


public class newSangoUI : GameUI, ItemCardInterface, MainStageUI.MainStageInterface
{    
    private SangoGameMain gameMain;
    ItemCardInterface m_ItemCardInterface;
    

    public newSangoUI() : base(global::Layer.Last)
    { }    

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
        m_ItemCardInterface = (ItemCardInterface)this;
        SGBasicBin_AMFConfig.instance.LoadData();

        // args[0] must be an SSgjsGameSeatVerifyResult, or this cast throws.
        SSgjsGameSeatVerifyResult seat = (SSgjsGameSeatVerifyResult)args[0];
        gameMain = this.UIGameObject.GetComponent<SangoGameMain>();

        base.showUI();
        ItemBoxController.Instance.SetNowBuffType(seat.getUseItemId());

        // The 15 screen symbols are read as three rows of five, at index row*5+column. newList
        // regroups them by column, so order assigns each consecutive triple to reel 0..4.
        int[] order = new int[] { 0, 0, 0, 1, 1, 1, 2, 2, 2, 3, 3, 3, 4, 4, 4 };
        var newscreen = seat.getScreenSymbolList();
        var newList = new int[]{ newscreen[0],newscreen[5],newscreen[10],
            newscreen[1],newscreen[6],newscreen[11],
            newscreen[2],newscreen[7],newscreen[12],
            newscreen[3],newscreen[8],newscreen[13],
            newscreen[4],newscreen[9],newscreen[14]
        };

        // GroupBy keeps first-seen order, so the reels come out 0..4. Each Stack is built from its
        // rows 0, 1, 2, so Pop returns row 2 first: column 0 pops newscreen[10], then [5], then
        // [0].
        Stack<int>[] stacklist = newList.Select((x, i) => new { Index = i, Value = x })
                .GroupBy(x => order[x.Index])
                .Select(x => new Stack<int>(x.Select(v => v.Value).ToArray()))
                .ToArray();
        

        gameMain.SetSeatData(User.instance.seatData.CurrentSeatData.getMachineid(), 
            seat.getNoBonusCount(), 
            stacklist
            );
        gameMain.HideBetLint();

        gameMain.EnterGame();
        UIManager.instance.SetWaitingUIshow(false);
    }

    public override void hideUI()
    {
        MainStageUI.GameInterface = null;
        base.hideUI();
        
    }

    /// <summary>
    /// Reads gameMain, so it works only after showUI has run.
    /// </summary>
    public int m_betCount
    {
        get
        {
            return gameMain.slotMenu.SlotBet.oneBetMoney ;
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
