/*
 * Views for group list rows. ChatItemGroup holds the shared ChatMain reference and opens a group
 * room by ID, while ChatItemGroupChannelInfo shows a channel's name and member count. The invite
 * row accepts or declines, the own-group row leaves after a yes/no prompt, and the public row
 * joins. Each action awaits a network call, then changes local state or opens or rebuilds a view.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ChatItemGroupInvite : ChatItemGroup, ILoopListItem
{
    [SerializeField]
    private Text title;

    private ChatInviteInfo inviteInfo;

    public void Set(ILoopListItemData itemData)
    {
        inviteInfo = itemData as ChatInviteInfo;
        title.text = inviteInfo.groupName;
    }

    public void OnDelete()
    {
        StartCoroutine(OnDeleteCoroutine());
    }

    private IEnumerator OnDeleteCoroutine()
    {
        // Declining sends LeaveGroup for the invite's group. The local invite and badge are
        // updated without checking a reply code.
        yield return chatmain.Network.LeaveGroup(inviteInfo.groupID);
        chatmain.Network.groupsInvite.inviteList.Remove(inviteInfo);
        ChatMain.instance.Group.redCount.count--;
        chatmain.Group.OnEnable();
    }

    public void OnJoin()
    {
        StartCoroutine(OnJoinCoroutine());
    }

    private IEnumerator OnJoinCoroutine()
    {
        // Joins with the invite's password; the last argument is true here and false in the
        // public-group join.
        yield return chatmain.Network.JoinGroup(inviteInfo.groupID, inviteInfo.password, true);
        if (MessageErrorCodeManager.instance.CheckReturnSucess(chatmain.Network.joinGroup.errorCode.ToString(), MessageBoxPos.Chat) == false) { yield break; }
        chatmain.Network.groupsInvite.inviteList.Remove(inviteInfo);
        ChatMain.instance.Group.redCount.count--;
        // Opens the room for the channel given in the join reply.
        chatmain.GroupRoom.Open(chatmain.Network.joinGroup.channel);
    }
}

public class ChatItemGroupMine : ChatItemGroupChannelInfo
{
    public void OnLeave()
    {
        var box = UIManager.instance.GetUI<MessageBoxUI>();
        // The prompt shows string-table text followed by the group name; leaving starts only from
        // the confirm callback.
        box.ShowLobbyWindow(StringTable_AMFConfig.instance.GetString(30155) + channelInfo.name, MessageBoxType.BOX_YES_NO, null, (o) =>
        {
            StartCoroutine(OnLeaveCoroutine());
        }, null);
    }

    private IEnumerator OnLeaveCoroutine()
    {
        yield return chatmain.Network.LeaveGroup(channelInfo.channelID);
        // Clears the group's stored messages after leaving, then rebuilds the group list.
        yield return chatmain.SQL.ClearMessage(channelInfo.channelID.ToString());
        chatmain.Group.OnEnable();
    }
}

public class ChatItemGroup : MonoBehaviour
{
    [SerializeField]
    protected ChatMain chatmain;

    protected void Open(int groupID)
    {
        chatmain.GroupRoom.Open(groupID);
    }
}

public abstract class ChatItemGroupChannelInfo : ChatItemGroup, ILoopListItem
{
    protected ChannelInfo channelInfo;

    [SerializeField]
    protected Text title;
    [SerializeField]
    protected Text people;

    public void Set(ILoopListItemData itemData)
    {
        channelInfo = itemData as ChannelInfo;
        title.text = channelInfo.name;
        // Shows members over capacity, for example "(3/10)".
        people.text = string.Format("({0}/{1})", channelInfo.length, channelInfo.maxMember);
    }

    public void Open()
    {
        Open(channelInfo.channelID);
    }
}

public class ChatItemGroupPublic : ChatItemGroupChannelInfo
{
    public void OnJoin()
    {
        StartCoroutine(OnJoinCoroutine());
    }

    private IEnumerator OnJoinCoroutine()
    {
        // Joins with the channel's stored password and opens the room only if the error check
        // passes.
        yield return chatmain.Network.JoinGroup(channelInfo.channelID, channelInfo.password, false);
        if (MessageErrorCodeManager.instance.CheckReturnSucess(chatmain.Network.joinGroup.errorCode.ToString(), MessageBoxPos.Chat) == false) { yield break; }
        Open();
    }
}
