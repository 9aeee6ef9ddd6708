/*
 * Holds an unopened count and a history list, which start as 0 and null.
 */
using System.Collections.Generic;

public class Slot3X3HalloweenSimpleHistoryData
{
    public int unopen_all;
    public List<int> history_all;

    public Slot3X3HalloweenSimpleHistoryData()
    {
    }
}
