/*
 * MINER history response with an error code, an unopen list and day histories, readable typed or
 * as IList through IHistoryDataResponse.
 */
using System.Collections;
using System.Collections.Generic;

public class SMINERHistoryDataResponse : IHistoryDataResponse, IErrorCode
{

	private int errorCode;
	private List<int> unopen;
	private List<MINERDayHistory> history;

	public List<int> getUnopen()
	{
		return unopen;
	}

	public void setUnopen(List<int> unopen)
	{
		this.unopen = unopen;
	}

	public List<MINERDayHistory> getHistory()
	{
		return history;
	}

	public void setHistory(List<MINERDayHistory> history)
	{
		this.history = history;
	}

	public int getErrorCode()
	{
		return errorCode;
	}

	public void setErrorCode(int errorCode)
	{
		this.errorCode = errorCode;
	}

	IList IHistoryDataResponse.getHistory()
	{
		return history;
	}

	/// <summary>
	/// Untyped overload of setHistory; throws InvalidCastException unless obj is a
	/// List&lt;MINERDayHistory&gt; or null.
	/// </summary>
	public void setHistory(IList obj)
	{
		history = (List<MINERDayHistory>)obj;
	}
	/// <summary>
	/// Swaps in a reversed copy, leaving lists handed out earlier in their old order; throws if
	/// history is null.
	/// </summary>
	public void setHistoryReverse()
	{
		var copyHistory = new List<MINERDayHistory>(history);
		copyHistory.Reverse();
		history = copyHistory;
	}
}
