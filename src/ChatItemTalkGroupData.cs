/// <summary>
/// Conversation of a group; talkID is the group id.
/// </summary>
public class ChatItemTalkGroupData : ChatItemTalkData
{
    public int groupID;

    public override string GetItemType()
    {
        return nameof(ChatItemTalkGroup);
    }
}
