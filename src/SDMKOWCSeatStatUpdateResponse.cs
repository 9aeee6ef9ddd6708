using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Seat status update for a named game: an error code and a list of KOWC seat records.
/// </summary>
public class SDMKOWCSeatStatUpdateResponse : IErrorCode, IGetList
{
	private string gameName;

	private List<KOWCSeatInfo> data;

	private int errorCode;

	public List<KOWCSeatInfo> getData()
	{
		return data;
	}

	public void setData(List<KOWCSeatInfo> data)
	{
		this.data = data;
	}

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
	/// GetSeats and GetList both hand out the same data list itself, so either view reflects
	/// changes made through the other.
	/// </summary>
	public IList GetSeats()
	{
		return data;
	}

	public IList GetList()
	{
		return data;
	}
}
