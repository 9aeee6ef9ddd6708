/*
 * Shows the local player's own message, adding a read mark for private talks before the base Set
 * draws the bubble.
 */
using UnityEngine;
using SuperScrollView;

public class ChatItemRoomRightMessage : ChatItemRoomMessage, ILoopListItem
{
    [SerializeField]
    private GameObject rightRead;

    void ILoopListItem.Set(ILoopListItemData itemData)
    {
        this.data = itemData as ChatMessageRecords;
        this.SetRightRead(this.data);
        this.Set(this.data);
    }

    private void SetRightRead(ChatMessageRecords data)
    {
        if (rightRead == null)
        {
            return;
        }

        // The mark shows when nowTime is not after the room's rightReadTime. With rightReadTime
        // 1000, a message at 900 or 1000 is marked and one at 1100 is not.
        this.rightRead.SetActive(data.GetTalkType() == TalkType.Private && !(this.chatmain.PrivateRoom.roomData.rightReadTime < data.nowTime));
    }
}
