/*
 * Spin win summary: a total score plus individual ways, which getWays merges so the framework sees
 * one way per symbol id.
 */
using ISlot;
using System.Collections.Generic;
using System.Linq;

public class DOGGYWayResult : IWayResult
{
    public int totalscore;
    public List<DOGGYBingoWay> ways = new List<DOGGYBingoWay>();

    public int getScore()
    {
        return totalscore;
    }

    public List<ISlot.IWay> getWays()
    {
        Dictionary<int, DOGGYBingoWay> waydic = new Dictionary<int, DOGGYBingoWay>();
        foreach (DOGGYBingoWay way in ways)
        {
            if (!waydic.ContainsKey(way.getID()))
            {
                waydic[way.getID()] = new DOGGYBingoWay
                {
                    screenidx = new List<int>(),
                };
            }
            waydic[way.getID()].score += way.score;
            waydic[way.getID()].screenidx.AddRange(way.screenidx);
            waydic[way.getID()].screenidx = new HashSet<int>(waydic[way.getID()].screenidx).ToList();
            // The merged symbolid counts the source ways. For example, two ways with id 7, scores
            // 10 and 20 and positions [0,1] and [1,2] become one way with score 30, positions
            // {0,1,2} and id 2.
            waydic[way.getID()].symbolid += 1;
        }
        return waydic.Values.Cast<ISlot.IWay>().ToList();
    }
}
