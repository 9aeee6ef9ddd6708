/// <summary>
/// Adds no members to SlotOptionBase; the constructor does nothing.
/// </summary>
public class ZCJBOption : SlotOptionBase {
	public ZCJBOption() {
	
	}
}
