/*
 * Reports seat state changes for a named game as a list of seat data plus an error code. getData
 * and GetList return the same list instance, the latter typed as IList for generic consumers.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Collections;
public class SMGDHDoorManSeatStatChangeResponse:IErrorCode, IGetList
{
    private string gameName;
    private List<MGDHSeatData> data;
    private int errorCode;

    public SMGDHDoorManSeatStatChangeResponse()
    {
    }

    public List<MGDHSeatData> getData()
    {
        return data;
    }

    public void setData(List<MGDHSeatData> data)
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
    /// <summary>
    /// Returns null if setData was never called.
    /// </summary>
    public IList GetList()
    {
        return this.data;
    }
}
