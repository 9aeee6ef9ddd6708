/*
 * Seat information for one machine that also answers seat-history queries from a single list. The
 * list's first entry is read as the unbonus count and the remaining entries as the history counts;
 * for example, [3, 5, 8] gives 3 and [5, 8]. A null or empty list gives 0, and a null list also
 * gives an empty history list.
 */
using static DoggyGameMain;
using ISlot;
using System;
using System.Collections.Generic;
using System.Linq;

public class DOGGYSeatInfo : DMBasicSeatInfo, ISeatInfoHistory
{
    private List<int> unopenlist;

    public DOGGYSeatInfo()
    {
    }

    public List<int> getUnopenlist()
    {
        return unopenlist;
    }

    public void setUnopenlist(List<int> unopenlist)
    {
        this.unopenlist = unopenlist;
    }

    int ISeatInfoHistory.GetUnbonusCount()
    {
        if (getUnopenlist() == null)
        {
            return 0;
        }
        if (getUnopenlist().Count <= 0)
        {
            return 0;
        }
        return getUnopenlist()[0];
    }

    List<int> ISeatInfoHistory.GetHistorysCount()
    {
        if (getUnopenlist() == null)
        {
            return new List<int>();
        }
        List<int> list = new List<int>(getUnopenlist());
        if (list.Count > 0)
        {
            list.RemoveAt(0);
        }
        return list;
    }

    public void Copy(ISeatInfoHistory history)
    {
        // Shares the other record's list rather than copying it, so later changes to that list
        // show here too.
        this.unopenlist = history.getUnopenlist();
    }

    int ISeatInfoHistory.getMachineid()
    {
        return machineid;
    }
}
