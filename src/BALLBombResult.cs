/*
 * Serializable record of one bomb step, holding a multiplier, ways, bomb positions, screen and
 * wild screen, refill data and an optional big wild.
 */
using System;
using System.Collections.Generic;

[Serializable]
public class BALLBombResult
{
	public int mul;

	public List<BALLBingoWay> ways;

	public List<int> bombIdx;

	public List<int> screen;

	public List<int> wildscreen;

	public BALLFillSymbolDataData filldata;

	public BALLBigWild bigwild;
}
