/// <summary>
/// Exposes an error code, a success bingo key and a fail bingo key, all through getters.
/// </summary>
public class SPACHISLOTBonusBingoKeyResponse
{
    private int errorCode;
    private string successBingoKey;
    private string failBingoKey;

    public int getErrorCode()
    {
        return errorCode;
    }

    public string getSuccessBingoKey()
    {
        return successBingoKey;
    }

    public string getFailBingoKey()
    {
        return failBingoKey;
    }
}
