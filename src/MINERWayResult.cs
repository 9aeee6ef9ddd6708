/*
 * Holds a stage's list of winning ways and their total score.
 */
using System.Collections.Generic;

public class MINERWayResult
{
	public List<MINERBingoWay> way;
	public int totalscore;
}
