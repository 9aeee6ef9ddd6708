/// <summary>
/// Exposes a process stage count, the free spin score and a full score, all through getters only.
/// </summary>
public class SFARMFreeSpinResponse
{
    private int processStages;
    private long freeSpinScore;
    private long fullScore;

    public int getProcessStages()
    {
        return processStages;
    }

    public long getFreeSpinScore()
    {
        return freeSpinScore;
    }

    public long getFullScore()
    {
        return fullScore;
    }
}
