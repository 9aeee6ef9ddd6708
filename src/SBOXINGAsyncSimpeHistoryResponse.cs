/*
 * Seat history response. IGetList.GetList exposes seatList itself as an IList, so it is null until
 * setSeatList runs and shares any edits with getSeatList.
 */
using System.Collections;
using System.Collections.Generic;

public class SBOXINGAsyncSimpeHistoryResponse : IErrorCode, IGetList
{
	private int errorCode;
	private List<BOXINGSeatInfo> seatList;

	public int getErrorCode() {
		return errorCode;
	}
	
	public void setErrorCode(int errorCode) {
		this.errorCode = errorCode;
	}
	
	public List<BOXINGSeatInfo> getSeatList() {
		return seatList;
	}
	
	public void setSeatList(List<BOXINGSeatInfo> seatList) {
		this.seatList = seatList;
	}

	IList IGetList.GetList() {
		return this.seatList;
	}
}
