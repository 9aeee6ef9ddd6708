/// <summary>
/// An empty HOLMES bingo jackpot type with no fields or members.
/// </summary>
public class HOLMESBingoJackPot
{
}
