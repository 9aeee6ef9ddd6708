/*
 * Server reply listing the player's groups; the list starts empty, not null.
 */
using System.Collections.Generic;

public class PlayerGroupResponse
{
	public int errorCode;
	public List<ChannelInfo> groupList = new List<ChannelInfo>();
}
