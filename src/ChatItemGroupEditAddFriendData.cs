/// <summary>
/// Friend row under a group the player owns; the row invites the friend into the group.
/// </summary>
public class ChatItemGroupEditAddFriendData : ChatItemPlayerData
{
    public int groupID;

    public ChatItemGroupEditAddFriendData(IChatPlayerData playerData, int groupID) : base(playerData)
    {
        this.groupID = groupID;
    }

    public override string GetItemType()
    {
        return nameof(ChatItemPlayer);
    }
}
