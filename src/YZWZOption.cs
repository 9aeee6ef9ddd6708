/// <summary>
/// Adds no members to SlotOptionBase; the second constructor passes AutoPlayData to the base.
/// </summary>
public class YZWZOption : SlotOptionBase
{
    public YZWZOption()
    {
    }

    public YZWZOption(AutoPlayData autoPlayData) : base(autoPlayData)
    {
    }
}
