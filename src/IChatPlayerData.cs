/// <summary>
/// Read-only contract giving a chat player's name and face photo string.
/// </summary>
public interface IChatPlayerData
{
    string name { get; }
    string facephoto { get; }
}
