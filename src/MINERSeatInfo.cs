/*
 * Seat info whose unopenlist packs the unbonus count into its first entry and the history after
 * it; the ISeatInfoHistory members split the two apart.
 */
using System;
using System.Collections.Generic;

public class MINERSeatInfo : DMBasicSeatInfo, ISeatInfoHistory
{
	private List<int> unopenlist;


	public List<int> getUnopenlist()
	{
		return unopenlist;
	}

	public void setUnopenlist(List<int> unopenlist)
	{
		this.unopenlist = unopenlist;
	}

	/// <summary>
	/// For [4, 10, 12] this gives 4, and GetHistorysCount gives [10, 12]; a null or empty list
	/// gives 0 here and an empty list there.
	/// </summary>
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
        var templist = new List<int>(getUnopenlist());
        if (templist.Count>0)
        {
            templist.RemoveAt(0);
        }
        return templist;
    }

    public void Copy(ISeatInfoHistory history)
    {
        unopenlist = history.getUnopenlist();
    }

    int ISeatInfoHistory.getMachineid()
    {
        return machineid;
    }
}
