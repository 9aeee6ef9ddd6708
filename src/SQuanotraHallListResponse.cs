using System.Collections.Generic;
/// <summary>
/// Reply holding the hall list, passed on to QuanotraHallUI as its options.
/// </summary>
public class SQuanotraHallListResponse
{
    private int errorCode;
    private List<QuanotraHallOption> hallOptions;

    public int getErrorCode()
    {
        return errorCode;
    }

    public void setErrorCode(int errorCode)
    {
        this.errorCode = errorCode;
    }

    public List<QuanotraHallOption> getHallOptions()
    {
        return hallOptions;
    }

    public void setHallOptions(List<QuanotraHallOption> hallOptions)
    {
        this.hallOptions = hallOptions;
    }
}
