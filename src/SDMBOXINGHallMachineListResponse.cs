/*
 * Hall machine list for this game, with an error code, a total seat count and BOXINGSeatInfo
 * entries. IGetList.GetList returns the same seatData list as an untyped IList, so edits through
 * either view show in the other; it is null if never set.
 */
using System.Collections;
using System.Collections.Generic;

public class SDMBOXINGHallMachineListResponse : SSlotDMMachineListResponse, IErrorCode, IGetList, ITotalSeat
{
	private int errorCode;
	private int totalseat;
	private List<BOXINGSeatInfo> seatData;

	public int getErrorCode() {
		return errorCode;
	}
	
	public void setErrorCode(int errorCode) {
		this.errorCode = errorCode;
	}
	
	public int getTotalseat() {
		return totalseat;
	}
	
	public void setTotalseat(int totalseat) {
		this.totalseat = totalseat;
	}

	public List<BOXINGSeatInfo> getSeatData() {
		return seatData;
	}
	
	public void setSeatData(List<BOXINGSeatInfo> seatData) {
		this.seatData = seatData;
	}
	
	private static long serialVersionUID = -2276702797520373587L;

	IList IGetList.GetList() {
		return this.seatData;
	}
}
