/// <summary>
/// Deposit exchange bonus response: an error code, three long time values, three product slots
/// named top, middle and bottom, and a minimum VIP level. Each setter stores its value as given,
/// and each getter returns it unchanged.
/// </summary>
public class SDepositExchangeBonusResponse
{
    private int errorCode;
    private long beginTime;//活動起始時間  超過這個時間 這個奖励活动关闭
    private long effectTime;
    private long endTime;//活動結束時間  当现在时间大于这个结束时间 关闭活動
    /// <summary>
    /// The three product slots are independent references. Each stays null until set, and its
    /// getter returns the same object, not a copy.
    /// </summary>
    private SDepositExchangeProduct topProduct;	
    private SDepositExchangeProduct midProduct;	
    private SDepositExchangeProduct botProduct;
    //活動可以領取vip等級
    private int availableVIP;//存入活动可以使用的最小VIP级别，数值暂时定义为1，小于这个VIP级别的会员不会在会员端显示充值活动。
    public SDepositExchangeBonusResponse()
    {

    }
    /// <summary>
    /// errorCode is zero until setErrorCode is called.
    /// </summary>
    public int getErrorCode()
    {
        return errorCode;
    }

    public void setErrorCode(int errorCode)
    {
        this.errorCode = errorCode;
    }

    public long getBeginTime()
    {
        return beginTime;
    }
    public void setBeginTime(long beginTime)
    {
        this.beginTime = beginTime;
    }

    public long getEffectTime()
    {
        return effectTime;
    }

    public void setEffectTime(long effectTime)
    {
        this.effectTime = effectTime;
    }

    public long getEndTime()
    {
        return endTime;
    }
    public void setEndTime(long endTime)
    {
        this.endTime = endTime;
    }

    public SDepositExchangeProduct getTopProduct()
    {
        return topProduct;
    }

    public void setTopProduct(SDepositExchangeProduct topProduct)
    {
        this.topProduct = topProduct;
    }

    public SDepositExchangeProduct getMidProduct()
    {
        return midProduct;
    }

    public void setMidProduct(SDepositExchangeProduct midProduct)
    {
        this.midProduct = midProduct;
    }

    public SDepositExchangeProduct getBotProduct()
    {
        return botProduct;
    }

    public void setBotProduct(SDepositExchangeProduct botProduct)
    {
        this.botProduct = botProduct;
    }

    public int getAvailableVIP()
    {
        return availableVIP;
    }

    public void setAvailableVIP(int availableVIP)
    {
        this.availableVIP = availableVIP;
    }
}
