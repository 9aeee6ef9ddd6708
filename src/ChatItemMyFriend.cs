/// <summary>
/// Player row of the ChatItemMyFriendData entries.
/// </summary>
public class ChatItemMyFriend : ChatItemPlayer
{
}
