/// <summary>
/// Elf option type; both constructors only call SlotOptionBase.
/// </summary>
public class ELFOption : SlotOptionBase
{
    public ELFOption()
    {
    }

    public ELFOption(AutoPlayData autoPlayData) : base(autoPlayData)
    {
    }
}
