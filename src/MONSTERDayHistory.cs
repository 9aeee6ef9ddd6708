/// <summary>
/// Adds nothing to SlotHistoryBase; all its members come from that base.
/// </summary>
public class MONSTERDayHistory : SlotHistoryBase
{
}
