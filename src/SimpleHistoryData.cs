/// <summary>
/// Adds nothing to SlotHistoryBase and only gives that type another name.
/// </summary>
public class SimpleHistoryData : SlotHistoryBase
{
}
