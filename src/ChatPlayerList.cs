/*
 * Lists the members of the room open in the message pane, fetching them through the room's
 * GetPlayerList first. When the room is a group owned by the player, other members get kick rows
 * and friends not yet in the group get invite rows. OnPlayerChange updates one listed member in
 * place and redraws only if the list is visible.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// Members of the open room; the owner of a group also gets kick buttons on members and invite rows for
/// friends not yet in it.
/// </summary>
public class ChatPlayerList : MonoBehaviour
{
    [SerializeField]
    private ChatMain chatmain;
    [SerializeField]
    private LoopListView listView;

    public void OnEnable()
    {
        if (gameObject.activeSelf == false || chatmain.Room.roomData == null) { return; }
        StartCoroutine(Load(chatmain.Room.roomData));
    }

    private IEnumerator Load(ChatRoomData room)
    {
        // Show runs with the room captured here even if another room was opened while waiting.
        yield return room.GetPlayerList();
        Show(room);
    }

    private void Show(ChatRoomData room)
    {
        string me = User.instance.userData.NickName;
        GroupRoomData group = room as GroupRoomData;
        // Ownership is decided by nickname against the lord name the last player-list reply set.
        bool isLord = group != null && room.lordName == me;
        List<ILoopListItemData> items = new List<ILoopListItemData>();
        foreach (PlayerChatData player in room.playerList)
        {
            // The owner's own row stays a plain row, so there is no kick button on themself.
            items.Add(isLord && player.name != me ? new ChatItemGroupEditPlayerData(player, group.groupID) : (ILoopListItemData)new ChatItemOnlyPlayerData(player));
        }
        if (isLord)
        {
            // Friends are matched to members by name; e.g. friends A, B with members A, C adds an
            // invite row only for B.
            foreach (PlayerSocialData friend in chatmain.Network.friends.friendList.Where(f => room.playerList.All(p => p.name != f.name)))
            {
                items.Add(new ChatItemGroupEditAddFriendData(friend, group.groupID));
            }
        }
        listView.Load(items);
    }

    public void OnPlayerChange(PlayerChatData player)
    {
        ChatRoomData room = chatmain.Room.roomData;
        // Only players already in the list are replaced; an unknown name, or no open room, is
        // ignored.
        int index = room == null ? -1 : room.playerList.FindIndex(p => p.name == player.name);
        if (index < 0) { return; }
        room.playerList[index] = player;
        if (gameObject.activeInHierarchy)
        {
            Show(room);
        }
    }
}
