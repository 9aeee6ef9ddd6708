/*
 * Records a player's lottery purchase as a serializable bean: account and player GUIDs, a purchase
 * count, a GUID-to-GUID map, a list of item strings, a creator string and a LotteryActionStatus.
 * Fields are reached only through get/set pairs, and no setter checks its value, so a zero or
 * negative count is stored as given.
 */
using System;
using System.Collections.Generic;

/**
 * 玩家購買記錄
 */
[Serializable]
public class LotteryAddMessage
{
    private GUID accountID;
    private GUID playerGUID;
    private int number;    //購買數量
    private Dictionary<GUID, GUID> playerGUIDList;
    private List<string> items;
    private string creator;
    private LotteryActionStatus lotteryActionStatus;
    public LotteryAddMessage()
    {

    }
    public GUID getAccountID()
    {
        return accountID;
    }

    public void setAccountID(GUID accountID)
    {
        this.accountID = accountID;
    }

    public GUID getPlayerGUID()
    {
        return playerGUID;
    }

    public void setPlayerGUID(GUID playerGUID)
    {
        this.playerGUID = playerGUID;
    }

    public int getNumber()
    {
        return number;
    }

    public void setNumber(int number)
    {
        this.number = number;
    }

    public Dictionary<GUID, GUID> getPlayerGUIDList()
    {
        return playerGUIDList;
    }

    /// <summary>
    /// Stores the caller's Dictionary instance itself, so later edits the caller makes to it show
    /// through getPlayerGUIDList.
    /// </summary>
    public void setPlayerGUIDList(Dictionary<GUID, GUID> playerGUIDList)
    {
        this.playerGUIDList = playerGUIDList;
    }

    public LotteryActionStatus getLotteryActionStatus()
    {
        return lotteryActionStatus;
    }

    public void setLotteryActionStatus(LotteryActionStatus lotteryActionStatus)
    {
        this.lotteryActionStatus = lotteryActionStatus;
    }

    public string getCreator()
    {
        return creator;
    }

    public void setCreator(string creator)
    {
        this.creator = creator;
    }

    public List<string> getItems()
    {
        return items;
    }

    /// <summary>
    /// Keeps the passed List reference rather than a copy, and accepts null.
    /// </summary>
    public void setItems(List<string> items)
    {
        this.items = items;
    }
}
