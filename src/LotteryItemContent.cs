/*
 * Describes one player's lottery entry or win as a serializable bean: account and player ids,
 * winner name, period, ticket number, count card, card status, identity type, user type, win
 * amount and award id. Here the account and player ids are strings, whereas LotteryBasicMessage
 * uses the GUID type for them. Every field sits behind an unchecked get/set pair.
 */
using System;

/**
 * 玩家購買的item資訊
 */
[Serializable]
public class LotteryItemContent
{
    private string accountID;
    private string playerGUID;
    private string name;//中獎人姓名
    private long period; //期數
    private string lotterNumber;  //當前獎號
    private int card; //當前次數卡
    private int lotteryPlayerStatus;//取得次數卡狀態
    /// <summary>
    /// Held as a byte, and setPlayerIdentityType accepts any byte value, not only the three codes
    /// listed beside the field.
    /// </summary>
    private byte playerIdentityType;//玩家主客端類型(0、主端玩家, 1、客端玩家, 2、代理商主端)
    /// <summary>
    /// setUserType accepts any int, not only the two codes listed beside the field.
    /// </summary>
    private int userType;//中獎人類型(1、大眾玩家, 2、VIP)
    private long money; //中獎金額
    /// <summary>
    /// Held as an int, while LotteryLuckyBoxContent holds awardId as a long, so copying a value
    /// from that class needs an explicit narrowing cast.
    /// </summary>
    private int awardId; //中獎人是那個獎項id
    public LotteryItemContent()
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

    public long getPeriod()
    {
        return period;
    }

    public void setPeriod(long period)
    {
        this.period = period;
    }

    public string getLotterNumber()
    {
        return lotterNumber;
    }

    public void setLotterNumber(string lotterNumber)
    {
        this.lotterNumber = lotterNumber;
    }

    public int getCard()
    {
        return card;
    }

    public void setCard(int card)
    {
        this.card = card;
    }

    public int getLotteryPlayerStatus()
    {
        return lotteryPlayerStatus;
    }

    public void setLotteryPlayerStatus(int lotteryPlayerStatus)
    {
        this.lotteryPlayerStatus = lotteryPlayerStatus;
    }

    public byte getPlayerIdentityType()
    {
        return playerIdentityType;
    }

    public void setPlayerIdentityType(byte playerIdentityType)
    {
        this.playerIdentityType = playerIdentityType;
    }

    public int getUserType()
    {
        return userType;
    }

    public void setUserType(int userType)
    {
        this.userType = userType;
    }

    public string getName()
    {
        return name;
    }

    public void setName(string name)
    {
        this.name = name;
    }

    public long getMoney()
    {
        return money;
    }

    public void setMoney(long money)
    {
        this.money = money;
    }

    public int getAwardId()
    {
        return awardId;
    }

    public void setAwardId(int awardId)
    {
        this.awardId = awardId;
    }
}
