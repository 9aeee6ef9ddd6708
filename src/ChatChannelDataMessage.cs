/*
 * Pairs chat players with channels keyed by integer id.
 */
using System.Collections.Generic;

public class ChatChannelDataMessage
{
	public List<PlayerChatData> playerList;
	public Dictionary<int, ChannelInfo> channelData;
}
