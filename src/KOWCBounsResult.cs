using System.Collections.Generic;

/// <summary>
/// Bonus result: the triggering symbol id and its screen positions.
/// </summary>
public class KOWCBounsResult
{
	public int symbolid;

	public List<int> screenidx;
}
