/// <summary>
/// Holds a downline name, a level and a totalComm int, each behind a plain get/set pair.
/// </summary>
public class DownlineCommInfo
{
	private string name;

	private int level;

	/// <summary>
	/// totalComm is an int, unlike the string amounts in DownLineInfo.
	/// </summary>
	private int totalComm;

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

	public int getTotalComm()
	{
		return totalComm;
	}

	public void setTotalComm(int totalComm)
	{
		this.totalComm = totalComm;
	}
}
