/// <summary>
/// Adds nothing to the base daily history.
/// </summary>
public class LNSNDayHistory : SlotHistoryBase
{
}
