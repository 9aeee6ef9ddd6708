/*
 * Serializable scatter record holding a symbol id, a hit count, the screen cells involved and a
 * score.
 */
using System;
using System.Collections.Generic;

[Serializable]
public class BALLScatterResult
{
	public int symbolid;

	public int count;

	public List<int> screenidx;

	public int score;
}
