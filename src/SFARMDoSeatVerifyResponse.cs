/// <summary>
/// FARM's seat verify reply: the base reply's screen, unfull count and item.
/// </summary>
public class SFARMDoSeatVerifyResponse : SlotGameDoSeatVerifyResponse
{
}
