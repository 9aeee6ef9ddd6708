/*
 * Way wins of a HUNTER spin: their total score and each winning way.
 */
using System.Collections.Generic;

public class HUNTERWayResult
{
    public int totalscore;
    public List<HUNTERBingoWay> way;
}
