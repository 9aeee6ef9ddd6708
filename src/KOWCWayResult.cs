using System.Collections.Generic;

/// <summary>
/// Way result: total score, screen as nested int lists and ways grouped per list.
/// </summary>
public class KOWCWayResult
{
	public int totalscroe;

	public List<List<int>> screen;

	public List<List<BingoWay>> way;
}
