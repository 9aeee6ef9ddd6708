/*
 * Seat info that keeps an unopen list and reads it through ISeatInfoHistory, with the first
 * element serving as the unbonus count and the remaining elements as history counts.
 */
using System;
using System.Collections.Generic;

public class YZWZSeatInfo : DMBasicSeatInfo, ISeatInfoHistory
{
    private List<int> unopenlist;

    public YZWZSeatInfo()
    {
    }

    /// <summary>
    /// [5, 2, 7] gives 5, and a null or empty list gives 0.
    /// </summary>
    int ISeatInfoHistory.GetUnbonusCount()
    {
        if (this.getUnopenlist() == null)
        {
            return 0;
        }
        if (this.getUnopenlist().Count <= 0)
        {
            return 0;
        }
        return this.getUnopenlist()[0];
    }

    /// <summary>
    /// Drops the first element from a copy, so unopenlist stays unchanged; [5, 2, 7] gives [2, 7],
    /// and null gives an empty list.
    /// </summary>
    System.Collections.Generic.List<int> ISeatInfoHistory.GetHistorysCount()
    {
        if (this.getUnopenlist() == null)
        {
            return new System.Collections.Generic.List<int>();
        }
        System.Collections.Generic.List<int> ret = new System.Collections.Generic.List<int>(this.getUnopenlist());
        if (ret.Count > 0)
        {
            ret.RemoveAt(0);
        }
        return ret;
    }

    public System.Collections.Generic.List<int> getUnopenlist()
    {
        return unopenlist;
    }

    /// <summary>
    /// Stores the reference returned by the other object's getUnopenlist; nothing here copies it.
    /// </summary>
    public void Copy(ISeatInfoHistory history)
    {
        this.unopenlist = history.getUnopenlist();
    }
}
