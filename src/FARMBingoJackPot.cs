/// <summary>
/// Empty class, declaring no fields or methods for callers to use.
/// </summary>
public class FARMBingoJackPot
{
}
