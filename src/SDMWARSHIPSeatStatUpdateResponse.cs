/*
 * Carries a seat status update: a game name, an error code and a list of WARSHIPSeatInfo entries.
 * GetList returns the very list object that getData returns, only untyped, so a change made
 * through either reference is seen through both.
 */
using System.Collections.Generic;

public class SDMWARSHIPSeatStatUpdateResponse : IErrorCode, IGetList
{
    private string gameName;
    private List<WARSHIPSeatInfo> data;
    private int errorCode;

    public SDMWARSHIPSeatStatUpdateResponse() { }

    public List<WARSHIPSeatInfo> getData()
    {
        return data;
    }

    public void setData(List<WARSHIPSeatInfo> data)
    {
        this.data = data;
    }

    public int getErrorCode()
    {
        return errorCode;
    }

    public void setErrorCode(int errorCode)
    {
        this.errorCode = errorCode;
    }

    public string getGameName()
    {
        return gameName;
    }

    public void setGameName(string gameName)
    {
        this.gameName = gameName;
    }

    public System.Collections.IList GetList()
    {
        return data;
    }
}
