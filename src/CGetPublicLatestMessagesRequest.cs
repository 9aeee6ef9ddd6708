/// <summary>
/// Names the channel whose latest public messages are requested.
/// </summary>
public class CGetPublicLatestMessagesRequest
{
	public int channelID;

    public int getChannelID() {
        return channelID;
    }
    public void setChannelID(int channelID) {
        this.channelID = channelID;
    }
}
