/// <summary>
/// One draw entry: a player's nickname and a money amount.
/// </summary>
public class OfficialDrawData
{
    public string nickname;
    public long money;
}
