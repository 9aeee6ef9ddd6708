/// <summary>
/// Result of one ball pick: the picked index, its symbol index and its score, stored as plain
/// get/set fields.
/// </summary>
public class SSgjsBallSelectResult
{
	private int index;

	private int symbolIndex;

	private long score;

	public SSgjsBallSelectResult()
	{
	}

	public int getIndex()
	{
		return index;
	}

	public void setIndex(int index)
	{
		this.index = index;
	}

	public long getScore()
	{
		return score;
	}

	public void setScore(long score)
	{
		this.score = score;
	}

	public int getSymbolIndex()
	{
		return symbolIndex;
	}

	public void setSymbolIndex(int symbolIndex)
	{
		this.symbolIndex = symbolIndex;
	}
}
