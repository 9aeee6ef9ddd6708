/// <summary>
/// Empty subclass of SlotBasicGameMessageRequest with only a parameterless constructor.
/// </summary>
public class CSlot3X3HalloweenHistoryRecrodRequest : SlotBasicGameMessageRequest
{
    public CSlot3X3HalloweenHistoryRecrodRequest()
    {
    }
}
