/*
 * Holds a room's talkID, title, owner and member list for the message pane and member list.
 * Subclasses fix the talk type and how a line is sent, and may fill the members through the
 * protected request helper.
 */
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// The room a message pane shows: its talk id, title, members, and how a line is sent to it.
/// </summary>
public abstract class ChatRoomData : IChatPlayerList
{
    public string talkID { get; protected set; }
    public string title { get; protected set; }
    public string lordName { get; protected set; }
    public List<PlayerChatData> playerList { get; protected set; }

    protected ChatRoomData(string talkID, string title, string lordName)
    {
        this.talkID = talkID;
        this.title = title;
        this.lordName = lordName;
        playerList = new List<PlayerChatData>();
    }

    public abstract TalkType type { get; }

    public abstract void Send(string words);

    /// <summary>
    /// Rooms that do not override this fetch nothing and keep an empty member list.
    /// </summary>
    public virtual IEnumerator GetPlayerList()
    {
        yield break;
    }

    protected IEnumerator GetPlayerList(MessageTypeID id, object request)
    {
        var send = new MessageHandler.Send<ChatPlayerListResponse>(id, request);
        yield return send;
        // On a missing or failed reply the old member list and lord name stay as they were.
        if (send.result != null && send.result.errorCode == (int)MessageErrorCode.SUCCESS)
        {
            // A null list from the server becomes an empty list, so callers can always enumerate
            // it.
            playerList = send.result.playerList ?? new List<PlayerChatData>();
            lordName = send.result.ownerName;
        }
    }
}
