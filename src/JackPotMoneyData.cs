/// <summary>
/// Jackpot amount entry with public fields; getJackpot and setJackpot read and write the money
/// field, which is kept as a string.
/// </summary>
public class JackPotMoneyData
{
	public string chinesname;

	public string iconkey;

	public string halltype;

	public string money;

	public string getHalltype()
	{
		return halltype;
	}

	public void setHalltype(string halltype)
	{
		this.halltype = halltype;
	}

	public string getJackpot()
	{
		return money;
	}

	public void setJackpot(string money)
	{
		this.money = money;
	}
}
