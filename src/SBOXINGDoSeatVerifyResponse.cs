/// <summary>
/// Seat verify response that adds no members to SlotGameDoSeatVerifyResponse.
/// </summary>
public class SBOXINGDoSeatVerifyResponse : SlotGameDoSeatVerifyResponse
{
	
}
