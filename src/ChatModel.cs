using System;
using System.Collections.Generic;
using UnityEngine;
using com.nucleus.p31.rest;

/// <summary>
/// Chat list response; errorCode comes back alongside a list that starts empty, so callers can
/// iterate it even when nothing was returned.
/// </summary>
public class ChatMessageResponse {
	public int errorCode;//异常码，
	/// <summary>
	/// chat信息列表
	/// </summary>
	public List<ChatMessage> chatMessageList = new List<ChatMessage>();
}

/// <summary>
/// 聊天信息
/// </summary>
[Serializable]
public class ChatMessage {
	/// <summary> 聊天频道，私聊填1000</summary>
	public int channel;
	/// <summary> 接受者姓名</summary>
	public string listeners;
	/// <summary> 聊天内容</summary>
	public string words;
	/// <summary> 密码</summary>
	public string password;
	/// <summary> 发送者姓名</summary>
	public string name;
	/// <summary> return 错误码</summary>
	public int errorCode;
	/// <summary> 头像地址</summary>
	public string facephoto;
	/// <summary> 是否敏感 </summary>
	public bool isIndecent;
	/// <summary> 当前时间 </summary>
	public long nowTime;
	/// <summary> 群创建时间 </summary>
	public long groupCreateTime;
	/// <summary> 是否是公告</summary>
	public bool isAnnouncement;
	/// <summary> 渠道公告信息 </summary>
	public ChannelAnnouncementInfo announcementInfo;


	/// <summary>
	/// Every constructor that does not take a password sets it to an empty string, so password is
	/// never null unless a caller passes null.
	/// </summary>
	public ChatMessage () {
		password = string.Empty;
	}

	public ChatMessage(int a_channel){
		channel = a_channel;
		password = string.Empty;
	}

	public ChatMessage(string a_listeners, int a_channel){
		listeners = a_listeners;
		channel = a_channel;
		password = string.Empty;
	}

	/// <summary>
	/// Channel plus password; here the password is stored exactly as given, including null.
	/// </summary>
	public ChatMessage(int a_channel, string a_password){
		channel = a_channel;
		password = a_password;
	}

	/// <summary>
	/// Name plus password; channel stays 0 and listeners stays null.
	/// </summary>
	public ChatMessage(string a_name, string a_password){
		name = a_name;
		password = a_password;
	}

	/// <summary>
	/// 去查看聊天数据时用
	/// </summary>
	/// <param name="sender_name">Sender_name.</param>
	/// <param name="sender_word">Sender_word.</param>
	/// <param name="target_name">Target_name.</param>
	/// <param name="a_channel">A_channel.</param>
	public ChatMessage(string sender_name,string sender_word , string target_name , int a_channel , string a_facephoto){
		name = sender_name;
		words = sender_word;
		listeners = target_name;
		channel = a_channel;
		facephoto = a_facephoto;
		password = string.Empty;
	}

	/// <summary>
	/// Unlike the sender/target constructor, this one keeps the caller's password instead of
	/// resetting it to empty.
	/// </summary>
	public ChatMessage(int a_channel, string a_words, string a_password, string a_name, string a_facephoto)
	{
		channel = a_channel;
		words = a_words;
		password = a_password;
		name = a_name;
		facephoto = a_facephoto;
	}

	/// <summary>
	/// Same as the previous constructor but also fills listeners with the group name.
	/// </summary>
	public ChatMessage(string groups_name, int a_channel, string a_words, string a_password, string a_name, string a_facephoto)
	{
		listeners = groups_name;
		channel = a_channel;
		words = a_words;
		password = a_password;
		name = a_name;
		facephoto = a_facephoto;
	}

    //获取聊天对象的名字
    public  string GetTargetName() {
        // Returns the other party: if this user sent the message, the target is listeners,
        // otherwise the sender name. Comparison is on nickname, so two players sharing a nickname
        // would be confused.
        return name== User.instance.userData.NickName? listeners : name;
    }
}

/// <summary>
/// 获取频道中聊天室成员属性
/// </summary>
public class ChatPlayerListResponse {
	/// <summary> 玩家列表</summary>
	public List<PlayerChatData> playerList;
	/// <summary> 群主名字</summary>
	public string ownerName;
	/// <summary> 异常码，</summary>
	public int errorCode;
}

/// <summary>
/// 玩家名单
/// </summary>
public class ChatSearchResponse : IChatPlayerData {
	/// <summary> 名字 </summary>
	public string name;
	/// <summary> 等级 </summary>
	public int level;
	/// <summary> vip等级 </summary>
	public int vip;
	/// <summary> 金币数 </summary>
	public string goldCoin;
	/// <summary> 头像地址 </summary>
	public string facePhoto;
	/// <summary> 异常码 </summary>
	public int errorCode;

	/// <summary>
	/// Explicit interface members map the lower-case facephoto of the interface onto this class's
	/// facePhoto field.
	/// </summary>
	string IChatPlayerData.name { get {
			return name;
		}}

	string IChatPlayerData.facephoto { get {
			return facePhoto;
		}}
}

/// <summary>
/// 通知服务器某用户频道的群成员或私聊状态
/// </summary>
public class ChatStatusListNotify {
	/// <summary> 状态通知列表</summary>
	public List<ChatStatusNotify> statusNotifies =  new List<ChatStatusNotify>();
	/// <summary> 群未读人数</summary>
	public Dictionary<int,int> privateGroupMemberCount =  new Dictionary<int, int>();
}

/// <summary>
/// 打开/关闭群聊/私聊
/// </summary>
public class ChatStatusNotify {
	/// <summary> 用户名</summary>
	public string playerName;
	/// <summary> 聊天群ID</summary>
	public int groupID;
	/// <summary> 玩家聊天状态</summary>
	public int playerStatus;

	/// <summary>
	/// Plain cast with no range check; a server value outside the enum still yields an undefined
	/// PlayerChatStatusType.
	/// </summary>
	public PlayerChatStatusType GetPlayerStatus(){
		return (PlayerChatStatusType)playerStatus;
	}
}

/// <summary>
/// 获取玩家聊天的通行证，所有界面统一修改
/// </summary>
public class ChatInviteInfoResponse{
	public int errorCode;
	public List<ChatInviteInfo> inviteList =  new List<ChatInviteInfo>();
}

/// <summary>
/// 离线消息
/// </summary>
public class ChatOfflineMessage{
	public int groupID;
	public string targetName;
}

/// <summary>
/// 用户聊天列表缓存信息
/// </summary>
public class ChatOfflineInfo
{
	//缓存数量
	public int count;
	public string lastWord;//最后的聊天内容（唯一ID）
	public string facephoto;//聊天对象的头像
	public string password;//创建竞拍用的
}

/// <summary>
/// Read-time record stored per user in SQLite; errorCode -1 means no data was found.
/// </summary>
public class ChatReadTimeInfo : ISQLiteDynamicForUserID
{
	/// <summary>
	/// 用户昵称
	/// </summary>
	public string nickName;

	/// <summary>
	/// 用户上一阅读时间
	/// </summary>
	public long readTime;

	/// <summary>
	/// 错误码
	/// 0：正确
	/// -1：数据为空
	/// </summary>
	public int errorCode;
}
