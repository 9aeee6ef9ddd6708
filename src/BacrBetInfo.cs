/// <summary>
/// One bet, an area code and its amount; TableDataConvert casts the code to a table area.
/// </summary>
public class BacrBetInfo
{
    public byte betType;
    public int betValue;
}
