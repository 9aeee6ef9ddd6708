/*
 * Shows three foldable group sections in a loop list: pending group invites, groups the player
 * belongs to, and public groups not yet joined. Init subscribes to invite, member-count,
 * group-close and kick broadcasts, fetches invites and own groups, and adds the invite count to
 * the red badge. Each OnEnable fetches own and public groups again and rebuilds all three
 * sections. The name lookups then search those section lists by ID. Broadcast handlers edit the
 * network's invite list or the item data in place, then call OnEnable or redraw the visible rows.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class ChatGroup : MonoBehaviour
{
    [SerializeField]
    private ChatMain chatmain;

    [SerializeField]
    private LoopListView listView;

    public ChatRedCount redCount;


    /// <summary>
    /// The invite section holds ChatInviteInfo directly; the other two hold copies of ChannelInfo
    /// converted to list-item types.
    /// </summary>
    public ChatItemFoldData<ChatInviteInfo> groupInvite = new ChatItemFoldData<ChatInviteInfo>();

    public ChatItemFoldData<ChatItemGroupMineData> mineGroup = new ChatItemFoldData<ChatItemGroupMineData>();

    public ChatItemFoldData<ChatItemGroupPublicData> publicGroup = new ChatItemFoldData<ChatItemGroupPublicData>();

    public IEnumerator Init()
    {
        MessageHandler.instance.AddBoradcastListener(MessageTypeID.S_INVITE_INFO, (r) => OnInvite(r as GroupMessage));
        MessageHandler.instance.AddBoradcastListener(MessageTypeID.S_TIMER_UPDATE_CHANNEL_ALL_INFO, (r) => OnUpdate(r as ChatChannelDataMessage));
        MessageHandler.instance.AddBoradcastListener(MessageTypeID.S_GROUP_CLOSE_NOTIFY, (r) => OnGroupClose(r as GroupMessage, 30137));
        MessageHandler.instance.AddBoradcastListener(MessageTypeID.S_KICK_LEAVE_GROUP, (r) => OnGroupClose(r as GroupMessage, 30140));


        yield return chatmain.Network.GetGroupsInvite();
        // Adds to the badge's existing count rather than replacing it.
        redCount.count += chatmain.Network.groupsInvite.inviteList.Count;
        yield return chatmain.Network.GetMyGroups();

        NotifyCenter.UpdateGroupNotifyList(chatmain.Network.myGroups.groupList);

        foreach (var data in chatmain.Network.myGroups.groupList)
        {
            // Round-trips through JsonUtility to copy a ChannelInfo's serialized fields into the
            // list-item subclass.
            mineGroup.list.Add(JsonUtility.FromJson<ChatItemGroupMineData>(JsonUtility.ToJson(data)));
        }
    }

    private void Awake()
    {
        groupInvite.title = StringTable_AMFConfig.instance.GetString(60200517);
        mineGroup.title = StringTable_AMFConfig.instance.GetString(1401031);
        publicGroup.title = StringTable_AMFConfig.instance.GetString(60200518);
    }


    public void OnEnable()
    {
        // Starting a coroutine needs an active object, so this returns early while inactive.
        if (gameObject.activeSelf == false) { return; }
        StartCoroutine(OnEnableCoroutine());
    }

    private IEnumerator OnEnableCoroutine()
    {
        // The sections are cleared before the awaited fetches, so they stay empty until both
        // replies arrive.
        listView.Clear();
        groupInvite.list.Clear();
        mineGroup.list.Clear();
        publicGroup.list.Clear();

        foreach (var data in chatmain.Network.groupsInvite.inviteList)
        {
            groupInvite.list.Add(data);
        }

        yield return chatmain.Network.GetMyGroups();
        NotifyCenter.UpdateGroupNotifyList(chatmain.Network.myGroups.groupList);
        foreach (var data in chatmain.Network.myGroups.groupList)
        {
            mineGroup.list.Add(JsonUtility.FromJson<ChatItemGroupMineData>(JsonUtility.ToJson(data)));
        }

        yield return chatmain.Network.GetPublicGroups();
        foreach (var data in chatmain.Network.publicGroups.groupList)
        {
            // Shows only group-type channels, and skips groups the player already belongs to so
            // none appears twice. For example, with own IDs {5, 8} and public IDs {5, 9}, only 9
            // is listed as public.
            if (data.type == ChannelType.Group)
            {
                if (!chatmain.Network.myGroups.groupList.Select(g => g.channelID).Contains(data.channelID))
                {
                    publicGroup.list.Add(JsonUtility.FromJson<ChatItemGroupPublicData>(JsonUtility.ToJson(data)));
                }
            }
        }

        // The section order in the view is invites, then own groups, then public groups.
        groupInvite.RefreshAdd(listView.items);
        mineGroup.RefreshAdd(listView.items);
        publicGroup.RefreshAdd(listView.items);
        listView.Refresh();
        listView.looplistView.MovePanelToItemIndex(0, 0);
    }

    /// <summary>
    /// Searches invites by groupID, then own and public groups by channelID. The first match wins,
    /// and null is returned when no section has the ID.
    /// </summary>
    public string GetGroupName(int groupID)
    {
        foreach (var g in groupInvite.GetList())
        {
            if (g.groupID == groupID)
            {
                return g.groupName;
            }
        }
        foreach (var g in mineGroup.GetList())
        {
            if (g.channelID == groupID)
            {
                return g.name;
            }
        }
        foreach (var g in publicGroup.GetList())
        {
            if (g.channelID == groupID)
            {
                return g.name;
            }
        }

        return null;
    }

    /// <summary>
    /// Uses the same search order; for an invite it returns the inviter's name instead of an
    /// owner's.
    /// </summary>
    public string GetGroupLordName(int groupID)
    {
        foreach (var g in groupInvite.GetList())
        {
            if (g.groupID == groupID)
            {
                return g.sendInviteName;
            }
        }
        foreach (var g in mineGroup.GetList())
        {
            if (g.channelID == groupID)
            {
                return g.ownerName;
            }
        }
        foreach (var g in publicGroup.GetList())
        {
            if (g.channelID == groupID)
            {
                return g.ownerName;
            }
        }

        return null;
    }

    /// <summary>
    /// Shared by the close and kick broadcasts; stringID picks the text shown after the group name
    /// in the system window.
    /// </summary>
    private void OnGroupClose(GroupMessage group, int stringID)
    {
        OnEnable();
        if (chatmain.GroupRoom.gameObject.activeSelf)
        {
            // If the group room is open, the animator is moved to Page2.
            chatmain.ChatContentGroup_Animator.SetTrigger("Page2");
        }
        // Started on GameMain, so clearing the channel's stored messages does not depend on this
        // component being active.
        GameMain.instance.StartCoroutine(chatmain.SQL.ClearMessage(group.channel.ToString()));
        UIManager.instance.GetUI<MessageBoxUI>().ShowSystemWindow(string.Format("{0} {1}", group.groupName, StringTable_AMFConfig.instance.GetString(stringID)));
    }

    private void OnInvite(GroupMessage group)
    {
        // Drops any earlier invite for the same group before inserting the new one at the front.
        for (int i = chatmain.Network.groupsInvite.inviteList.Count - 1; i >= 0; i--)
        {
            if (chatmain.Network.groupsInvite.inviteList[i].groupID == group.channel)
            {
                chatmain.Network.groupsInvite.inviteList.RemoveAt(i);
            }
        }
        redCount.count++;
        AudioManager.instance.EffectSound_Play(chatmain.isOpen ? 10011 : 10012);
        chatmain.Network.groupsInvite.inviteList.Insert(0, new ChatInviteInfo()
        {
            groupID = group.channel, 
            password = group.password,
            groupName = group.groupName
        });
        OnEnable();
    }

    private void OnUpdate(ChatChannelDataMessage update)
    {
        // Skips while inactive, because OnEnable rebuilds the section data anyway.
        if (gameObject.activeSelf == false) { return; }

        // Updates member counts in place for groups that appear in the update; the others keep
        // their values. Every row is then redrawn.
        foreach(var m in mineGroup.GetList())
        {
            if (update.channelData.ContainsKey(m.channelID))
            {
                m.length = update.channelData[m.channelID].length;
            }
        }
        foreach (var m in publicGroup.GetList())
        {
            if (update.channelData.ContainsKey(m.channelID))
            {
                m.length = update.channelData[m.channelID].length;
            }
        }
        for (int i = 0; i < listView.items.Count; i++)
        {
            listView.looplistView.RefreshItemByItemIndex(i);
        }
    }

    /// <summary>
    /// Copies the member limit and count from info into the first list entry with the same
    /// channelID, and returns if there is none.
    /// </summary>
    private void ChannelUpdate(List<ILoopListItemData> list, ChannelInfo info)
    {
        var tpl = list.Where(g => (g as ChannelInfo).channelID == info.channelID).Select(g => g as ChannelInfo).ToArray();
        if (tpl.Length <= 0)
        {
            return;
        }
        tpl[0].maxMember = info.maxMember;
        tpl[0].length = info.length;
    }

    private void OnDisable()
    {
        // Emptied on disable; OnEnable refills the items.
        listView.items.Clear();
    }
}

/// <summary>
/// Serializable so that JsonUtility can fill it from a ChannelInfo's JSON.
/// </summary>
[System.Serializable]
public class ChatItemGroupMineData : ChannelInfo, ILoopListItemData
{
    public string GetItemType()
    {
        return nameof(ChatItemGroupMine);
    }
    public string SearchKey()
    {
        return name;
    }
}

[System.Serializable]
public class ChatItemGroupPublicData : ChannelInfo, ILoopListItemData
{
    public string GetItemType()
    {
        return nameof(ChatItemGroupPublic);
    }
    public string SearchKey()
    {
        return name;
    }
}
