/// <summary>
/// SQLite row of a pinned conversation.
/// </summary>
public class ChatTalkFocus : ISQLiteDynamicForUserID
{
    public string talkID;
}
