/*
 * Serializable bonus summary holding the trigger symbol, its screen cells, the free game rounds
 * and a total score.
 */
using System;
using System.Collections.Generic;

[Serializable]
public class BALLBounsResult
{
	public int symbolid;

	public List<int> screenidx;

	public List<BALLBounsData> freegame;

	public int totalscore;

	public int defreespinCount;
}
