/// <summary>
/// A HUNTER SlotHistoryBase that adds no members of its own.
/// </summary>
public class HUNTERDayHistory : SlotHistoryBase
{
}
