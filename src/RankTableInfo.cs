/// <summary>
/// A ranking in the list: its id, display name and whether to show the activity icon.
/// </summary>
public class RankTableInfo
{
    private string rankId;
    private string rankName;
    private bool showActivityIcon;

    public string getRankId()
    {
        return rankId;
    }

    public string getRankName()
    {
        return rankName;
    }

    public bool isShowActivityIcon()
    {
        return showActivityIcon;
    }
}
