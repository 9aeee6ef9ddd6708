/// <summary>
/// Fruit leave reply that adds nothing to SlotGameLeaveResponse.
/// </summary>
public class SFruitLeaveResponse : SlotGameLeaveResponse
{
}
