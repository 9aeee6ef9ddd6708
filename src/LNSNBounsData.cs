using System.Collections.Generic;

/// <summary>
/// One free-game round's screen, ways, dragon entries and score; ToString joins score, screen and
/// dragon with commas.
/// </summary>
public class LNSNBounsData
{
	public List<int> screen;

	public List<LNSNBingoWay> way;

	public List<LNSNDragonInfo> dragon;

	public int score;

	public override string ToString()
	{
		return score + "," + screen.ToArray().ToString() + "," + dragon.ToString();
	}
}
