/// <summary>
/// A draw reply holding an error code and a money amount as a long, each exposed only through a
/// getter.
/// </summary>
public class HonboOfficialDrawResponse
{
    private int errorCode;
    private long money;

    public int getErrorCode()
    {
        return errorCode;
    }

    public long getMoney()
    {
        return money;
    }
}
