/*
 * Shows a chat message from another player. The name label and avatar are optional and are filled
 * only when assigned; the shared base Set then draws the text, sticker and time, and a tap opens
 * the sender's player info.
 */
using UnityEngine;
using UnityEngine.UI;
using SuperScrollView;

public class ChatItemRoomLeftMessage : ChatItemRoomMessage, ILoopListItem
{
    [SerializeField]
    private Text name;
    [SerializeField]
    private Image head;

    void ILoopListItem.Set(ILoopListItemData itemData)
    {
        this.data = itemData as ChatMessageRecords;

        if (name != null) {
            this.name.text = User.NickNameDefaultFormat(this.data.name, 16);
        }

        if (head != null) {
            this.head.sprite = User.instance.Get_Sprite_Facephoto(this.data.facephoto);
        }
        this.Set(this.data);
    }
    
    public void OnPlayerInfo()
    {
        StartCoroutine(ChatMain.instance.PlayerInfo.Show(this.data.name));
    }

}
