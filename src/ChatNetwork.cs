/*
 * Registers the chat broadcast handlers and fetches offline lines at init, then turns each
 * incoming line into a ChatMessageRecords. Group and private lines are saved to the SQL store
 * before onMessage fires, so listeners such as the talk list see them when they read the store.
 * Requests are coroutines: a caller yields one and then reads the matching property, which keeps
 * its value until the next reply of that kind overwrites it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The chat's server traffic: each request is a coroutine that leaves its reply in the matching field;
/// incoming lines, and those kept for the player while offline, are stored (group and private) and passed to onMessage.
/// </summary>
public class ChatNetwork : MonoBehaviour
{
    [SerializeField]
    private ChatMain chatmain;

    public ChatMessageEvent onMessage = new ChatMessageEvent();

    public ChatChannelInfoResponse channels { get; private set; }
    public ChatMessage randomChannel { get; private set; }
    public ChatMessage changeChannel { get; private set; }
    public ChatInviteInfoResponse groupsInvite { get; private set; }
    public PlayerGroupResponse myGroups { get; private set; }
    public PlayerGroupResponse publicGroups { get; private set; }
    public SocialDataListResponse friends { get; private set; }
    public SocialMessage social { get; private set; }
    public GroupMessage joinGroup { get; private set; }

    public void init()
    {
        // Seeded with empty lists so friend lookups, such as in ChatPlayerList, can enumerate
        // before GetFriends has answered.
        friends = new SocialDataListResponse() { friendList = new List<PlayerSocialData>(), ignoreList = new List<PlayerSocialData>(), admittedList = new List<PlayerSocialData>() };
        MessageHandler.instance.AddBoradcastListener(MessageTypeID.S_CHANNEL_CHAT, r => OnMessage(r as ChatMessage, false));
        MessageHandler.instance.AddBoradcastListener(MessageTypeID.S_PRIVATE_CHAT, r => OnMessage(r as ChatMessage, true));
        MessageHandler.instance.AddBoradcastListener(MessageTypeID.S_CHAT_READ_TIME, r => OnReadTime(r as ChatReadTimeInfo));
        // The offline list is asked for once, at init; its reply is stored and the talk list
        // rebuilt.
        MessageHandler.instance.send(MessageTypeID.C_GET_OFFLINE_MESSAGE_LIST, MessageTypeID.S_GET_OFFLINE_MESSAGE_LIST, null, r => OnOfflineMessage(r as PlayerChatOfflineListResponse));
    }

    /// <summary>
    /// The lines sent while the player was offline go to the store; the talk list counts them as unread.
    /// </summary>
    private void OnOfflineMessage(PlayerChatOfflineListResponse response)
    {
        // A failed reply stores nothing and leaves the talk list as it was.
        if (response.errorCode != (int)MessageErrorCode.SUCCESS) { return; }
        foreach (ChatMessage message in response.offlineList)
        {
            // Only the private channel number marks a private line; every other offline line is
            // filed as a group line.
            chatmain.SQL.SaveMessage(new ChatMessageRecords(message, message.channel == PrivateRoomData.CHANNEL ? TalkType.Private : TalkType.Group));
        }
        chatmain.Talk.OnEnable();
    }

    private void OnMessage(ChatMessage message, bool isPrivate)
    {
        if (MessageErrorCodeManager.instance.CheckReturnSucess(message.errorCode.ToString(), MessageBoxPos.Chat) == false) { return; }
        // Channel numbers below 900 are public channels, the rest groups: channel 12 gives
        // Channel, 905 gives Group.
        TalkType type = isPrivate ? TalkType.Private : message.channel < 900 ? TalkType.Channel : TalkType.Group;
        ChatMessageRecords record = new ChatMessageRecords(message, type);
        // Public channel lines are shown but never stored, since their history is fetched from the
        // server.
        if (type != TalkType.Channel)
        {
            chatmain.SQL.SaveMessage(record);
        }
        onMessage.Invoke(record);
        // The popup appears only while the chat is closed, and never for announcements or the
        // player's own lines.
        if (!chatmain.isOpen && !message.isAnnouncement && message.name != User.instance.userData.NickName)
        {
            // A channel line is labelled with the current channel pane's title; group and private
            // lines use the message's listeners.
            string room = type == TalkType.Channel ? chatmain.Channel.roomData.title : message.listeners;
            UIManager.instance.ShowUI<RemindChatWindow>().ReceiverMessage(room, message.name, message.words, type);
        }
    }

    private void OnReadTime(ChatReadTimeInfo info)
    {
        PrivateRoomData room = chatmain.PrivateRoom.roomData;
        // Read times only matter for the private room last opened, and only when it is with the
        // player named in the info.
        if (info.errorCode != 0 || room == null || room.talkID != info.nickName) { return; }
        room.rightReadTime = info.readTime;
        chatmain.Room.Refresh();
    }

    /// <summary>
    /// Waits on the Send until its reply arrives, then hands the result to done, which stores it in
    /// a property.
    /// </summary>
    private IEnumerator Request<T>(MessageTypeID id, object request, Action<T> done)
    {
        var send = new MessageHandler.Send<T>(id, request);
        yield return send;
        done(send.result);
    }

    public IEnumerator GetChannels()
    {
        return Request<ChatChannelInfoResponse>(MessageTypeID.C_CHANNEL_ALL_INFO, null, r => channels = r);
    }

    public IEnumerator JoinRandomChannel()
    {
        return Request<ChatMessage>(MessageTypeID.C_CHANNEL_JOIN, new ChatMessage(), r => randomChannel = r);
    }

    public IEnumerator ChangeChannel(int channelID, string password)
    {
        return Request<ChatMessage>(MessageTypeID.C_CHANNEL_CHANGE, new ChatMessage(channelID, password), r => changeChannel = r);
    }

    public IEnumerator GetGroupsInvite()
    {
        return Request<ChatInviteInfoResponse>(MessageTypeID.C_GET_PLAYER_INVITE_MESSAGE, null, r => groupsInvite = r);
    }

    public IEnumerator GetMyGroups()
    {
        return Request<PlayerGroupResponse>(MessageTypeID.C_GET_PLAYER_GROUP_LIST, null, r => myGroups = r);
    }

    public IEnumerator GetPublicGroups()
    {
        return Request<PlayerGroupResponse>(MessageTypeID.C_GET_ALL_GROUP_LIST, null, r => publicGroups = r);
    }

    public IEnumerator GetFriends()
    {
        return Request<SocialDataListResponse>(MessageTypeID.C_GET_SOCIAL_LIST, null, r => friends = r);
    }

    /// <summary>
    /// sure adds the relation (operation 0), otherwise removes it (operation 1).
    /// </summary>
    public IEnumerator SetSocial(string name, Relations type, bool sure)
    {
        return Request<SocialMessage>(MessageTypeID.C_SOCIAL_CHANGE, new SocialMessage((int)type, sure ? 0 : 1, name, string.Empty), r => social = r);
    }

    public IEnumerator JoinGroup(int groupID, string password, bool isInvite)
    {
        return Request<GroupMessage>(MessageTypeID.C_JOIN_GROUP, new GroupMessage(groupID, password, isInvite), r => joinGroup = r);
    }

    public IEnumerator LeaveGroup(int groupID)
    {
        // The leave reply is discarded; nothing is stored for it.
        return Request<GroupMessage>(MessageTypeID.C_LEAVE_GROUP, new GroupMessage(groupID), r => { });
    }
}
