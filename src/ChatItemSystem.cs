/*
 * Renders a system line in a loop list. The public Set(string) fills the text. The list-driven Set
 * takes a ChatMessage, stamps its local HH:mm time, builds the text from its announcement through
 * SetChatMsgContent, and then resizes.
 */
using P31RestKit;
using UnityEngine;
using UnityEngine.UI;
using SuperScrollView;
using System;

public class ChatItemSystem : ChatItemSize, ILoopListItem
{
	[SerializeField]
	private Text content;
    [SerializeField]
    private Text time;

    public void Set(string content)
    {
        this.content.text = content;
    }

    void ILoopListItem.Set(ILoopListItemData itemData)
    {   
        ChatMessage data = itemData as ChatMessage;

        System.DateTime Time = TimerManager.instance.transDateTime(data.nowTime, LoginConfig.localTimeZone);
        this.time.text = Time.ToString("HH:mm");

        this.Set(this.SetChatMsgContent(data.announcementInfo));
        this.Resize();
    }

    public String SetChatMsgContent(ChannelAnnouncementInfo info)
    {
		// Announcements that don't use the string table show their words as they are.
		if (!info.isUseStringTable()) {
			return info.getWords();
		}
		string retval = string.Empty;
		int id = info.getstringTableId();
		string name = User.NickNameDefaultFormat(info.getName(), 35);
		string game = StringTable_AMFConfig.instance.GetString(info.getGameId());
		string str = StringTable_AMFConfig.instance.GetString(id);
		if (string.IsNullOrEmpty(str)) {
			return retval;
		}
		switch (id) {
		case 6010001:
			string medal = StringTable_AMFConfig.instance.GetString(info.getMedalId());
			string point = info.getScore();
			// For 6010001 the template is filled with name, game, medal text and score, in that
			// order.
			retval = string.Format (str, name, game, medal, point);
			break;
        case 6010005:
            string hall = StringTable_AMFConfig.instance.GetString(info.getHallType());
            SSimpleItem item = info.getSimpleItem();
            ItemData data = ItemBoxController.Instance.GetItem(item.getItemId());
            string itemName = ItemBoxController.Instance.getItemName(item);
            string count = item.getCount().ToString();
            // Items of classId 7 get the count appended; for example, Gem with count 3 becomes
            // GemX3.
            if (data.classId == 7)
            {
                itemName = itemName + "X" + count;
            }
            retval = string.Format(str, name, game, hall, itemName);
            break;
        }
		// Ids other than the two handled above leave the result empty.
		return retval;
    }
}
