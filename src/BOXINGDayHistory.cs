/// <summary>
/// History record adding nothing to SlotHistoryBase; its constructor only calls base.
/// </summary>
public class BOXINGDayHistory : SlotHistoryBase
{
	public BOXINGDayHistory ():base()
	{
	}
}
