/// <summary>
/// History record type for this game, adding nothing to the slot history base.
/// </summary>
public class DOGGYDayHistory : SlotHistoryBase
{
    public DOGGYDayHistory()
        : base()
    {
    }
}
