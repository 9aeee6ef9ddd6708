using System.Collections.Generic;

/// <summary>
/// Same unopen-list layout as the KOWC seat: entry 0 is the unbonus count and the rest are history
/// counts, so [3, 5, 7] gives 3 and [5, 7].
/// </summary>
public class LNSNSeatInfo : DMBasicSeatInfo, ISeatInfoHistory
{
	private List<int> unopenlist;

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
		// A null list yields a new empty list; otherwise a copy loses entry 0, leaving the stored
		// list intact.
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
		unopenlist = history.getUnopenlist();
	}

	public List<int> getUnopenlist()
	{
		return unopenlist;
	}

	public void setUnopenlist(List<int> unopenlist)
	{
		this.unopenlist = unopenlist;
	}
}
