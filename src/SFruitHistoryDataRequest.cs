/// <summary>
/// Fruit history request that adds nothing to SlotBasicGameMessageRequest.
/// </summary>
public class SFruitHistoryDataRequest : SlotBasicGameMessageRequest
{
}
