/// <summary>
/// Contract returning an int total seat count.
/// </summary>
public interface ITotalSeat
{
	int getTotalseat();
}
