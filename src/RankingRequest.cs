/// <summary>
/// Ranking query with a rank id and a status code, set only through setters.
/// </summary>
public class RankingRequest
{
    private string rankId;
    private int rankStatus;

    public void setRankId(string rankId)
    {
        this.rankId = rankId;
    }

    public void setRankStatus(int rankStatus)
    {
        this.rankStatus = rankStatus;
    }
}
