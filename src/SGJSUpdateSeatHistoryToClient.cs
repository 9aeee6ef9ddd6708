using System.Collections.Generic;


/// <summary>
/// History update for one seat: a seat id, a machine id, a no-bonus count and a list of earlier
/// no-bonus counts. The ISeatInfoHistory getters read these same fields, and getUnopenlist and
/// GetHistorysCount both return the earlier-counts list.
/// </summary>
public class SGJSUpdateSeatHistoryToClient : ISeatInfoHistory
{
	private string seatId;

	private int machineId;

	private int noBonusCount;

	private List<int> prevNoBonusCountList;

	public SGJSUpdateSeatHistoryToClient()
	{
	}

	public string getSeatId()
	{
		return seatId;
	}

	public void setSeatId(string seatId)
	{
		this.seatId = seatId;
	}

	public int getMachineId()
	{
		return machineId;
	}

	public void setMachineId(int machineId)
	{
		this.machineId = machineId;
	}

	public int getNoBonusCount()
	{
		return noBonusCount;
	}

	public void setNoBonusCount(int noBonusCount)
	{
		this.noBonusCount = noBonusCount;
	}

	public List<int> getPrevNoBonusCountList()
	{
		return prevNoBonusCountList;
	}

	public void setPrevNoBonusCountList(List<int> prevNoBonusCountList)
	{
		this.prevNoBonusCountList = prevNoBonusCountList;
	}

	public List<int> getUnopenlist()
	{
		return prevNoBonusCountList;
	}

	int ISeatInfoHistory.GetUnbonusCount()
	{
		return noBonusCount;
	}

	List<int> ISeatInfoHistory.GetHistorysCount()
	{
		return getUnopenlist();
	}

	/// <summary>
	/// Takes only the list from the source and stores it as returned, without copying it. seatId,
	/// machineId and noBonusCount keep their current values.
	/// </summary>
	public void Copy(ISeatInfoHistory history)
	{
		prevNoBonusCountList = history.getUnopenlist();
	}

	public int getMachineid()
	{
		return machineId;
	}
}
