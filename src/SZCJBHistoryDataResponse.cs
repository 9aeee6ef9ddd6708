/*
 * Holds history data: an error code, a list of unopen integers and a list of ZCJBDayHistory that
 * can also be read through a non-generic IList getter.
 */
using System.Collections.Generic;

public class SZCJBHistoryDataResponse : IHistoryDataResponse, IErrorCode {
	private int errorCode;
	private List<int> unopen;
	private List<ZCJBDayHistory> history;
    public List<int> getUnopen() {
		return unopen;
	}
	public void setUnopen(List<int> unopen) {
		this.unopen = unopen;
	}
	public void setHistory(List<ZCJBDayHistory> history) {
		this.history = history;
	}
	public int getErrorCode() {
		return errorCode;
	}
	public void setErrorCode(int errorCode) {
		this.errorCode = errorCode;
	}
	public System.Collections.IList getHistory()
	{
		return history;
	}
	public void setHistory(System.Collections.IList obj)
	{
		// The cast throws InvalidCastException if obj is not a List<ZCJBDayHistory>; a null obj is
		// stored as null.
		history = (List<ZCJBDayHistory>)obj;
	}
    public void setHistoryReverse()
    {
        // Returns at once, so the stored history keeps the order it was set in.
        return;
    }

}
