/// <summary>
/// Summary of one offline auto-spin run on a machine: the game type and machine, start and stop
/// times and money, spin count, bet per spin, bonus count and full flag, a stop reason code, the
/// best single spin and the total gain. Every field is private and can only be read through its
/// getter. Nothing in the class assigns any of them.
/// </summary>
public class OfflineSpinResultData
{
    private string gameType;
    private int machineID;
    private long startTime;
    private long stopTime;
    private int spinCount;
    private long singleBet;
    private bool isBonusFull;
    private int bonusCount;
    private int stopReason;
    private long startMoney;
    private long maxSingleSpinScore;
    private long gain;
    private long stopMoney;

    public string getGameType()
    {
        return gameType;
    }

    public int getMachineID()
    {
        return machineID;
    }

    public long getStartTime()
    {
        return startTime;
    }

    public long getStopTime()
    {
        return stopTime;
    }

    public int getSpinCount()
    {
        return spinCount;
    }

    public long getSingleBet()
    {
        return singleBet;
    }

    public bool getIsBonusFull()
    {
        return isBonusFull;
    }

    public int getBonusCount()
    {
        return bonusCount;
    }

    /// <summary>
    /// A raw integer code; this class gives it no meaning.
    /// </summary>
    public int getStopReason()
    {
        return stopReason;
    }

    public long getStartMoney()
    {
        return startMoney;
    }

    public long getMaxSingleSpinScore()
    {
        return maxSingleSpinScore;
    }

    public long getGain()
    {
        return gain;
    }

    public long getStopMoney()
    {
        return stopMoney;
    }
}
