/*
 * Channel list response; the constructor starts channelInfos empty, not null.
 */
using System.Collections.Generic;

public class ChatChannelInfoResponse
{
	public int errorCode;
	public List<ChannelInfo> channelInfos;

    public ChatChannelInfoResponse()
    {
        channelInfos = new List<ChannelInfo>();
    }
}
