/// <summary>
/// A chat line as shown and stored: the message plus the talk it belongs to.
/// </summary>
public class ChatMessageRecords : ChatMessage, ILoopListItemData, ISQLiteDynamicForUserID
{
    public string talkID;
    public int talkType;

    public ChatMessageRecords()
    {
    }

    /// <summary>
    /// Copies the message fields one by one; talkType is kept as an int and read back through
    /// GetTalkType.
    /// </summary>
    public ChatMessageRecords(ChatMessage m, TalkType type)
    {
        channel = m.channel;
        listeners = m.listeners;
        words = m.words;
        name = m.name;
        facephoto = m.facephoto;
        isIndecent = m.isIndecent;
        nowTime = m.nowTime;
        groupCreateTime = m.groupCreateTime;
        isAnnouncement = m.isAnnouncement;
        announcementInfo = m.announcementInfo;
        talkType = (int)type;
        // Private talks are keyed by the other player's name, everything else by the channel
        // number as text, so a record matches its room's talkID.
        talkID = type == TalkType.Private ? m.GetTargetName() : m.channel.ToString();
    }

    public TalkType GetTalkType()
    {
        return (TalkType)talkType;
    }

    public string GetItemType()
    {
        if (isAnnouncement)
        {
            return nameof(ChatItemRoomSystemMessage);
        }
        // Sides are chosen by nickname, so a player with the current nickname counts as "me".
        return name == User.instance.userData.NickName ? nameof(ChatItemRoomRightMessage) : nameof(ChatItemRoomLeftMessage);
    }

    public string SearchKey()
    {
        return words;
    }
}
