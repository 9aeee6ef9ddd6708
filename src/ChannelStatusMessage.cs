/// <summary>
/// Public fields for a channel ID, a listener name and an open flag; the parameterless constructor
/// leaves them at 0, null and false.
/// </summary>
public class ChannelStatusMessage
{
	public int channelId;

	public string listener;

	public bool isOpen;

	public ChannelStatusMessage(int a_channelId, string a_listener, bool a_isOpen)
	{
		this.channelId = a_channelId;
		this.listener = a_listener;
		this.isOpen = a_isOpen;
	}

	public ChannelStatusMessage()
	{
	}
}
