/// <summary>
/// Seat state change message on the SlotBasicGameMessageRequest base, carrying a state, an error
/// code, a session, a machine, a source module, and flags for disconnect and timeout. All values
/// are plain stored fields; unset ones read as 0, false or their default.
/// </summary>
public class SSlot3X3HalloweenSeatStatChangeResponse : SlotBasicGameMessageRequest
{
    private int errorCode;
    private int stat;
    private GUID sessionid;
    private int machineid;
    private string srcModuleID;

	private bool fromDisconnect;
	private bool isTimeout;

	public SSlot3X3HalloweenSeatStatChangeResponse()
	{

	}

	public bool isFromDisconnect()
	{
		return fromDisconnect;
	}

	public void setFromDisconnect(bool fromDisconnect)
    {
		this.fromDisconnect = fromDisconnect;
    }

	public string getSrcModuleID()
	{
		return srcModuleID;
	}

	public void setSrcModuleID(string srcModuleID)
	{
		this.srcModuleID = srcModuleID;
	}

	public int getMachineid()
	{
		return machineid;
	}

	public void setMachineid(int machineid)
	{
		this.machineid = machineid;
	}

	public GUID getSessionid()
	{
		return sessionid;
	}

	public void setSessionid(GUID sessionid)
	{
		this.sessionid = sessionid;
	}

	/// <summary>
	/// IsTimeout and setTimeout share the isTimeout field, while the disconnect flag uses
	/// isFromDisconnect and setFromDisconnect.
	/// </summary>
	public bool IsTimeout()
	{
		return isTimeout;
	}

	public void setTimeout(bool isTimeout)
    {
		this.isTimeout = isTimeout;
    }

	public int getErrorCode()
	{
		return errorCode;
	}

	public void setErrorCode(int errorCode)
	{
		this.errorCode = errorCode;
	}

	public int getStat()
	{
		return stat;
	}

	public void setStat(int stat)
	{
		this.stat = stat;
	}
}
