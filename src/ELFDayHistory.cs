/// <summary>
/// Day history type adding nothing to SlotHistoryBase.
/// </summary>
public class ELFDayHistory : SlotHistoryBase
{
}
