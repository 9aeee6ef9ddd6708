/*
 * Carries a seat status update for one named game: an error code, the game name and the list of
 * updated seats, each kept in a field with a get/set pair.
 */
using System;
using System.Collections.Generic;

public class SDMYZWZSeatStatUpdateResponse : IErrorCode, IGetList
{
    private string gameName;
    private List<YZWZSeatInfo> data;
    private int errorCode;

    public SDMYZWZSeatStatUpdateResponse()
    {
    }

    public System.Collections.Generic.List<YZWZSeatInfo> getData()
    {
        return data;
    }

    public void setData(List<YZWZSeatInfo> data)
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

    public void setGameName(String gameName)
    {
        this.gameName = gameName;
    }

    /// <summary>
    /// GetSeats and GetList both return the data field itself as an IList, so each shows the same
    /// list as getData.
    /// </summary>
    public System.Collections.IList GetSeats()
    {
        return data;
    }

    public System.Collections.IList GetList()
    {
        return data;
    }
}
