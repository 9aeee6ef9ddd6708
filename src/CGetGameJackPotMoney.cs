/// <summary>
/// Request payload naming a game and a hall type, set through either constructor or the setters and
/// read back unchanged.
/// </summary>
public class CGetGameJackPotMoney
{
	private string gameName;

	private string halltype;

	/// <summary>
	/// Leaves both fields null until the setters are called.
	/// </summary>
	public CGetGameJackPotMoney()
	{
	}

	public CGetGameJackPotMoney(string name, string type)
	{
		gameName = name;
		halltype = type;
	}

	public string getGameName()
	{
		return gameName;
	}

	public void setGameName(string gameName)
	{
		this.gameName = gameName;
	}

	public string getHalltype()
	{
		return halltype;
	}

	public void setHalltype(string halltype)
	{
		this.halltype = halltype;
	}
}
