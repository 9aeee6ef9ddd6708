/// <summary>
/// Player row of the ChatItemFriendInviteData entries.
/// </summary>
public class ChatItemFriendInvite : ChatItemPlayer
{
}
