using System.Collections.Generic;

/// <summary>
/// Jackpot query reply: an error code plus a map keyed by string, string, then int, ending in
/// JackPotMoneyData lists.
/// </summary>
public class SGetGameJackpotMoneyResponse
{
	private int errorCode;

	/// <summary>
	/// Unlike the broadcast map, this one is null until setJpdata is called.
	/// </summary>
	private Dictionary<string, Dictionary<string, Dictionary<int, List<JackPotMoneyData>>>> jpdata;

	public Dictionary<string, Dictionary<string, Dictionary<int, List<JackPotMoneyData>>>> getJpdata()
	{
		return jpdata;
	}

	public void setJpdata(Dictionary<string, Dictionary<string, Dictionary<int, List<JackPotMoneyData>>>> jpdata)
	{
		this.jpdata = jpdata;
	}

	public int getErrorCode()
	{
		return errorCode;
	}

	public void setErrorCode(int errorCode)
	{
		this.errorCode = errorCode;
	}
}
