/*
 * Holds one award number a player owns for a given period. It extends SRebateData with string
 * account and player ids, an award id, an award name, a cash value, a period and the number
 * string. Fields are private and written through setters that do no checking, so nulls and zeros
 * pass through.
 */
using System;

/**
 * 玩家每個期數的獎號
 */
[Serializable]
public class LotteryLuckyBoxContent : SRebateData
{
    private string accountID;
    private string playerGUID;
    /// <summary>
    /// Held as a long, wider than the int awardId in LotteryAwardContent and LotteryItemContent;
    /// assigning this value into either of them needs an explicit cast.
    /// </summary>
    private long awardId;           //獎項id
    private string awardName;       //被項名稱
    private long money;             //線下現金獎品價值
    private long period;            //期數匯率
    private string lotteryNumber;   //獎號

    public LotteryLuckyBoxContent()
    {

    }

    public string getAccountID()
    {
        return accountID;
    }

    public void setAccountID(string accountID)
    {
        this.accountID = accountID;
    }

    public string getPlayerGUID()
    {
        return playerGUID;
    }

    public void setPlayerGUID(string playerGUID)
    {
        this.playerGUID = playerGUID;
    }

    public long getAwardId()
    {
        return awardId;
    }

    public void setAwardId(long awardId)
    {
        this.awardId = awardId;
    }

    public string getAwardName()
    {
        return awardName;
    }

    public void setAwardName(string awardName)
    {
        this.awardName = awardName;
    }

    public long getMoney()
    {
        return money;
    }

    public void setMoney(long money)
    {
        this.money = money;
    }

    public long getPeriod()
    {
        return period;
    }

    public void setPeriod(long period)
    {
        this.period = period;
    }

    public string getLotteryNumber()
    {
        return lotteryNumber;
    }

    public void setLotteryNumber(string lotteryNumber)
    {
        this.lotteryNumber = lotteryNumber;
    }
}
