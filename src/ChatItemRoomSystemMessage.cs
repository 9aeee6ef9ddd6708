/*
 * Renders a system announcement in the chat room. AnnouncementInfoCook turns a
 * ChannelAnnouncementInfo into display text: either its raw words, or a string-table template
 * filled with the player's name, the game and extras chosen by id. Set then adds the local HH:mm
 * time and resizes.
 */
using P31RestKit;
using UnityEngine;
using UnityEngine.UI;
using SuperScrollView;

public class ChatItemRoomSystemMessage : ChatItemSize, ILoopListItem
{
    [SerializeField]
    private Text content;
    [SerializeField]
    private Text time;

	private string AnnouncementInfoCook(ChannelAnnouncementInfo info) {
		if (!info.isUseStringTable()) {
			return info.getWords();
		}
		string retval = string.Empty;
		int id = info.getstringTableId();
		string name = User.NickNameDefaultFormat(info.getName(), 35);
		string game = StringTable_AMFConfig.instance.GetString(info.getGameId());
		string str = StringTable_AMFConfig.instance.GetString(id);
        // A missing or empty template yields an empty string, so the label is cleared rather than
        // formatted.
        if (string.IsNullOrEmpty(str)) {
            return retval;
        }
		switch (id) {
			case 6010001:
				string medal = StringTable_AMFConfig.instance.GetString(info.getMedalId());
				string point = info.getScore();
				// Template 6010001 takes four arguments in this order: name, game, medal text and
				// score.
				retval = string.Format (str, name, game, medal, point);
				break;
			case 6010005:
                string hall = StringTable_AMFConfig.instance.GetString(info.getHallType());
                SSimpleItem item = info.getSimpleItem();
                ItemData data = ItemBoxController.Instance.GetItem(item.getItemId());
                string itemName = ItemBoxController.Instance.getItemName(item);
                string count = item.getCount().ToString();
                // Only items whose classId is 7 get the count appended; for example, name Gem with
                // count 3 becomes GemX3.
                if (data.classId == 7)
                {
                    itemName = itemName + "X" + count;
                }
                retval = string.Format(str, name, game, hall, itemName);
                break;
            default:
				// Any other id shows its template as fetched, with no formatting.
				retval = StringTable_AMFConfig.instance.GetString(id);
				break;
		}
		return retval;
	}

    public void Set(ILoopListItemData itemData)
    {
        ChatMessageRecords data = itemData as ChatMessageRecords;
        this.content.text = AnnouncementInfoCook(data.announcementInfo);

        System.DateTime Time = TimerManager.instance.transDateTime(data.nowTime, LoginConfig.localTimeZone);
        this.time.text = Time.ToString("HH:mm");

        this.Resize();
    }
}
