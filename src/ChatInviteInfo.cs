/*
 * Group invite entry for a loop list; it reports the ChatItemGroupInvite type name and is searched
 * by groupName.
 */
using Prominent.SQLite;

public class ChatInviteInfo : ILoopListItemData, ISQLiteDynamicForUserID
{
	public int groupID;
	public string sendInviteName;
	public string groupName;
	public string password;

	string ILoopListItemData.GetItemType()
	{
		return typeof(ChatItemGroupInvite).Name;
	}
	
	string ILoopListItemData.SearchKey()
	{
		return this.groupName;
	}
}
