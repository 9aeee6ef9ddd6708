/*
 * Seat verification reply holding a rollback flag, jackpot strings, light states, wheel values, a
 * saved auto option, an item ID, a per-bet amount, an error code, an unfinished count and gain
 * rate data. Every accessor stores or returns its field without copying or checking, so lists
 * passed in are shared with the caller and unset lists read as null.
 */
using System.Collections.Generic;

public class SSlot3X3HalloweenSeatVerifyResponse : IGainRateDatas, IGainRateID
{
    private bool hasrollback;//有沒有回合沒完成遊戲

    private List<string> jackpots;

    /// <summary>
    /// Holds one inner list of light states per entry; the outer and inner lists can each be null
    /// or empty, because nothing in this class fills them.
    /// </summary>
    private List<List<Slot3X3HalloweenLightStat>> lightstats;

    private List<int> wheels;

    private Slot3X3HalloweenMachineOption option;//auto前端存檔存的AUTO記錄

    private string useItemId;

    /// <summary>
    /// An int, so amounts above int.MaxValue cannot be carried.
    /// </summary>
    private int eachbetmoney;

    private int errorCode;

    private int unOverAllCount;

    /// <summary>
    /// gainRateID and gainRateDatas back IGainRateID and IGainRateDatas; the ID reads 0 and the
    /// list reads null until set.
    /// </summary>
    private int gainRateID;
    private List<SGainRateData> gainRateDatas;

    public SSlot3X3HalloweenSeatVerifyResponse()
    {
    }

    public int getUnOverAllCount()
    {
        return unOverAllCount;
    }

    public void setUnOverAllCount(int unOverAllCount)
    {
        this.unOverAllCount = unOverAllCount;
    }

    public List<int> getWheels()
    {
        return wheels;
    }

    public void setWheels(List<int> wheels)
    {
        this.wheels = wheels;
    }

    public int getEachbetmoney()
    {
        return eachbetmoney;
    }

    public void setEachbetmoney(int eachbetmoney)
    {
        this.eachbetmoney = eachbetmoney;
    }

    public Slot3X3HalloweenMachineOption getOption()
    {
        return option;
    }

    public void setOption(Slot3X3HalloweenMachineOption option)
    {
        this.option = option;
    }

    public int getErrorCode()
    {
        return errorCode;
    }

    public void setErrorCode(int errorCode)
    {
        this.errorCode = errorCode;
    }

    public List<List<Slot3X3HalloweenLightStat>> getLightstats()
    {
        return lightstats;
    }

    public void setLightstats(List<List<Slot3X3HalloweenLightStat>> lightstats)
    {
        this.lightstats = lightstats;
    }

    public List<string> getJackpots()
    {
        return jackpots;
    }

    public void setJackpots(List<string> jackpots)
    {
        this.jackpots = jackpots;
    }

    public bool isHasrollback()
    {
        return hasrollback;
    }

    public void setHasrollback(bool hasrollback)
    {
        this.hasrollback = hasrollback;
    }

    public string getUseItemId()
    {
        return useItemId;
    }

    public void setUseItemId(string useItemId)
    {
        this.useItemId = useItemId;
    }

    public int getGainRateID()
    {
        return gainRateID;
    }

    public void setGainRateID(int gainRateID)
    {
        this.gainRateID = gainRateID;
    }

    public List<SGainRateData> getGainRateDatas()
    {
        return gainRateDatas;
    }

    public void setGainRateDatas(List<SGainRateData> gainRateDatas)
    {
        this.gainRateDatas = gainRateDatas;
    }
}
