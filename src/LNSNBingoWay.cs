using System.Collections.Generic;

/// <summary>
/// Way win: key, symbol id, score and screen positions.
/// </summary>
public class LNSNBingoWay
{
	public string bingoKey;

	public int symbolid;

	public int score;

	public List<int> screenidx;
}
