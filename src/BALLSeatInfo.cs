/*
 * Seat record that exposes its unopen list through ISeatInfoHistory: the first element is read as
 * the unbonus count and the remaining elements as history counts, with null or empty lists giving
 * 0 and an empty list.
 */
using System;
using System.Collections.Generic;

[Serializable]
public class BALLSeatInfo : DMBasicSeatInfo, ISeatInfoHistory
{
	public List<int> getUnopenlist()
	{
		return this.unopenlist;
	}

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

	List<int> ISeatInfoHistory.GetHistorysCount()
	{
		// Works on a copy, so dropping the head never alters the stored list; for example [4,2,7]
		// yields [2,7] while unopenlist stays [4,2,7].
		List<int> list = (this.getUnopenlist() == null) ? new List<int>() : new List<int>(this.getUnopenlist());
		if (list.Count > 0)
		{
			list.RemoveAt(0);
		}
		return list;
	}

	public void Copy(ISeatInfoHistory history)
	{
		this.unopenlist = history.getUnopenlist();
	}

	int ISeatInfoHistory.getMachineid()
	{
		return this.machineid;
	}

	private List<int> unopenlist;
}
