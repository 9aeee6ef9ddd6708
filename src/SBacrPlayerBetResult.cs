/// <summary>
/// Bet reply that exposes its public errorCode through the IResultMessageBase getter and setter.
/// </summary>
public class SBacrPlayerBetResult : IResultMessageBase
{
    public int errorCode;
    public void setErrorCode(int errorCode)
    {
        this.errorCode = errorCode;
    }
    public int getErrorCode()
    {
        return errorCode;
    }

}
