/// <summary>
/// A talk with one player; rightReadTime is when that player last read it.
/// </summary>
public class PrivateRoomData : ChatRoomData
{
    public const int CHANNEL = 1000;

    public string facephoto;
    public long rightReadTime;

    public PrivateRoomData(string name, string facephoto) : base(name, name, string.Empty)
    {
        this.facephoto = facephoto;
    }

    public override TalkType type { get { return TalkType.Private; } }

    public override void Send(string words)
    {
        MessageHandler.instance.send(MessageTypeID.C_PRIVATE_CHAT, new ChatMessage(User.instance.userData.NickName, words, talkID, CHANNEL, User.instance.userData.FacePhoto));
    }
}
