/// <summary>
/// Time range for transaction details, held as startTime and endTime longs; the accessors store
/// whatever they are given, with no ordering check.
/// </summary>
public class CCashGoldTransactionDetailsRequest
{
	private long startTime;
	private long endTime;

    public long getStartTime()
    {
        return startTime;
    }

    public void setStartTime(long startTime)
    {
        this.startTime = startTime;
    }

    public long getEndTime()
    {
        return endTime;
    }

    public void setEndTime(long endTime)
    {
        this.endTime = endTime;
    }
}
