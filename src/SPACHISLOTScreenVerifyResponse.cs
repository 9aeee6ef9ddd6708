/// <summary>
/// Holds one integer error code and exposes it read-only through getErrorCode.
/// </summary>
public class SPACHISLOTScreenVerifyResponse
{
    private int errorCode;

    public int getErrorCode()
    {
        return errorCode;
    }
}
