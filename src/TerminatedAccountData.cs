/// <summary>
/// Exposes a player name, a reason and start and end times through getters only; the class itself
/// never assigns its private fields.
/// </summary>
public class TerminatedAccountData
{
    private string playerName;
    private string reason;
    private long startTime;
    private long endTime;

    public string getPlayerName()
    {
        return playerName;
    }

    public string getReason()
    {
        return reason;
    }

    public long getStartTime()
    {
        return startTime;
    }

    public long getEndTime()
    {
        return endTime;
    }
}
