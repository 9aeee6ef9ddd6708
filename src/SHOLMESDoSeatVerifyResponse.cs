/// <summary>
/// HOLMES seat verify reply that adds nothing to SlotGameDoSeatVerifyResponse.
/// </summary>
public class SHOLMESDoSeatVerifyResponse : SlotGameDoSeatVerifyResponse
{
}
