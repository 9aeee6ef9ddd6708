using System.Collections.Generic;

/// <summary>
/// Spin score bundle: jackpot, screen symbols, bingo types, way and bonus results, total.
/// </summary>
public class LNSNBingoScoreInfo
{
	public int jpstate;

	public LNSNBingoJackPot jackpot;

	public List<int> screensymbol;

	public List<int> bingotype;

	public LNSNWayResult way;

	public LNSNBounsResult bouns;

	public int totalscore;
}
