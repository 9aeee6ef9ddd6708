public class FARMOption : SlotOptionBase
{
    public FARMOption(AutoPlayData autoPlayData) : base(autoPlayData)
    {
    }
}
