/// <summary>
/// Daily totals exposed through ISlotHistory: getBounscount returns bigwin, getPayout returns
/// totalscore, and the other getters return the spin, bet and date fields.
/// </summary>
public class Slot3X3HalloweenTodayData : ISlotHistory
{
    public int totalspin;
    public long totalscore;
    public long totalbet;
    public int bigwin;
    public string todaydate;

    public Slot3X3HalloweenTodayData()
    {
    }

    public int getBounscount()
    {
        return bigwin;
    }

    public long getPayout()
    {
        return totalscore;
    }

    public int getSpin()
    {
        return totalspin;
    }

    public long getTotalbet()
    {
        return totalbet;
    }

    public string getDate()
    {
        return todaydate;
    }
}
