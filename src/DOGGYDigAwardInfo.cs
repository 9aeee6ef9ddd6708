/// <summary>
/// One dig award entry: award type, multiple, money added and money afterward.
/// </summary>
public class DOGGYDigAwardInfo
{
    public int awardType;
    public int multiple;
    public int addMoney;
    public int afterMoney;
}
