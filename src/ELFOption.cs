public class ELFOption : SlotOptionBase
{
    public ELFOption(AutoPlayData autoPlayData) : base(autoPlayData)
    {
    }
}
