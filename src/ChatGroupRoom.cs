/*
 * Holds the group room currently open and loads its messages when this object is enabled. Open
 * stores the room data and raises onOpenRoom, and OnEnable reads that data, so Open has to run
 * before the object becomes active. For push players, the two push-notify objects show whether
 * server notifications are on for the group.
 */
using UnityEngine;
using UnityEngine.Events;

public class ChatGroupRoom : MonoBehaviour
{
    [SerializeField]
    private ChatMain chatmain;

    [SerializeField]
    private UnityEvent onOpenRoom;

    public ChatRoomData roomData { get; private set; }

    [SerializeField] private GameObject m_PushNotify_Open;
    [SerializeField] private GameObject m_PushNotify_Close;

    public void Open(int groupID)
    {
        // Name and owner come from the group sections' lookups; both are null if no section holds
        // the ID.
        Open(new GroupRoomData(groupID, chatmain.Group.GetGroupName(groupID), chatmain.Group.GetGroupLordName(groupID)));
    }

    public void Open(GroupRoomData room)
    {
        roomData = room;
        onOpenRoom.Invoke();
    }

    private void OnEnable()
    {
        InitServerNotify();
        StartCoroutine(chatmain.Room.LoadMessage(roomData));
    }

    private void OnDisable()
    {
        // Both indicators are hidden on disable; InitServerNotify sets them again on the next
        // enable.
        m_PushNotify_Open.SetActive(false);
        m_PushNotify_Close.SetActive(false);
    }

    private void InitServerNotify()
    {
        if (NotifyCenter.isPushPlayer)
        {
            // roomData is cast to GroupRoomData, the type Open stores.
            var isOpen = NotifyCenter.PushNotify_GetGroupChatNotify((roomData as GroupRoomData).groupID);
            m_PushNotify_Open.SetActive(isOpen);
            m_PushNotify_Close.SetActive(!isOpen);
        }
    }

    public void ServerNotifyClose()
    {
        NotifyCenter.PushNotify_ChangeGroupNotify((roomData as GroupRoomData).groupID, false);
        m_PushNotify_Open.SetActive(false);
        m_PushNotify_Close.SetActive(true);
    }

    public void ServerNotifyOpen()
    {
        NotifyCenter.PushNotify_ChangeGroupNotify((roomData as GroupRoomData).groupID, true);
        m_PushNotify_Close.SetActive(false);
        m_PushNotify_Open.SetActive(true);
    }
}
