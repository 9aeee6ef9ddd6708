/// <summary>
/// Names a target zone for a player switch along with the player's GUID, a verify code and an int
/// error code.
/// </summary>
public class CPlayerSwitchZoneRequest
{
	private string verifyCode;

	private string targetZoneId;

	private GUID userId;

	private int errorCode;

	public CPlayerSwitchZoneRequest()
	{
	}

	/// <summary>
	/// Sets only the target zone; userId and verifyCode stay null and errorCode stays 0.
	/// </summary>
	public CPlayerSwitchZoneRequest(string targetZoneId)
	{
		this.targetZoneId = targetZoneId;
	}

	/// <summary>
	/// Stores the GUID object passed in, not a copy, so the caller and this request share it.
	/// </summary>
	public CPlayerSwitchZoneRequest(string targetZoneId, GUID playerGUID, string sVerifyCode)
	{
		this.targetZoneId = targetZoneId;
		this.userId = playerGUID;
		this.verifyCode = sVerifyCode;
	}

	/// <summary>
	/// No constructor sets errorCode; it stays 0 until setErrorCode is called.
	/// </summary>
	public int getErrorCode()
	{
		return errorCode;
	}

	public void setErrorCode(int errorCode)
	{
		this.errorCode = errorCode;
	}

	public GUID getUserId()
	{
		return userId;
	}

	public void setUserId(GUID userId)
	{
		this.userId = userId;
	}

	public string getTargetZoneId()
	{
		return targetZoneId;
	}

	public void setTargetZoneId(string targetZoneId)
	{
		this.targetZoneId = targetZoneId;
	}

	public string getVerifyCode()
	{
		return verifyCode;
	}

	public void setVerifyCode(string verifyCode)
	{
		this.verifyCode = verifyCode;
	}
}
