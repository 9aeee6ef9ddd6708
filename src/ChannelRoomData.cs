/*
 * A public channel room whose talkID is the channel number as text, matching the talkID
 * ChatMessageRecords gives channel lines. It has no lord name; lines and members go through the
 * channel messages.
 */
using System.Collections;

/// <summary>
/// A public channel; its lines are kept by the server, not stored.
/// </summary>
public class ChannelRoomData : ChatRoomData
{
    public int channel;

    public ChannelRoomData(int channel, string name) : base(channel.ToString(), name, string.Empty)
    {
        this.channel = channel;
    }

    public override TalkType type { get { return TalkType.Channel; } }

    public override void Send(string words)
    {
        // The line is not added to the pane here; it shows only if the server sends it back as
        // S_CHANNEL_CHAT.
        MessageHandler.instance.send(MessageTypeID.C_CHANNEL_CHAT, new ChatMessage(channel, words, string.Empty, User.instance.userData.NickName, User.instance.userData.FacePhoto));
    }

    public override IEnumerator GetPlayerList()
    {
        return GetPlayerList(MessageTypeID.C_CHANNEL_PLAYER_LIST, new ChatMessage(channel));
    }
}
