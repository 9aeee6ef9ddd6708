/// <summary>
/// A YZWZ-typed day history that adds no members to SlotHistoryBase.
/// </summary>
public class YZWZDayHistory : SlotHistoryBase
{
    public YZWZDayHistory()
    {
    }

}
