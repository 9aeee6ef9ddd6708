/// <summary>
/// Describes one downline member: a GUID string, photo, name and level, plus gold, comValue and
/// comRate, with the amounts kept as strings.
/// </summary>
public class DownLineInfo
{
	/// <summary>
	/// The GUID is held as a string here, not as a GUID object.
	/// </summary>
	private string downLineGuid;

	private string facephoto;

	private string name;

	private int level;

	private string gold;

	/// <summary>
	/// comValue and comRate are strings, so any parsing into numbers is left to the code that reads
	/// them.
	/// </summary>
	private string comValue;

	private string comRate;

	public string getFacephoto()
	{
		return facephoto;
	}

	public void setFacephoto(string facephoto)
	{
		this.facephoto = facephoto;
	}

	public string getName()
	{
		return name;
	}

	public void setName(string name)
	{
		this.name = name;
	}

	public int getLevel()
	{
		return level;
	}

	public void setLevel(int level)
	{
		this.level = level;
	}

	public string getGold()
	{
		return gold;
	}

	public void setGold(string gold)
	{
		this.gold = gold;
	}

	public string getComValue()
	{
		return comValue;
	}

	public void setComValue(string comValue)
	{
		this.comValue = comValue;
	}

	public string getComRate()
	{
		return comRate;
	}

	public void setComRate(string comRate)
	{
		this.comRate = comRate;
	}

	public string getDownLineGuid()
	{
		return downLineGuid;
	}

	public void setDownLineGuid(string downLineGuid)
	{
		this.downLineGuid = downLineGuid;
	}
}
