/// <summary>
/// Push settings for a chat: a group flag, a group id and a notify flag. The getters are named
/// getisGroupChat and getisPushNotify, and the setters setGroupChat and setPushNotify.
/// </summary>
public class CChatPushRequest
{
	private bool isGroupChat;
	private int groupID;
	private bool isPushNotify;
	
	public bool getisGroupChat() {
		return isGroupChat;
	}
	
	public void setGroupChat(bool isGroupChat) {
		this.isGroupChat = isGroupChat;
	}
	
	public int getGroupID() {
		return groupID;
	}
	
	public void setGroupID(int groupID) {
		this.groupID = groupID;
	}
	
	public bool getisPushNotify() {
		return isPushNotify;
	}
	
	public void setPushNotify(bool isPushNotify) {
		this.isPushNotify = isPushNotify;
	}
}
