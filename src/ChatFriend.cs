/*
 * Keeps three foldable sections in a loop list, built from the network's friend data: pending
 * invites, friends and blocked players. Init fetches that data, sets the red badge to the number
 * of pending invites, and subscribes to broadcasts for new invites and online status. OnEnable
 * rebuilds every section from the network lists. Because of this, each change, whether a new
 * invite or a SetSocial reply, first edits those lists and then calls OnEnable. SetSocial sends
 * one add or remove request and patches the local lists from the reply instead of fetching
 * everything again.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class ChatFriend : MonoBehaviour
{
    [SerializeField]
    private ChatMain chatmain;

    [SerializeField]
    private LoopListView listView;

    [SerializeField]
    public ChatRedCount redCount;

    [SerializeField]
    private ChatPlayerList playerList;

    /// <summary>
    /// Fold sections whose titles come from the string table in Awake; invite and black are
    /// private, friend is exposed through list.
    /// </summary>
    private ChatItemFoldData<ChatItemFriendInviteData> invite = new ChatItemFoldData<ChatItemFriendInviteData>();

    public ChatItemFoldData<ChatItemPlayerData> friend = new ChatItemFoldData<ChatItemPlayerData>();

    private ChatItemFoldData<ChatItemPlayerData> black = new ChatItemFoldData<ChatItemPlayerData>();

    private void Awake()
    {
        invite.title = StringTable_AMFConfig.instance.GetString(60200519);
        friend.title = StringTable_AMFConfig.instance.GetString(60200520);
        black.title = StringTable_AMFConfig.instance.GetString(1901011);
    }

    public EventList<ILoopListItemData> list
    {
        get { return friend.list; }
    }

    /// <summary>
    /// Returns friend names when the flag is true and blocked names when it is false.
    /// </summary>
    public List<string> GetNameList(bool trueFriendFalseBlack) => (trueFriendFalseBlack ? chatmain.Network.friends.friendList : chatmain.Network.friends.ignoreList).Select((f) => f.name).ToList();

    public IEnumerator Init()
    {
        yield return chatmain.Network.GetFriends();
        redCount.count = chatmain.Network.friends.admittedList.Count;
        MessageHandler.instance.AddBoradcastListener(MessageTypeID.S_SOCIAL_ADMITTED, (r) => OnInvite(r as PlayerSocialData));
        MessageHandler.instance.AddBoradcastListener(MessageTypeID.S_SOCIAL_IS_ONLINE, (r) => FriendIsOnLine(r as PlayerSocialData));
    }

    private void OnInvite(PlayerSocialData player)
    {
        // A new invite goes to the front of the list, so it heads the invite section after the
        // rebuild.
        chatmain.Network.friends.admittedList.Insert(0, player);
        redCount.count = chatmain.Network.friends.admittedList.Count;
        // Plays one sound effect while the chat is open and a different one while it is closed.
        AudioManager.instance.EffectSound_Play(chatmain.isOpen ? 10011 : 10012);
        OnEnable();
    }

    private void FriendIsOnLine(PlayerSocialData player)
    {
        var ipl = chatmain.Network.friends.friendList;
        // Only the first friend with a matching name is updated; with no match nothing changes.
        // The list view is not redrawn here.
        var tpl = ipl.Where(socialData => socialData.name == player.name).Take(1);
        var tpl2 = tpl.FirstOrDefault();
        if (tpl2 != null)
        {
            tpl2.isOnline = player.isOnline;
        }
    }

    private void OnEnable()
    {
        if (gameObject.activeSelf == false) { return; }
        // Clears the view and every section before refilling, so items are not duplicated across
        // rebuilds.
        listView.Clear();
        invite.list.Clear();
        friend.list.Clear();
        black.list.Clear();

        foreach (var data in chatmain.Network.friends.admittedList)
        {
            invite.list.Add(new ChatItemFriendInviteData(data));
        }
        foreach (var data in chatmain.Network.friends.friendList)
        {
            friend.list.Add(new ChatItemMyFriendData(data));
        }
        foreach (var data in chatmain.Network.friends.ignoreList)
        {
            black.list.Add(new ChatItemBlackData(data));
        }
        redCount.count = chatmain.Network.friends.admittedList.Count;
        // The order of these calls sets the section order: invites, then friends, then blocked. An
        // empty section adds nothing, and a folded one adds only its header.
        invite.RefreshAdd(listView.items);
        friend.RefreshAdd(listView.items);
        black.RefreshAdd(listView.items);
        listView.Refresh();
        // Scrolls back to the first item after every rebuild.
        listView.looplistView.MovePanelToItemIndex(0, 0);
    }

    public IEnumerator SetInviteCoroutine(string name, string facephoto, bool trueAddFalseDelete)
    {
        // The three wrappers differ only in the relation passed to SetSocial; the flag means add
        // when true and delete when false.
        yield return SetSocial(name, facephoto, Relations.Invite, trueAddFalseDelete);
    }

    public IEnumerator SetFriendCoroutine(string name, string facephoto, bool trueAddFalseDelete)
    {
        yield return SetSocial(name, facephoto, Relations.Friend, trueAddFalseDelete);
    }

    public IEnumerator SetBlackCoroutine(string name, string facephoto, bool trueAddFalseDelete)
    {
        yield return SetSocial(name, facephoto, Relations.Black, trueAddFalseDelete);
    }

    public IEnumerator SetSocial(string name, string facephoto, Relations type, bool sure)
    {
        yield return chatmain.Network.SetSocial(name, type, sure);
        // If the reply's error code fails the check, stops without touching the local lists.
        if (MessageErrorCodeManager.instance.CheckReturnSucess(chatmain.Network.social.errorCode.ToString(), MessageBoxPos.Chat) == false) { yield break; }
        // operationType 0 is the add case in the switch below. Only then is a record built, from
        // the reply's target fields and the caller's photo; otherwise social stays null and is
        // never added.
        PlayerSocialData social = chatmain.Network.social.operationType == 0 ? new PlayerSocialData(
            chatmain.Network.social.targetName,
            chatmain.Network.social.isTargetOnline,
            chatmain.Network.social.isTureFriend,
            facephoto) : null;

        // Removes every entry with the requested name, walking backward so that RemoveAt does not
        // skip the element after a removed one.
        var remove = new Action<List<PlayerSocialData>>((l) =>
        {
            for (int i = l.Count - 1; i >= 0; i--)
            {
                if (l[i].name == name)
                {
                    l.RemoveAt(i);
                }
            }
        });
        // The switch uses the reply's socialType, not the requested type. Invite: an add puts the
        // player in friends, and the pending invite is removed in both cases. Friend: an add also
        // clears that player's pending invite, and a remove drops them from friends. Black: adds
        // to or removes from the ignore list.
        switch ((Relations)chatmain.Network.social.socialType)
        {
            case Relations.Invite:
                if (chatmain.Network.social.operationType == 0)
                {
                    chatmain.Network.friends.friendList.Add(social);
                }
                remove(chatmain.Network.friends.admittedList);
                break;
            case Relations.Friend:
                if (chatmain.Network.social.operationType == 0)
                {
                    chatmain.Network.friends.friendList.Add(social);
                    remove(chatmain.Network.friends.admittedList);
                }
                else
                {
                    remove(chatmain.Network.friends.friendList);
                }
                break;
            case Relations.Black:
                if (chatmain.Network.social.operationType == 0)
                {
                    chatmain.Network.friends.ignoreList.Add(social);
                }
                else
                {
                    remove(chatmain.Network.friends.ignoreList);
                }
                break;
        }

        // Once the local lists are updated, rebuilds this view, refreshes the player list and
        // hides the player info panel.
        OnEnable();
        chatmain.PlayerList.OnEnable();
        chatmain.PlayerInfo.gameObject.SetActive(false);
    }
}
