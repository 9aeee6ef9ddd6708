/*
 * The score is the reply's own total, not a sum of ways; getWays builds a new list on each call.
 */
using System.Collections.Generic;
using System.Linq;

public class XMASWayResult : ISlot.IWayResult
{
    public int totalscore;
    public List<XMASBingoWay> ways;

    public int getScore()
    {
        return totalscore;
    }

    public List<ISlot.IWay> getWays()
    {
        return ways.Cast<ISlot.IWay>().ToList();
    }
}
