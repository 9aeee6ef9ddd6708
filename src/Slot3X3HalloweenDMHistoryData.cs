/*
 * History entry for one seat that keeps light states and a Slot3X3HalloweenSimpleHistoryData.
 * getUnopenlist and GetHistorysCount both return data.history_all itself, not a copy, and Copy
 * overwrites data's count and list from another ISeatInfoHistory. Every method that uses data
 * throws NullReferenceException while data is null.
 */
using System.Collections.Generic;

public class Slot3X3HalloweenDMHistoryData : ISeatInfoHistory, IHalloweenLight
{
    private string halltype;
    private string seatid;
    private int machineid;
    private List<Slot3X3HalloweenLightStat> light;
    private Slot3X3HalloweenSimpleHistoryData data;

    public Slot3X3HalloweenDMHistoryData()
    {
    }

    public string getSeatid()
    {
        return seatid;
    }

    public int getMachineid()
    {
        return machineid;
    }

    public Slot3X3HalloweenSimpleHistoryData getData()
    {
        return data;
    }

    public List<Slot3X3HalloweenLightStat> getLight()
    {
        return light;
    }

    public void setLight(List<Slot3X3HalloweenLightStat> light)
    {
        this.light = light;
    }

    public List<int> getUnopenlist()
    {
        return data.history_all;
    }

    public int GetUnbonusCount()
    {
        return data.unopen_all;
    }

    public List<int> GetHistorysCount()
    {
        return data.history_all;
    }

    public void Copy(ISeatInfoHistory history)
    {
        data.unopen_all = history.GetUnbonusCount();
        // When the source is a Slot3X3HalloweenSeatData, this list is a fresh copy.
        data.history_all = history.GetHistorysCount();
    }
}
