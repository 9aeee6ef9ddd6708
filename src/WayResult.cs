using System.Collections.Generic;
using System.Linq;

/// <summary>
/// A way result built on the client from chosen ways; its score is theirs summed.
/// </summary>
public class WayResult : ISlot.IWayResult
{
    public List<ISlot.IWay> way = new List<ISlot.IWay>();

    public int getScore()
    {
        return way.Sum(w => w.getScore());
    }

    public List<ISlot.IWay> getWays()
    {
        return way;
    }
}
