/*
 * A group chat room. The base room is keyed by the group id as text. Chat goes out as a channel
 * chat message carrying the group id, and the member list is requested by group id.
 */
using System.Collections;

/// <summary>
/// A player group; lordName is its owner.
/// </summary>
public class GroupRoomData : ChatRoomData
{
    public int groupID;

    /// <summary>
    /// The group id is also passed to the base as a string, so group 42 becomes "42".
    /// </summary>
    public GroupRoomData(int groupID, string name, string lordName) : base(groupID.ToString(), name, lordName)
    {
        this.groupID = groupID;
    }

    public override TalkType type { get { return TalkType.Group; } }

    public override void Send(string words)
    {
        // The message carries the room title, group id and words, an empty fourth field, and the
        // local user's nickname and face photo.
        MessageHandler.instance.send(MessageTypeID.C_CHANNEL_CHAT, new ChatMessage(title, groupID, words, string.Empty, User.instance.userData.NickName, User.instance.userData.FacePhoto));
    }

    public override IEnumerator GetPlayerList()
    {
        return GetPlayerList(MessageTypeID.C_GROUP_PLAYER_LIST, new GroupMessage(groupID));
    }
}
