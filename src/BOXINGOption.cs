/// <summary>
/// Option type that either forwards AutoPlayData to SlotOptionBase or uses defaults.
/// </summary>
public class BOXINGOption : SlotOptionBase
{
	public BOXINGOption()
	{
	}

	public BOXINGOption(AutoPlayData autoplayData):base(autoplayData)
	{
	}
}
