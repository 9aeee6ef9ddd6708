/// <summary>
/// Empty subclass of SlotBasicGameMessageRequest that declares no fields beyond the base.
/// </summary>
public class CSlot3X3HalloweenSeatVerifyRequest : SlotBasicGameMessageRequest
{

	public CSlot3X3HalloweenSeatVerifyRequest()
	{
	}
}
