using System.Collections.Generic;

/// <summary>
/// Bonus round history: total counts in a nested table keyed by a long and then an int, plus a list
/// of the latest rounds.
/// </summary>
public class PACHISLOTRBHistory
{
    private Dictionary<long, Dictionary<int, int>> totalRounds;
    private List<PACHISLOTRBRound> latestRounds;

    /// <summary>
    /// The two bonus kind codes, 1 and 2.
    /// </summary>
    public const int TYPE_BIG_BONUS = 1;
    public const int TYPE_REGULAR_BONUS = 2;

    public Dictionary<long, Dictionary<int, int>> getTotalRounds()
    {
        return totalRounds;
    }

    public List<PACHISLOTRBRound> getLatestRounds()
    {
        return latestRounds;
    }
}
