/// <summary>
/// Option type whose two constructors pass straight to SlotOptionBase.
/// </summary>
public class MINEROption : SlotOptionBase
{
    public MINEROption()
    {
    }

    public MINEROption(AutoPlayData autoplayData) : base(autoplayData)
    {
    }
}
