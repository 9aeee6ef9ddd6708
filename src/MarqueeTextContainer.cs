/// <summary>
/// Holds one marquee entry: name, game id, a score kept as a string, type, medal id, combo and an
/// SSimpleItem. Each value is read and written through a get and set pair with no checks.
/// </summary>
public class MarqueeTextContainer
{
	private string name;
	private int gameId;

	private string score;
	private int type;

	private int medalId;
	private int combo;
	private SSimpleItem item;

	public string getName()
	{
		return name;
	}

	public void setName(string name)
	{
		this.name = name;
	}

	public int getGameId()
	{
		return gameId;
	}

	public void setGameId(int gameId)
	{
		this.gameId = gameId;
	}

	public int getMedalId()
	{
		return medalId;
	}

	public void setMedalId(int medalId)
	{
		this.medalId = medalId;
	}

	public string getScore()
	{
		return score;
	}

	public void setScore(string score)
	{
		this.score = score;
	}

	public int getCombo()
	{
		return combo;
	}

	public void setCombo(int combo)
	{
		this.combo = combo;
	}

	public int getType()
	{
		return type;
	}

	public void setType(int type)
	{
		this.type = type;
	}

	public SSimpleItem getItem()
	{
		return item;
	}

	public void setItem(SSimpleItem item)
	{
		this.item = item;
	}
}
