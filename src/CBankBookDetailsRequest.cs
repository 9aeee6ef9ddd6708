/// <summary>
/// Time range for bank book details, held as startTime and endTime longs; nothing checks that start
/// precedes end.
/// </summary>
public class CBankBookDetailsRequest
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
