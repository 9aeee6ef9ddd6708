using System.Collections.Generic;

/// <summary>
/// The private and group lines sent to the player while offline; the list starts empty.
/// </summary>
public class PlayerChatOfflineListResponse
{
	public int errorCode;
	public List<ChatMessage> offlineList = new List<ChatMessage>();
}
