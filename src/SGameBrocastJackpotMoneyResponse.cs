using System.Collections.Generic;

/// <summary>
/// Jackpot broadcast payload held as one nested map of JackPotMoneyData lists.
/// </summary>
public class SGameBrocastJackpotMoneyResponse
{
	/// <summary>
	/// Starts empty rather than null, so lookups work before setJackpots; that setter replaces the
	/// whole map, null included.
	/// </summary>
	private Dictionary<string, Dictionary<string, Dictionary<int, List<JackPotMoneyData>>>> jackpots = new Dictionary<string, Dictionary<string, Dictionary<int, List<JackPotMoneyData>>>>();

	public Dictionary<string, Dictionary<string, Dictionary<int, List<JackPotMoneyData>>>> getJackpots()
	{
		return jackpots;
	}

	public void setJackpots(Dictionary<string, Dictionary<string, Dictionary<int, List<JackPotMoneyData>>>> jackpots)
	{
		this.jackpots = jackpots;
	}
}
