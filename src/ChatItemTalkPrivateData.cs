/// <summary>
/// Conversation with one player; talkID is the player's name.
/// </summary>
public class ChatItemTalkPrivateData : ChatItemTalkData
{
    public string facephoto;

    public override string GetItemType()
    {
        return nameof(ChatItemTalkPrivate);
    }
}
