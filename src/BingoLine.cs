using System.Collections.Generic;

/// <summary>
/// Winning line record: key, line index, score and its symbol ids.
/// </summary>
public class BingoLine
{
	public string bingoKey;

	public int lineIdx;

	public int score;

	public List<int> symbolid;
}
