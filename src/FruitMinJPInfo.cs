/// <summary>
/// Holds a jackpot amount as the string jpmoney.
/// </summary>
public class FruitMinJPInfo
{
    public string jpmoney;
}
