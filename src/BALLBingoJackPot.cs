/*
 * Serializable jackpot record holding a type, a score and the screen indices involved.
 */
using System;
using System.Collections.Generic;

[Serializable]
public class BALLBingoJackPot
{
	public int type;

	public int jpscore;

	public List<int> screenidx;
}
