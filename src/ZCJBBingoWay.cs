/*
 * One way win, with its bingoKey, symbolid, score and screenidx.
 */
using System.Collections.Generic;

public class ZCJBBingoWay {
	public string bingoKey;
	public int symbolid;
	public int score;
	public List<int> screenidx;
}
