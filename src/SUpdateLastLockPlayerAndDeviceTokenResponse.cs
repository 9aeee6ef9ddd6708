/// <summary>
/// Reply with an error code, a device token, and the last lock player's id in two forms, a GUID and
/// a string. The two forms are separate fields with separate setters, so nothing here keeps them
/// matching; callers that need both must set both.
/// </summary>
public class SUpdateLastLockPlayerAndDeviceTokenResponse
{
	private int errorCode;
	
	private GUID lastLockPlayerGUID;

	private string lastLockPlayerGUIDString;
	
	private string deviceToken;

	public SUpdateLastLockPlayerAndDeviceTokenResponse()
	{
	}
	
	public int getErrorCode()
	{
		return errorCode;
	}
	
	public void setErrorCode(int errorCode)
	{
		this.errorCode = errorCode;
	}
	
	public GUID getLastLockPlayerGUID()
	{
		return lastLockPlayerGUID;
	}
	
	public void setLastLockPlayerGUID(GUID lastLockPlayerGUID)
	{
		this.lastLockPlayerGUID = lastLockPlayerGUID;
	}
	
	public string getDeviceToken()
	{
		return deviceToken;
	}
	
	public void setDeviceToken(string deviceToken)
	{
		this.deviceToken = deviceToken;
	}

	public string getLastLockPlayerGUIDString()
	{
		return lastLockPlayerGUIDString;
	}
	
	public void setLastLockPlayerGUIDString(string lastLockPlayerGUIDString)
	{
		this.lastLockPlayerGUIDString = lastLockPlayerGUIDString;
	}
}
