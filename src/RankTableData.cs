using System.Collections.Generic;

/// <summary>
/// One ranking table: id, activity name, start and end times, description image name, field names,
/// cell data and the best entry. All fields are private and read only through getters.
/// </summary>
public class RankTableData
{
    private string rankId;
    private string activityName;
    private long startTime;
    private long endTime;
    private string rankDescPhotoName;
    private List<string> tableFieldName;
    /// <summary>
    /// An outer list of inner string lists. Nothing here ties their lengths to tableFieldName.
    /// </summary>
    private List<List<string>> rankData;
    private RankBestData bestData;

    public string getRankId()
    {
        return rankId;
    }

    public string getActivityName()
    {
        return activityName;
    }

    public long getStartTime()
    {
        return startTime;
    }

    public long getEndTime()
    {
        return endTime;
    }

    public string getRankDescPhotoName()
    {
        return rankDescPhotoName;
    }

    public List<string> getTableFieldName()
    {
        return tableFieldName;
    }

    public List<List<string>> getRankData()
    {
        return rankData;
    }

    public RankBestData getBestData()
    {
        return bestData;
    }
}
