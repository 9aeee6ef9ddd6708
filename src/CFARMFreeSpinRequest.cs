/// <summary>
/// Adds two public fields, stages and orderID, set directly without setters.
/// </summary>
public class CFARMFreeSpinRequest : SlotBasicGameMessageRequest
{
    public int stages;
    public string orderID;
}
