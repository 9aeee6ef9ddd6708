/// <summary>
/// Holds an openid and a serverid string, each stored and returned unchanged by its get/set pair.
/// </summary>
public class CRefreshImmedicateAuthDataRequest
{
	private string openid;

	private string serverid;

	public string getServerid()
	{
		return serverid;
	}

	public void setServerid(string serverid)
	{
		this.serverid = serverid;
	}

	public string getOpenid()
	{
		return openid;
	}

	public void setOpenid(string openid)
	{
		this.openid = openid;
	}
}
