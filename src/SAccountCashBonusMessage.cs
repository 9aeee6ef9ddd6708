/// <summary>
/// Carries a single cash bonus amount as a public 64-bit field.
/// </summary>
public class SAccountCashBonusMessage
{
    public long cashValue;
}
