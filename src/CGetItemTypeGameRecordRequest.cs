/// <summary>
/// Holds a long date and a gameType string, both set through setters, with no getters here.
/// </summary>
public class CGetItemTypeGameRecordRequest
{
    private long date;
    private string gameType;

    public void setDate(long date)
    {
        this.date = date;
    }

    public void setGameType(string gameType)
    {
        this.gameType = gameType;
    }
}
