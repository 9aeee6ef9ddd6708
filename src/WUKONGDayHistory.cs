/// <summary>
/// Adds no members, so it holds exactly what SlotHistoryBase holds, under its own type.
/// </summary>
public class WUKONGDayHistory : SlotHistoryBase
{
}
