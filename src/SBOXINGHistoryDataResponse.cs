/*
 * Carries unopened counts and daily history records with an error code; IHistoryDataResponse reads
 * the same history list, and setHistoryReverse swaps in a reversed copy.
 */
using System.Collections;
using System.Collections.Generic;

public class SBOXINGHistoryDataResponse : IHistoryDataResponse , IErrorCode
{
	
	private int errorCode;
	private List<int> unopen;
	private List<BOXINGDayHistory> history;
	

	public List<int> getUnopen() {
		return unopen;
	}
	
	public void setUnopen(List<int> unopen) {
		this.unopen = unopen;
	}
	
	public List<BOXINGDayHistory> getHistory() {
		return history;
	}
	
	public void setHistory(List<BOXINGDayHistory> history) {
		this.history = history;
	}

	public int getErrorCode() {
		return errorCode;
	}
	
	public void setErrorCode(int errorCode) {
		this.errorCode = errorCode;
	}

	IList IHistoryDataResponse.getHistory() {
		return history;
	}

	public void setHistory(IList obj) {
		// Throws InvalidCastException unless obj is a List<BOXINGDayHistory>; null is stored as
		// null.
		this.history = (List<BOXINGDayHistory>)obj;
	}

	public void setHistoryReverse()
	{
		// Copying first leaves any list already handed out in its old order; history must not be
		// null.
		List<BOXINGDayHistory> tempReverse = new List<BOXINGDayHistory>(history);
		tempReverse.Reverse();
		this.history = tempReverse;
	}
}
