/// <summary>
/// ELF seat verify reply that adds nothing to SlotGameDoSeatVerifyResponse.
/// </summary>
public class SELFDoSeatVerifyResponse : SlotGameDoSeatVerifyResponse
{
}
