/// <summary>
/// WUKONG seat request reply: an error code, the target module id, the seat id string and the
/// machine id, each read through a getter with no setter.
/// </summary>
public class SDMWUKONGDoSeatResponse : ISDMGameNameDoSeatResponse
{
	private int errorCode;
	private string targeModuleID;
	private string seatID;
	private int machineid;

	public int getErrorCode()
	{
		return errorCode;
	}

	public string getTargeModuleID()
	{
		return targeModuleID;
	}

	public string getSeatID()
	{
		return seatID;
	}

	public int getMachineid()
	{
		return machineid;
	}
}
