/// <summary>
/// A SlotOptionBase for HOLMES whose constructors only defer to the base, one of them passing
/// AutoPlayData on.
/// </summary>
public class HOLMESOption : SlotOptionBase
{
    public HOLMESOption()
    {
    }

    public HOLMESOption(AutoPlayData autoPlayData) : base(autoPlayData)
    {
    }
}
