/*
 * Serializable history response holding an error code, unopen counts and BALLDayHistory entries,
 * exposed through IHistoryDataResponse.
 */
using System;
using System.Collections.Generic;

[Serializable]
public class SBALLHistoryDataResponse : IHistoryDataResponse, IErrorCode
{
	public int getErrorCode()
	{
		return this.errorCode;
	}

	public System.Collections.IList getHistory()
	{
		return this.history;
	}

	public List<int> getUnopen()
	{
		return this.unopen;
	}

	public void setHistory(System.Collections.IList obj)
	{
		// Any list that is not a List<BALLDayHistory> throws InvalidCastException here.
		this.history = (List<BALLDayHistory>)obj;
	}

	public void setUnopen(List<int> obj)
	{
		this.unopen = obj;
	}

	public void setHistoryReverse()
	{
		// Builds a reversed copy, so lists obtained earlier from getHistory keep their order;
		// history must be non-null, or the constructor throws.
		List<BALLDayHistory> list = new List<BALLDayHistory>(this.history);
		list.Reverse();
		this.history = list;
	}

	private int errorCode;

	private List<int> unopen;

	private List<BALLDayHistory> history;
}
