/// <summary>
/// Adds nothing to SlotOptionBase; all its members come from that base.
/// </summary>
public class MONSTEROption : SlotOptionBase
{
}
