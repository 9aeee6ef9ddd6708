using System.Collections.Generic;


/// <summary>
/// Result of a flag pick: a list of symbol indices and one long score, stored by reference through
/// plain getters and setters.
/// </summary>
public class SSgjsFlagSelectResult
{
	private List<int> symbolIndexList;

	private long score;

	public SSgjsFlagSelectResult()
	{
	}

	public List<int> getSymbolIndexList()
	{
		return symbolIndexList;
	}

	public void setSymbolIndexList(List<int> symbolIndexList)
	{
		this.symbolIndexList = symbolIndexList;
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
