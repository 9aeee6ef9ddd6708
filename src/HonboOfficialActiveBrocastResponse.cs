/// <summary>
/// Holds a read-only reply about an official honbo: an error code, a type, a start time as a long,
/// the honbo type and id, its seconds and count. Each value is private, never assigned in this
/// class, and exposed only through a getter.
/// </summary>
public class HonboOfficialActiveBrocastResponse
{
    private int errorCode;
    private int type;
    private long starttime;
    private string honboType;
    private string honboid;
    private int honbosec;
    private int honbocount;

    public int getErrorCode()
    {
        return errorCode;
    }

    public int getType()
    {
        return type;
    }

    public long getStarttime()
    {
        return starttime;
    }

    public string getHonboType()
    {
        return honboType;
    }

    public string getHonboid()
    {
        return honboid;
    }

    public int getHonbosec()
    {
        return honbosec;
    }

    public int getHonbocount()
    {
        return honbocount;
    }
}
