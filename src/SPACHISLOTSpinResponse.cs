/// <summary>
/// Carries a spin's result on top of SlotGameSpinResponse as private fields, each returned
/// unchanged by a matching getter.
/// </summary>
public class SPACHISLOTSpinResponse : SlotGameSpinResponse
{
    private int errorCode;
    private string orderID;
    private string bingoKey;
    private int currentShow;
    private int currentScene;
    private int nextScene;
    /// <summary>
    /// Kept as a string rather than a number, so callers read the score as text and parse it if
    /// they need arithmetic.
    /// </summary>
    private string score;
    private int nextSpinBetCount;
    private int unfullCount;
    /// <summary>
    /// getBonus and getRbHistory hand out these references directly, so a caller that changes the
    /// returned object changes the one held here.
    /// </summary>
    private PACHISLOTBonusData bonus;
    private PACHISLOTRBHistory rbHistory;

    public int getErrorCode()
    {
        return errorCode;
    }

    public string getOrderID()
    {
        return orderID;
    }

    public string getBingoKey()
    {
        return bingoKey;
    }

    public int getCurrentShow()
    {
        return currentShow;
    }

    public int getCurrentScene()
    {
        return currentScene;
    }

    public int getNextScene()
    {
        return nextScene;
    }

    public string getScore()
    {
        return score;
    }

    public int getNextSpinBetCount()
    {
        return nextSpinBetCount;
    }

    public int getUnfullCount()
    {
        return unfullCount;
    }

    public PACHISLOTBonusData getBonus()
    {
        return bonus;
    }

    public PACHISLOTRBHistory getRbHistory()
    {
        return rbHistory;
    }
}
