/*
 * Response carrying a game name, an error code and a list of MAGICSeatInfo, exposed untyped
 * through IGetList.
 */
using System.Collections;
using System.Collections.Generic;

public class SDMMAGICSeatStatUpdateResponse : IErrorCode, IGetList
{

	private string gameName;


	private List<MAGICSeatInfo> data;
	private int errorCode;

	public int getErrorCode()
	{
		return errorCode;
	}

	public void setErrorCode(int errorCode)
	{
		this.errorCode = errorCode;
	}


	public string getGameName()
	{
		return gameName;
	}

	public void setGameName(string gameName)
	{
		this.gameName = gameName;
	}
	/// <summary>
	/// Returns the held list itself.
	/// </summary>
	public IList GetList()
	{
		return data;
	}
}
