/*
 * Carries a player's identity and status for lottery requests: account, player and session GUIDs,
 * level and VIP level, an SMS-verified flag, a zone code, an exchange code, a count card and a
 * LotteryActionStatus. Every field is private and reached only through a get/set pair that does no
 * validation, so any range rule for levels or the card count has to be enforced by the caller.
 */
using System;

/**
 * 玩家資訊
 */
[Serializable]
public class LotteryBasicMessage
{
    private GUID accountID;
    private GUID playerGUID;
    private GUID sessionID;//玩家的的連線session ID
    private int level;//玩家等級
    private int vipLevel;//玩家VIP等級
    private bool isVerify;//玩家是否驗證過簡訊
    private string zoneID;//玩家兌換所在區域碼
    private string orderID;//兌換碼
    /// <summary>
    /// Plain int with no lower bound here; a negative card count is stored as given.
    /// </summary>
    private int card;//次數卡
    private LotteryActionStatus lotteryActionStatus;
    public LotteryBasicMessage()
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

    public GUID getSessionID()
    {
        return sessionID;
    }

    public void setSessionID(GUID sessionID)
    {
        this.sessionID = sessionID;
    }

    public int getLevel()
    {
        return level;
    }

    public void setLevel(int level)
    {
        this.level = level;
    }

    public int getVipLevel()
    {
        return vipLevel;
    }

    public void setVipLevel(int vipLevel)
    {
        this.vipLevel = vipLevel;
    }

    /// <summary>
    /// The verified flag is read by getisVerify and written by setVerify; the names do not pair up,
    /// so look for both when tracing it.
    /// </summary>
    public bool getisVerify()
    {
        return isVerify;
    }

    public void setVerify(bool isVerify)
    {
        this.isVerify = isVerify;
    }

    public string getZoneID()
    {
        return zoneID;
    }

    public void setZoneID(string zoneID)
    {
        this.zoneID = zoneID;
    }

    public string getOrderID()
    {
        return orderID;
    }

    public void setOrderID(string orderID)
    {
        this.orderID = orderID;
    }

    public int getCard()
    {
        return card;
    }

    public void setCard(int card)
    {
        this.card = card;
    }

    public LotteryActionStatus getLotteryActionStatus()
    {
        return lotteryActionStatus;
    }

    public void setLotteryActionStatus(LotteryActionStatus lotteryActionStatus)
    {
        this.lotteryActionStatus = lotteryActionStatus;
    }
}
