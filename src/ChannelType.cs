/// <summary>
/// Kind of a chat channel: ids below 900 are public channels, the rest are player groups.
/// </summary>
public enum ChannelType
{
    Public,
    Virtual,
    Group = Virtual,
}
