/// <summary>
/// One conversation of the talk list: its last line, time, unread count and pin.
/// </summary>
public abstract class ChatItemTalkData : ILoopListItemData
{
    public string talkID;
    public string title;
    public string content;
    public long time;
    public int count;
    public bool focus;

    public abstract string GetItemType();

    public string SearchKey()
    {
        return title;
    }
}
