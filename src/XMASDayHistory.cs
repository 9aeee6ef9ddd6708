/// <summary>
/// A history type that adds nothing to SlotHistoryBase.
/// </summary>
public class XMASDayHistory : SlotHistoryBase
{
}
