/*
 * Pachislot seat whose unopenlist holds the current count first and earlier counts after it. The
 * seat exposes that list through ISeatInfoHistory.
 */
using System.Collections.Generic;

public class PACHISLOTSeatData : DMBasicSeatInfo, ISeatInfoHistory
{
	private List<int> unopenlist;

	int ISeatInfoHistory.GetUnbonusCount()
	{
		// A null or empty list reads as 0.
		if (unopenlist == null || unopenlist.Count <= 0) return 0;
		return unopenlist[0];
	}

	List<int> ISeatInfoHistory.GetHistorysCount()
	{
		// Works on a copy, so removing the head leaves unopenlist as it was. For example, [5, 12,
		// 30] gives [12, 30], and null or empty gives an empty list.
		List<int> tempList = new List<int>(unopenlist ?? new List<int>());
		if (tempList.Count > 0) tempList.RemoveAt(0);
		return tempList;
	}

	public void Copy(ISeatInfoHistory history)
	{
		unopenlist = history.getUnopenlist();
	}

	int ISeatInfoHistory.getMachineid()
	{
		return machineid;
	}

	public List<int> getUnopenlist()
	{
		return unopenlist;
	}
}
