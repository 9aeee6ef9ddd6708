/*
 * Keeps a MAGIC seat's counters in one int list: element 0 is the unopened bonus count and the
 * remaining elements are history counts. ISeatInfoHistory reads the two parts separately.
 */
using System;
using System.Collections.Generic;

/// <summary>
/// Protocol Message implementation of MAGICSeatInfo extends <see cref="DMBasicSeatInfo"/>
/// for Hibernate and for other usage
/// </summary>

[Serializable]
public class MAGICSeatInfo : DMBasicSeatInfo, ISeatInfoHistory
{
    private List<int> unopenlist;

    public MAGICSeatInfo()
    {

    }

    //bounsCount ==>[0]
    public List<int> getUnopenlist() {
        return unopenlist;
    }

    public void setUnopenlist(List<int> unopenlist) {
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
        // For [3, 5, 7] this returns 3; a null or empty list returns 0 through the checks above.
        return getUnopenlist()[0];
    }

    List<int> ISeatInfoHistory.GetHistorysCount()
    {
        if (getUnopenlist() == null)
        {
            return new List<int>();
        }
        // Works on a copy, so removing element 0 leaves the stored list intact; [3, 5, 7] yields
        // [5, 7].
        List<int> tmp = new List<int>(getUnopenlist());
        if (tmp.Count > 0)
        {
            tmp.RemoveAt(0);
        }
        return tmp;
    }

    public void Copy(ISeatInfoHistory history)
    {
        // Shares the other seat's list instance instead of copying it, so later edits on either
        // seat show on both.
        this.unopenlist = history.getUnopenlist();
    }

    int ISeatInfoHistory.getMachineid()
    {
        return machineid;
    }
}
