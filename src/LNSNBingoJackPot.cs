using System.Collections.Generic;

/// <summary>
/// Jackpot outcome: type, score and the screen positions involved.
/// </summary>
public class LNSNBingoJackPot
{
	public int type;

	public int jpscore;

	public List<int> screenidx;
}
