/// <summary>
/// Adds nothing to SlotBasicGameMessageRequest; all it holds comes from that base.
/// </summary>
public class CFruitSeatVerifyRequest : SlotBasicGameMessageRequest
{
}
