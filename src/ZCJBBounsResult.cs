/*
 * Bonus result with symbolid, screenidx, freegame rounds, totalscore and defreespinCount.
 */
using System.Collections.Generic;

public class ZCJBBounsResult {
	public int symbolid;
	public List<int> screenidx;
	public List<ZCJBBounsData> freegame;
	public int totalscore;
	public int defreespinCount;
}
