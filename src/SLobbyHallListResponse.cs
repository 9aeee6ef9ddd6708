/*
 * Carries the lobby hall list and per-game activity settings, plus an error code. Hall entries can
 * be replaced all at once with setDataList or appended one at a time with addData, which creates
 * the list on first use.
 */
using System.Collections.Generic;

public class SLobbyHallListResponse
{
    private List<SHallTypeData> dataList;

    private int errorCode;
    /// <summary>
    /// Starts as an empty outer dictionary, so the getter returns non-null unless
    /// setGameActivitySettings is given null.
    /// </summary>
    private Dictionary<string, Dictionary<string, GameActivitySettings>> gameActivitySettings = new Dictionary<string, Dictionary<string, GameActivitySettings>>();

    public SLobbyHallListResponse()
    { 
    }

    public int getErrorCode() 
    {
        return this.errorCode;
    }

    public void setErrorCode(int errorCode) 
    {
        this.errorCode = errorCode;
    }

    /// <summary>
    /// Returns null until setDataList or addData has run.
    /// </summary>
    public List<SHallTypeData> getDataList() 
    {
        return this.dataList;
    }

    public void setDataList(List<SHallTypeData> dataList) 
    {
        this.dataList = dataList;
    }

    public void addData(SHallTypeData data)
    {
        if (this.dataList == null)
        {
            this.dataList = new List<SHallTypeData>();
        }
        this.dataList.Add(data);
    }

    public Dictionary<string, Dictionary<string, GameActivitySettings>> getGameActivitySettings() 
    {
        return this.gameActivitySettings;
    }

    public void setGameActivitySettings(Dictionary<string, Dictionary<string, GameActivitySettings>> gameActivitySettings) 
    {
        this.gameActivitySettings = gameActivitySettings;
    }
}
