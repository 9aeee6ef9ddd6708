/// <summary>
/// Adds nothing to SlotHistoryBase; it only gives FARM its own type.
/// </summary>
public class FARMDayHistory : SlotHistoryBase
{
}
