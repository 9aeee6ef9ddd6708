/// <summary>
/// Carries a player's GUID and a verify code for a zone login request.
/// </summary>
public class CPlayerLoginZoneRequest
{
	private GUID userId;

	private string verifyCode;

	public CPlayerLoginZoneRequest()
	{
	}

	/// <summary>
	/// Keeps the GUID object itself, so later changes to it through SetValueByArray or
	/// SetValueByGUID also change this request's userId.
	/// </summary>
	public CPlayerLoginZoneRequest(GUID a_userId, string a_verifyCode)
	{
		this.userId = a_userId;
		this.verifyCode = a_verifyCode;
	}

	public GUID getUserId()
	{
		return userId;
	}

	public void setUserId(GUID userId)
	{
		this.userId = userId;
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
