/// <summary>
/// Empty subclass of SlotHistoryBase; SSlot3X3HalloweenHistoryRecordResponse casts its history to a
/// list of this type.
/// </summary>
public class HalloweenDayHistory : SlotHistoryBase
{
	public HalloweenDayHistory()
	{
	}
}
