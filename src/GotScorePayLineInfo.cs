/// <summary>
/// One scoring pay line result: the pay line index, the payout index and the score, as plain
/// get/set fields. The score is a long, so totals beyond the int range fit.
/// </summary>
public class GotScorePayLineInfo
{
	private int payLineIndex;

	private int payoutIndex;

	private long score;

	public GotScorePayLineInfo()
	{
	}

	public int getPayLineIndex()
	{
		return payLineIndex;
	}

	public void setPayLineIndex(int payLineIndex)
	{
		this.payLineIndex = payLineIndex;
	}

	public int getPayoutIndex()
	{
		return payoutIndex;
	}

	public void setPayoutIndex(int payoutIndex)
	{
		this.payoutIndex = payoutIndex;
	}

	public long getScore()
	{
		return score;
	}

	public void setScore(long score)
	{
		this.score = score;
	}
}
