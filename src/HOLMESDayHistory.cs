/// <summary>
/// A HOLMES SlotHistoryBase that adds no members of its own.
/// </summary>
public class HOLMESDayHistory : SlotHistoryBase
{
}
