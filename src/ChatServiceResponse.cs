/// <summary>
/// Holds a sender name, a message and a long time; time has a getter but no setter here.
/// </summary>
public class ChatServiceResponse
{
	private string name;

	private string msg;

	private long time;

	public string getName()
	{
		return name;
	}

	public void setName(string name)
	{
		this.name = name;
	}

	public string getMsg()
	{
		return msg;
	}

	public void setMsg(string msg)
	{
		this.msg = msg;
	}

	public long getTime()
	{
		return time;
	}
}
