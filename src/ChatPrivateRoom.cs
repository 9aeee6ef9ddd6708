using UnityEngine;
using UnityEngine.Events;

/// <summary>
/// The private talk with one player; while open, the server is told so that the partner's read time
/// comes back.
/// </summary>
public class ChatPrivateRoom : MonoBehaviour
{
    [SerializeField]
    private ChatMain chatmain;

    [SerializeField]
    private UnityEvent onOpenRoom;

    public PrivateRoomData roomData { get; private set; }

    public void Open(string name, string facephoto)
    {
        roomData = new PrivateRoomData(name, facephoto);
        onOpenRoom.Invoke();
    }

    private void OnEnable()
    {
        if (roomData == null) { return; }
        MessageHandler.instance.send(MessageTypeID.C_CHANNEL_OPEN_STATUS, new ChannelStatusMessage(PrivateRoomData.CHANNEL, roomData.talkID, true));
        StartCoroutine(chatmain.Room.LoadMessage(roomData));
    }

    private void OnDisable()
    {
        if (roomData == null) { return; }
        MessageHandler.instance.send(MessageTypeID.C_CHANNEL_OPEN_STATUS, new ChannelStatusMessage(PrivateRoomData.CHANNEL, roomData.talkID, false));
    }
}
