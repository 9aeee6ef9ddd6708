/// <summary>
/// Read-only contract giving a channel's ChannelType and its name.
/// </summary>
public interface IChannelInfo
{
    ChannelType type { get; }
    string name { get; }
}
