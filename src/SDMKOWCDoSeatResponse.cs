/// <summary>
/// Seat response carrying an error code, target module id, seat id and machine id; callers reach it
/// through ISDMGameNameDoSeatResponse and IErrorCode, and each value stays at its default (0 or
/// null) until set.
/// </summary>
public class SDMKOWCDoSeatResponse : ISDMGameNameDoSeatResponse, IErrorCode
{
	private int errorCode;

	private string targeModuleID;

	private string seatID;

	private int machineid;

	private static long serialVersionUID = 3211323678031680864L;

	public int getErrorCode()
	{
		return errorCode;
	}

	public void setErrorCode(int errorCode)
	{
		this.errorCode = errorCode;
	}

	public string getTargeModuleID()
	{
		return targeModuleID;
	}

	public void setTargeModuleID(string targeModuleID)
	{
		this.targeModuleID = targeModuleID;
	}

	public string getSeatID()
	{
		return seatID;
	}

	public void setSeatID(string seatID)
	{
		this.seatID = seatID;
	}

	public int getMachineid()
	{
		return machineid;
	}

	public void setMachineid(int machineid)
	{
		this.machineid = machineid;
	}
}
