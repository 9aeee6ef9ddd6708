/// <summary>
/// An empty jackpot type with no members.
/// </summary>
public class XMASBingoJackPot
{
}
