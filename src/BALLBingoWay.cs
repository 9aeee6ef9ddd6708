/*
 * Serializable record of one way: its key, symbol id, score and the screen cells it covers.
 */
using System;
using System.Collections.Generic;

[Serializable]
public class BALLBingoWay
{
	public string bingoKey;

	public int symbolid;

	public int score;

	public List<int> screenidx;
}
