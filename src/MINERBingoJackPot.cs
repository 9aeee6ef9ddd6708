/// <summary>
/// Jackpot hit. The type meanings are given in the comment below.
/// </summary>
public class MINERBingoJackPot
{
	/// <summary>
	/// 0: no step, 1: 3x3 get, 2:3x4 or 3x5 get
	/// </summary>
	public int type;

	public int jpscore;
	public System.Collections.Generic.List<int> screenidx;
}
