/// <summary>
/// Holds a jackpot announcement together with the two event-type codes it can carry.
/// JackpotEventType only defines the constants 0 and 1. SJackpotNotify stores eventType as a plain
/// int, so the two are linked only by callers comparing against those constants. Every field is set
/// and read through a getter and setter pair that checks nothing.
/// </summary>
public class JackpotEventType
{
    public const int IN_GAME = 0;         //  在游戏中中的jackpot时间
    public const int NOT_IN_GAME = 1;     //  不再游戏中中的jackpot时间
}

/// <summary>
/// A new instance has eventType 0, which equals JackpotEventType.IN_GAME, so an unset notice reads
/// as in-game; its strings are null and its numbers 0.
/// </summary>
public class SJackpotNotify
{
    // 0表示游戏内，1表示游戏外
    private int eventType;
    // 事件时间
    private long eventTime;
    // 玩家名称
    private string playerName;
    // JACKPOT游戏名称
    private string gameName;
    // 钻石大厅、黄金大厅之类
    private string hallName;
    // 获得JACKPOT的剩余额度
    private string remainValue;
    // JACKPOT的名称
    private string bonusName;
    // 获得的金币数量
    private long coin;

    public SJackpotNotify()
    {
    }

    public int getEventType()
    {
        return eventType;
    }

    /// <summary>
    /// Accepts any int, so values other than the two constants are stored as given.
    /// </summary>
    public void setEventType(int eventType)
    {
        this.eventType = eventType;
    }

    public long getEventTime()
    {
        return eventTime;
    }

    public void setEventTime(long eventTime)
    {
        this.eventTime = eventTime;
    }

    public string getPlayerName()
    {
        return playerName;
    }

    public void setPlayerName(string playerName)
    {
        this.playerName = playerName;
    }

    public string getGameName()
    {
        return gameName;
    }

    public void setGameName(string gameName)
    {
        this.gameName = gameName;
    }

    public string getHallName()
    {
        return hallName;
    }

    public void setHallName(string hallName)
    {
        this.hallName = hallName;
    }

    public string getRemainValue()
    {
        return remainValue;
    }

    /// <summary>
    /// Kept as a string, unlike coin, which is a long, so no numeric parsing happens here.
    /// </summary>
    public void setRemainValue(string remainValue)
    {
        this.remainValue = remainValue;
    }

    public string getBonusName()
    {
        return bonusName;
    }

    public void setBonusName(string bonusName)
    {
        this.bonusName = bonusName;
    }

    public long getCoin()
    {
        return coin;
    }

    public void setCoin(long coin)
    {
        this.coin = coin;
    }
}
