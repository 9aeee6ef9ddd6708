/*
 * Reply holding an error code and a list of item-type game log entries.
 */
using System.Collections.Generic;
public class SGetItemTypeGameRecordResponse
{
    private int errorCode;

    /// <summary>
    /// Starts empty, so the getter returns an empty list rather than null until the setter replaces
    /// it.
    /// </summary>
    private List<ItemTypeGameLogInfo> gameInfoLog = new List<ItemTypeGameLogInfo>();

    public int getErrorCode()
    {
        return errorCode;
    }

    public void setErrorCode(int errorCode)
    {
        this.errorCode = errorCode;
    }

    public List<ItemTypeGameLogInfo> getGameInfoLog()
    {
        return gameInfoLog;
    }

    public void setGameInfoLog(List<ItemTypeGameLogInfo> gameInfoLog)
    {
        this.gameInfoLog = gameInfoLog;
    }
}
