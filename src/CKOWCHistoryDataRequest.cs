/// <summary>
/// Adds nothing to its base request; only its type tells it apart.
/// </summary>
public class CKOWCHistoryDataRequest : SlotBasicGameMessageRequest
{
}
