/// <summary>
/// Adds nothing to SlotGameDoSeatVerifyResponse and only gives that type another name.
/// </summary>
public class SWUKONGDoSeatVerifyResponse : SlotGameDoSeatVerifyResponse
{
}
