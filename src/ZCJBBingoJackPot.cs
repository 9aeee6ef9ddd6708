/*
 * Jackpot record holding a type, a jpscore and a screenidx list.
 */
using System.Collections.Generic;

public class ZCJBBingoJackPot {

	public int type;
	public int jpscore;
	public List<int> screenidx;
}
