using System.Collections;
using System.Collections.Generic;

/// <summary>
/// History reply: error code, unopen counts and per-day HUNTER history entries.
/// </summary>
public class SHUNTERHistoryDataResponse : IHistoryDataResponse, IErrorCode
{
	private int errorCode;

	private List<int> unopen;

	private List<HUNTERDayHistory> history;

	public List<int> getUnopen()
	{
		return unopen;
	}

	public void setUnopen(List<int> unopen)
	{
		this.unopen = unopen;
	}

	public List<HUNTERDayHistory> getHistory()
	{
		return history;
	}

	public void setHistory(List<HUNTERDayHistory> history)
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

	public void setHistory(IList obj)
	{
		// The cast accepts only a List<HUNTERDayHistory> or null; any other IList throws
		// InvalidCastException.
		history = (List<HUNTERDayHistory>)obj;
	}

	public void setHistoryReverse()
	{
		// Reverses a copy, so a list the caller passed in keeps its order: [d1, d2, d3] becomes
		// [d3, d2, d1]. history must not be null.
		List<HUNTERDayHistory> list = new List<HUNTERDayHistory>(history);
		list.Reverse();
		history = list;
	}
}
