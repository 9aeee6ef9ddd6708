/// <summary>
/// One round's outcome: a Winner code that GetWinner maps to a score type, plus two pair flags.
/// </summary>
public class BacrGameResult
{
    public byte Winner;
    public bool BankerPair;
    public bool PlayerPair;
}
