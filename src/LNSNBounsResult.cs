using System.Collections.Generic;

/// <summary>
/// Bonus result with its free-game rounds and total.
/// </summary>
public class LNSNBounsResult
{
	public int symbolid;

	public List<int> screenidx;

	public string bounstype;

	public List<LNSNBounsData> freegame;

	public int totalscore;

	/// <summary>
	/// Concatenates left to right: 3 positions and symbol 12 give "B312".
	/// </summary>
	public override string ToString()
	{
		return "B" + screenidx.Count + symbolid;
	}
}
