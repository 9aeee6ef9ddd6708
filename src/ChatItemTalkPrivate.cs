/*
 * A private conversation entry that sets the partner's avatar before the shared Set, and opens the
 * private room with the talk ID and face photo.
 */
using UnityEngine;
using UnityEngine.UI;
using SuperScrollView;

public class ChatItemTalkPrivate : ChatItemTalk, ILoopListItem
{
    [SerializeField]
    private Image head;

    void ILoopListItem.Set(ILoopListItemData itemData)
    {
        ChatItemTalkPrivateData data = itemData as ChatItemTalkPrivateData;
        
        this.head.sprite = User.instance.Get_Sprite_Facephoto(data.facephoto);

        this.Set(data);
    }
    
    public void Open()
    {
        this.chatmain.PrivateRoom.Open(this.data.talkID, (this.data as ChatItemTalkPrivateData).facephoto);
    }

}
