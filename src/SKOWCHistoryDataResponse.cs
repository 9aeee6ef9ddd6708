using System.Collections;
using System.Collections.Generic;

/// <summary>
/// History reply: error code, unopen counts and KOWC day histories, exposed as an IList for
/// IHistoryDataResponse.
/// </summary>
public class SKOWCHistoryDataResponse : IHistoryDataResponse, IErrorCode
{
	private int errorCode;

	private List<int> unopen;

	private List<KOWCDayHistory> history;

	public List<int> getUnopen()
	{
		return unopen;
	}

	public void setUnopen(List<int> unopen)
	{
		this.unopen = unopen;
	}

	public void setHistory(List<KOWCDayHistory> history)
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

	public IList getHistory()
	{
		return history;
	}

	public void setHistory(IList obj)
	{
		// Only a List<KOWCDayHistory> or null passes the cast; another IList type throws
		// InvalidCastException.
		history = (List<KOWCDayHistory>)obj;
	}

	public void setHistoryReverse()
	{
	}
}
