/*
 * History response holding an error code, an unopen list and day histories, readable typed or as
 * IList through IHistoryDataResponse.
 */
using System;
using System.Collections;
using System.Collections.Generic;

public class SMAGICHistoryDataResponse : IHistoryDataResponse, IErrorCode
{

	private int errorCode;
	private List<int> unopen;
	private List<MAGICDayHistory> history;

	public List<int> getUnopen()
	{
		return unopen;
	}

	public void setUnopen(List<int> unopen)
	{
		this.unopen = unopen;
	}

	public List<MAGICDayHistory> getHistory()
	{
		return history;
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

	public void setHistory(IList obj)
	{
		// Throws InvalidCastException unless obj is a List<MAGICDayHistory> or null.
		history = (List<MAGICDayHistory>)obj;
	}
	/// <summary>
	/// Reverses a copy and swaps it in, so a list handed out earlier keeps its order; throws if
	/// history is null.
	/// </summary>
	public void setHistoryReverse()
	{
		var copyHistory = new List<MAGICDayHistory>(history);
		copyHistory.Reverse();
		history = copyHistory;
	}
}
