/// <summary>
/// SlotOptionBase for the fruit game, with no members and only the implicit parameterless
/// constructor.
/// </summary>
public class FruitOption : SlotOptionBase
{
}
