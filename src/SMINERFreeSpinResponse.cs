/// <summary>
/// Reply to a free spin, holding an error code, the processStages value, the free spin score and
/// the full score as long values, and a day history. history is a public field, while the other
/// values go through get and set pairs with no checks.
/// </summary>
public class SMINERFreeSpinResponse
{

	private int errorCode;

    /// <summary>
    /// 本次执行2，还要执行2次为8
    /// </summary>
    private int processStages;

    private long freeSpinScore;

    private long fullScore;

    public MINERDayHistory history;

    /**
	 * @return the errorCode
	 */
    public int getErrorCode()
	{
		return errorCode;
	}

	/**
	 * @param errorCode
	 *            the errorCode to set
	 */
	public void setErrorCode(int errorCode)
	{
		this.errorCode = errorCode;
	}

    public int getProcessStages()
    {
        return processStages;
    }

    public void setProcessStages(int processStages)
    {
        this.processStages = processStages;
    }

    public long getFullScore()
    {
        return fullScore;
    }

    public void setFullScore(long fullScore)
    {
        this.fullScore = fullScore;
    }

    public long getFreeSpinScore()
    {
        return freeSpinScore;
    }

    public void setFreeSpinScore(long freeSpinScore)
    {
        this.freeSpinScore = freeSpinScore;
    }
}
