/// <summary>
/// Holds a honboid, start and end times as longs, a count, a total count, a nickname and an int
/// money amount, each behind a plain get/set pair.
/// </summary>
public class CustomSimpleData
{
	private string honboid;

	/// <summary>
	/// Start and end times are not checked against each other, so endtime may be set below
	/// starttime.
	/// </summary>
	private long starttime;

	private long endtime;

	/// <summary>
	/// count and totalcount are separate fields, and nothing here keeps count within totalcount.
	/// </summary>
	private int count;

	private string nickname;

	private int money;

	private int totalcount;

	public int getTotalcount()
	{
		return totalcount;
	}

	public void setTotalcount(int totalcount)
	{
		this.totalcount = totalcount;
	}

	public int getMoney()
	{
		return money;
	}

	public void setMoney(int money)
	{
		this.money = money;
	}

	public string getNickname()
	{
		return nickname;
	}

	public void setNickname(string nickname)
	{
		this.nickname = nickname;
	}

	public string getHonboid()
	{
		return honboid;
	}

	public void setHonboid(string honboid)
	{
		this.honboid = honboid;
	}

	public long getStarttime()
	{
		return starttime;
	}

	public void setStarttime(long starttime)
	{
		this.starttime = starttime;
	}

	public long getEndtime()
	{
		return endtime;
	}

	public void setEndtime(long endtime)
	{
		this.endtime = endtime;
	}

	public int getCount()
	{
		return count;
	}

	public void setCount(int count)
	{
		this.count = count;
	}
}
