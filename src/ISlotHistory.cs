/// <summary>
/// Read-only contract for one slot history record: int counts, total bet and payout as longs, and a
/// date string.
/// </summary>
public interface ISlotHistory
{
	int getBounscount();
	int getSpin();
	long getTotalbet();
	long getPayout();
	string getDate();

}
