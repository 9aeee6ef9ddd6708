/// <summary>
/// Adds nothing to SlotHistoryBase; the constructor body is empty.
/// </summary>
public class ZCJBDayHistory : SlotHistoryBase {
	public ZCJBDayHistory() {
	}
}
