/// <summary>
/// SlotOptionBase for FARM; both constructors only forward to the base, the second with
/// autoPlayData.
/// </summary>
public class FARMOption : SlotOptionBase
{
    public FARMOption()
    {
    }

    public FARMOption(AutoPlayData autoPlayData) : base(autoPlayData)
    {
    }
}
