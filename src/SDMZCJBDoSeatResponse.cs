/// <summary>
/// Response data for a seat request: an error code, a target module ID, a seat ID and a machine id,
/// each with a plain getter and setter. Callers that know only IErrorCode can still read the error
/// code through getErrorCode.
/// </summary>
public class SDMZCJBDoSeatResponse : ISDMGameNameDoSeatResponse, IErrorCode {
	private static long serialVersionUID = 3211323678031680864L;
	private int errorCode;
	private string targeModuleID;
	private string seatID;
	private int machineid;
	public int getErrorCode() {
		return errorCode;
	}
	public void setErrorCode(int errorCode) {
		this.errorCode = errorCode;
	}
	public string getTargeModuleID() {
		return targeModuleID;
	}
	public void setTargeModuleID(string targeModuleID) {
		this.targeModuleID = targeModuleID;
	}
	public string getSeatID() {
		return seatID;
	}
	public void setSeatID(string seatID) {
		this.seatID = seatID;
	}
	public int getMachineid() {
		return machineid;
	}
	public void setMachineid(int machineid) {
		this.machineid = machineid;
	}
}
