/// <summary>
/// Response to taking a seat, carrying an error code, target module id, seat id and machine id. Its
/// get/set pairs are the only access to these private fields, and targeModuleID is spelled as it
/// stands in both accessors.
/// </summary>
public class SDMBOXINGDoSeatResponse : ISDMGameNameDoSeatResponse, IErrorCode
{
	private int errorCode; //錯誤代號
	private string targeModuleID;
	private string seatID; //遊戲桌SEATID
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

	private static long serialVersionUID = 3211323678031680864L;
}
