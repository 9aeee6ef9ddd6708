/// <summary>
/// Broadcast reply with an error code and a list of MarqueeTextContainer records; the list stays
/// null until setRecords is called.
/// </summary>
public class SQuanotraBroadCastHallRecord
{
    private int errorCode;

    private System.Collections.Generic.List<MarqueeTextContainer> records;

    public int getErrorCode()
    {
        return errorCode;
    }

    public void setErrorCode(int errorCode)
    {
        this.errorCode = errorCode;
    }

    public System.Collections.Generic.List<MarqueeTextContainer> getRecords()
    {
        return records;
    }

    public void setRecords(System.Collections.Generic.List<MarqueeTextContainer> records)
    {
        this.records = records;
    }
}
