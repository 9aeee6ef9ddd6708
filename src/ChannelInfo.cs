/*
 * Chat channel description exposed through IChannelInfo; its type is derived from channelID alone.
 */
using System;

[Serializable]
public class ChannelInfo : IChannelInfo
{
	public string name;
	public bool isPublic;
	public int length;
	public int maxMember;
	public string password = string.Empty;
	public string ownerName;
	public int channelID;
	public bool hasPassword;
	public long createTime;
	public bool isAutoDispatchChannel;

    public ChannelInfo()
    {
        
    }

    /// <summary>
    /// Builds a public, passwordless channel named nam, with length 1, room for up to 400 members
    /// and an empty owner name.
    /// </summary>
    public ChannelInfo(string nam, int channel)
    {
        name = nam;
        isPublic = true;
        length = 1;
        maxMember = 400;
        ownerName = string.Empty;
        channelID = channel;
        hasPassword = false;
        password = string.Empty;
        isAutoDispatchChannel = false;
    }

    /// <summary>
    /// Ids below 900 are Public: 899 is Public and 900 is Virtual.
    /// </summary>
    public ChannelType type { get { return this.channelID < 900 ? ChannelType.Public : ChannelType.Virtual; } }
    string IChannelInfo.name { get { return this.name; } }
}
