/// <summary>
/// Adds nothing to SlotGameLeaveRequest; all it holds comes from that base class.
/// </summary>
public class CFruitLeaveRequest : SlotGameLeaveRequest
{
}
