/// <summary>
/// Holds two player GUIDs, the last and the current lock player, plus a device token string.
/// </summary>
public class CUpdateLastLockPlayerAndDeviceTokenRequest
{
	private GUID lastLockPlayerGUID;

	private GUID currentLockPlayerGUID;

	private string deviceToken;

	public GUID getLastLockPlayerGUID()
	{
		return lastLockPlayerGUID;
	}

	/// <summary>
	/// Keeps the GUID object passed in rather than a copy, so if both setters get the same object
	/// the two fields stay equal through any later change to it.
	/// </summary>
	public void setLastLockPlayerGUID(GUID lastLockPlayerGUID)
	{
		this.lastLockPlayerGUID = lastLockPlayerGUID;
	}

	public GUID getCurrentLockPlayerGUID()
	{
		return currentLockPlayerGUID;
	}

	public void setCurrentLockPlayerGUID(GUID currentLockPlayerGUID)
	{
		this.currentLockPlayerGUID = currentLockPlayerGUID;
	}

	public string getDeviceToken()
	{
		return deviceToken;
	}

	public void setDeviceToken(string deviceToken)
	{
		this.deviceToken = deviceToken;
	}
}
