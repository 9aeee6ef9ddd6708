/// <summary>
/// One day of play statistics, with total bet and total score kept as strings. getTotalBet and
/// getTotalScore format those strings for display, while getTotalbet and getPayout turn them into
/// longs. getBounscount and getSpin are aliases for the two counts.
/// </summary>
public class SgjsStasticPerDay : ISlotHistory
{
	private string date;

	private int bonusCount;

	private int roundCount;

	private string totalBet;

	private string totalScore;

	public SgjsStasticPerDay()
	{
	}

	public int getBonusCount()
	{
		return bonusCount;
	}

	public void setBonusCount(int bonusCount)
	{
		this.bonusCount = bonusCount;
	}

	public int getRoundCount()
	{
		return roundCount;
	}

	public void setRoundCount(int roundCount)
	{
		this.roundCount = roundCount;
	}

	public string getTotalBet()
	{
		// Text that does not parse leaves 0 and shows as "0". N0 rounds to a whole number with
		// group separators, so 1234567.6 shows as 1,234,568 under en-US.
		double.TryParse(totalBet, out var order);
		string result = order.ToString("N0");
		return result;
	}

	public void setTotalBet(string totalBet)
	{
		this.totalBet = totalBet;
	}

	public string getTotalScore()
	{
		double.TryParse(totalScore, out var order);
		string result = order.ToString("N0");
		return result;
	}

	public void setTotalScore(string totalScore)
	{
		this.totalScore = totalScore;
	}

	public string getDate()
	{
		return date;
	}

	public void setDate(string date)
	{
		this.date = date;
	}

	public int getBounscount()
	{
		return bonusCount;
	}

	public int getSpin()
	{
		return roundCount;
	}

	public long getTotalbet()
	{
		long result = 0L;
		// A fractional total such as 12.5 becomes the string "12.5", which long.TryParse rejects,
		// so the result is 0.
		long.TryParse(double.Parse(totalBet).ToString(), out result);
		return result;
	}

	public long getPayout()
	{
		long result = 0L;
		long.TryParse(double.Parse(totalScore).ToString(), out result);
		return result;
	}
}
