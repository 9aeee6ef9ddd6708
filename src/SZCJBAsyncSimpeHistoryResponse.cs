/*
 * Holds an error code and a list of ZCJBSeatInfo; getSeatList, getHistorys and GetList all return
 * that same list reference, which is null until setSeatList is called.
 */
using System.Collections.Generic;

public class SZCJBAsyncSimpeHistoryResponse : IErrorCode, IGetList {

	private int errorCode;
	private List<ZCJBSeatInfo> seatList;
	public int getErrorCode() {
		return errorCode;
	}
	public void setErrorCode(int errorCode) {
		this.errorCode = errorCode;
	}
	public List<ZCJBSeatInfo> getSeatList() {
		return seatList;
	}
	public void setSeatList(List<ZCJBSeatInfo> seatList) {
		this.seatList = seatList;
	}

	public System.Collections.IList getHistorys()
	{
		return seatList;
	}

	public System.Collections.IList GetList()
	{
		return seatList;
	}
}
