/*
 * One HUNTER free game. GetResult returns screensymbol as a new queue in list order, so dequeuing
 * never empties the list.
 */
using System.Collections.Generic;

public class HUNTERBonusData
{
    public List<int> screensymbol;
    public int retriggerCount;
    public HUNTERScatterResult scatter;
    public HUNTERWayResult wayResult;

    public Queue<int> GetResult()
    {
        return new Queue<int>(screensymbol);
    }
}
