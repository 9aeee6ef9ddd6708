/// <summary>
/// An option type that adds nothing to SlotOptionBase.
/// </summary>
public class XMASOption : SlotOptionBase
{
}
