/// <summary>
/// Holds the fields of a lobby hall machine data request built on SlotBasicDMMessageRequest: a gain
/// rate ID, a page range from pageFrom to pageTo, a session ID and a user type, each behind a plain
/// get/set pair.
/// </summary>
public class CLobbyHallMachinedataRequest : SlotBasicDMMessageRequest
{
	private int gainRateID;
	/// <summary>
	/// No check ties the two page bounds together, so pageFrom above pageTo is stored as given.
	/// </summary>
	private int pageFrom;
	private int pageTo;
	private string sessionId;
	private int userType;

	public int getGainRateID()
	{
		return gainRateID;
	}

	public void setGainRateID(int gainRateID)
	{
		this.gainRateID = gainRateID;
	}

	public int getPageFrom()
	{
		return pageFrom;
	}

	public void setPageFrom(int pageFrom)
	{
		this.pageFrom = pageFrom;
	}

	public int getPageTo()
	{
		return pageTo;
	}

	public void setPageTo(int pageTo)
	{
		this.pageTo = pageTo;
	}

	public string getSessionId()
	{
		return sessionId;
	}

	public void setSessionId(string sessionId)
	{
		this.sessionId = sessionId;
	}

	public int getUserType()
	{
		return userType;
	}

	public void setUserType(int userType)
	{
		this.userType = userType;
	}
}
