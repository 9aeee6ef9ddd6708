/// <summary>
/// Holds one message string, public and also reachable through getMsg and setMsg.
/// </summary>
public class ChatServiceRequest
{
	public string msg;

	public string getMsg()
	{
		return msg;
	}

	public void setMsg(string msg)
	{
		this.msg = msg;
	}
}
