/*
 * A group conversation entry whose Open shows the group room for the groupID in its
 * ChatItemTalkGroupData.
 */
using SuperScrollView;

public class ChatItemTalkGroup : ChatItemTalk, ILoopListItem
{
    void ILoopListItem.Set(ILoopListItemData itemData){
        this.Set(itemData as ChatItemTalkData);
    }

    public void Open()
    {
        this.chatmain.GroupRoom.Open((this.data as ChatItemTalkGroupData).groupID);
    }
}
