using System.Collections.Generic;

/// <summary>
/// Ranking reply: an error code, the requested table and the list of tables, read through getters.
/// </summary>
public class RankingResponse
{
    private int errorCode;
    private RankTableData rankTableData;
    private List<RankTableInfo> rankTableInfos;

    public int getErrorCode()
    {
        return errorCode;
    }

    public RankTableData getRankTableData()
    {
        return rankTableData;
    }

    public List<RankTableInfo> getRankTableInfos()
    {
        return rankTableInfos;
    }
}
