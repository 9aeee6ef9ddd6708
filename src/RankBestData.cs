using System.Collections.Generic;

/// <summary>
/// A best ranking entry: a player name, plus two string lists of columns and data values.
/// </summary>
public class RankBestData
{
    private string playerName;
    private List<string> bestRankDataColumns;
    private List<string> bestRankData;

    public string getPlayerName()
    {
        return playerName;
    }

    public List<string> getBestRankDataColumns()
    {
        return bestRankDataColumns;
    }

    public List<string> getBestRankData()
    {
        return bestRankData;
    }
}
