/// <summary>
/// Game request carrying a session GUID and a source module ID; both are stored and returned as
/// given, with no checks.
/// </summary>
public class CSlot3X3HalloweenCurrentDataRequest : SlotBasicGameMessageRequest
{
    private GUID sessionID;
	private string srcModuleID;

	public string getSrcModuleID()
	{
		return srcModuleID;
	}

	public void setSrcModuleID(string srcModuleID)
	{
		this.srcModuleID = srcModuleID;
	}

	public GUID getSessionID()
	{
		return sessionID;
	}

	public void setSessionID(GUID sessionID)
	{
		this.sessionID = sessionID;
	}
}
