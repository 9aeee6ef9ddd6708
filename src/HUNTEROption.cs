/// <summary>
/// A HUNTER SlotOptionBase that adds no members of its own.
/// </summary>
public class HUNTEROption : SlotOptionBase
{
}
