/// <summary>
/// Reply to an enter-seat request, carrying an error code, a zone id, a hall type, a seat id and a
/// machine id. For ISDMGameNameDoSeatResponse, getSeatID returns the same seat id as getSeatId.
/// </summary>
public class SSgjsDmEnterSeatResult : ISDMGameNameDoSeatResponse, IErrorCode
{
	private int errorCode;

	private string zoneId;

	private string halltype;

	private string seatId;

	private int machineid;

	public SSgjsDmEnterSeatResult()
	{
	}

	public int getMachineid()
	{
		return machineid;
	}

	public void setMachineid(int machineid)
	{
		this.machineid = machineid;
	}

	public int getErrorCode()
	{
		return errorCode;
	}

	public void setErrorCode(int errorCode)
	{
		this.errorCode = errorCode;
	}

	public string getZoneId()
	{
		return zoneId;
	}

	public void setZoneId(string zoneId)
	{
		this.zoneId = zoneId;
	}

	public string getHalltype()
	{
		return halltype;
	}

	public void setHalltype(string halltype)
	{
		this.halltype = halltype;
	}

	public string getSeatId()
	{
		return seatId;
	}

	public void setSeatId(string seatId)
	{
		this.seatId = seatId;
	}

	/// <summary>
	/// The zone id also serves as the target module id; no separate field exists.
	/// </summary>
	public string getTargeModuleID()
	{
		return zoneId;
	}

	public string getSeatID()
	{
		return seatId;
	}
}
