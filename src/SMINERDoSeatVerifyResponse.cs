/// <summary>
/// Slot seat verify response used as is, with no added members.
/// </summary>
public class SMINERDoSeatVerifyResponse : SlotGameDoSeatVerifyResponse
{

}
