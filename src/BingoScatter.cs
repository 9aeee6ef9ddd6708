using System.Collections.Generic;

/// <summary>
/// Scatter win record: key, symbol id, count, score and screen positions.
/// </summary>
public class BingoScatter
{
	public string bingokey;

	public int symbolid;

	public int count;

	public int score;

	public List<int> screenidx;
}
