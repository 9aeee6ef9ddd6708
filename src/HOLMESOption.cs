public class HOLMESOption : SlotOptionBase
{
    public HOLMESOption(AutoPlayData autoPlayData) : base(autoPlayData)
    {
    }
}
