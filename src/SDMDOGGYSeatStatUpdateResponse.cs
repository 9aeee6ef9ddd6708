/*
 * Seat status update for a named game: an error code, a game name and a list of seat info. GetList
 * returns that same list as a non-generic IList, and null until setData is called.
 */
using System;
using System.Collections.Generic;

public class SDMDOGGYSeatStatUpdateResponse : IErrorCode, IGetList
{

    private String gameName;
    private List<DOGGYSeatInfo> data;

    private int errorCode;

    public SDMDOGGYSeatStatUpdateResponse()
        : base()
    {
        
    }

    public List<DOGGYSeatInfo> getData()
    {
        return data;
    }

    public void setData(List<DOGGYSeatInfo> data)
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

    public String getGameName()
    {
        return gameName;
    }

    public void setGameName(String gameName)
    {
        this.gameName = gameName;
    }

    public System.Collections.IList GetList()
    {
        return this.data;
    }
}
