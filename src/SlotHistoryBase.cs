/// <summary>
/// Per-day slot totals: date, total bet, payout, bonus count and spin count, shared by the KOWC and
/// LNSN day history types.
/// </summary>
public class SlotHistoryBase : ISlotHistory
{
	protected string date;

	protected long totalbet;

	protected long payout;

	protected int bounscount;

	protected int spin;

	public int getSpin()
	{
		return spin;
	}

	public void setSpin(int spin)
	{
		this.spin = spin;
	}

	public string getDate()
	{
		return date;
	}

	public void setDate(string date)
	{
		this.date = date;
	}

	public long getTotalbet()
	{
		return totalbet;
	}

	public void setTotalbet(long totalbet)
	{
		this.totalbet = totalbet;
	}

	public long getPayout()
	{
		return payout;
	}

	public void setPayout(long payout)
	{
		this.payout = payout;
	}

	public int getBounscount()
	{
		return bounscount;
	}

	public void setBounscount(int bounscount)
	{
		this.bounscount = bounscount;
	}

	/// <summary>
	/// Starts a new day: sets the date and zeroes bet, payout and bonus count, but leaves spin
	/// unchanged.
	/// </summary>
	public void init(string today)
	{
		date = today;
		totalbet = 0L;
		payout = 0L;
		bounscount = 0;
	}

	/// <summary>
	/// Zeroes all four counters, spin included, and keeps the date.
	/// </summary>
	public void reset()
	{
		totalbet = 0L;
		payout = 0L;
		bounscount = 0;
		spin = 0;
	}

	public void incr()
	{
	}
}
