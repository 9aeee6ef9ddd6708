/// <summary>
/// Member row of a group the player owns; the row can kick the member.
/// </summary>
public class ChatItemGroupEditPlayerData : ChatItemPlayerData
{
    public int groupID;

    public ChatItemGroupEditPlayerData(IChatPlayerData playerData, int groupID) : base(playerData)
    {
        this.groupID = groupID;
    }

    public override string GetItemType()
    {
        return nameof(ChatItemPlayer);
    }
}
