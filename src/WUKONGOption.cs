/// <summary>
/// Adds no members, so it holds exactly what SlotOptionBase holds, under its own type.
/// </summary>
public class WUKONGOption : SlotOptionBase
{
}
