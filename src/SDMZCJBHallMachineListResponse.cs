/*
 * Holds a machine list reply: an error code, a total seat count and a list of ZCJBSeatInfo
 * entries. Besides the typed getter, the same seat list is exposed as a non-generic IList.
 */
using System.Collections.Generic;
public class SDMZCJBHallMachineListResponse : SSlotDMMachineListResponse, IErrorCode, IGetList, ITotalSeat {
	private static long serialVersionUID = -2276702797520373587L;
	private int errorCode;
	private int totalseat;
	private List<ZCJBSeatInfo> seatData;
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
	public List<ZCJBSeatInfo> getSeatData() {
		return seatData;
	}
	public void setSeatData(List<ZCJBSeatInfo> seatData) {
		this.seatData = seatData;
	}

	/// <summary>
	/// Returns the same list instance as getSeatData rather than a copy, so changes made through
	/// either getter are shared; it is null until setSeatData is called.
	/// </summary>
	public System.Collections.IList GetList() {
		return seatData;
	}
}
