/*
 * A loop-list row for one player. Set fills the name, cut by NickNameDefaultFormat at 16, and the
 * avatar from the bound data. Each button handler starts a coroutine that acts on that player's
 * name and face photo. Friend, invite and block changes go to the serialized ChatFriend. Group
 * kick and invite send a GroupMessage and, once the send finishes, refresh the player list through
 * ChatMain.instance.
 */
using SuperScrollView;
using UnityEngine;
using UnityEngine.UI;

public class ChatItemPlayer : MonoBehaviour, ILoopListItem
{
    [SerializeField]
    private Text name;
    [SerializeField]
    private Image head;
    [SerializeField]
    private ChatFriend friend;
    [SerializeField]
    private ChatPlayerList playerList;
    /// <summary>
    /// Holds the last bound item; every handler reads playerData from it, so each assumes Set has
    /// already run.
    /// </summary>
    private ChatItemPlayerData data;
    [SerializeField] private PlayerInfoWindow playerInfoWindow;

    void ILoopListItem.Set(ILoopListItemData itemData)
    {
        this.data = itemData as ChatItemPlayerData;
        this.name.text = User.NickNameDefaultFormat(this.data.playerData.name, 16);
        this.head.sprite = User.instance.Get_Sprite_Facephoto(this.data.playerData.facephoto);
        // Turning the object off and on again re-runs OnDisable/OnEnable on it and its children,
        // so a recycled row restarts for the new player.
        this.gameObject.SetActive(false);
        this.gameObject.SetActive(true);
    }

    public void OnPlayerInfo()
    {
        StartCoroutine(ChatMain.instance.PlayerInfo.Show(this.data.playerData.name));
    }

    public void OnFriendDelete()
    {
        StartCoroutine(this.friend.SetFriendCoroutine(this.data.playerData.name, this.data.playerData.facephoto, false));
    }

    public void OnFriendInviteSet(bool trueAddfalseDelete)
    {
        // The add-or-delete flag is passed to ChatFriend unchanged, together with the player's
        // name and photo.
        StartCoroutine(this.friend.SetInviteCoroutine(this.data.playerData.name, this.data.playerData.facephoto, trueAddfalseDelete));
    }

    public void OnBlackDelete()
    {
        StartCoroutine(this.friend.SetBlackCoroutine(this.data.playerData.name, this.data.playerData.facephoto,false));
    }

    public void OnGroupDelete()
    {
        StartCoroutine(OnGroupDeleteCoroutine());
    }

    System.Collections.IEnumerator OnGroupDeleteCoroutine()
    {
        // Only rows bound to ChatItemGroupEditPlayerData carry a groupID, and the kick lists just
        // this one player name.
        ChatItemGroupEditPlayerData player = this.data as ChatItemGroupEditPlayerData;
        MessageHandler.Send<GroupMessage> delete = new MessageHandler.Send<GroupMessage>
        (
                MessageTypeID.C_KICK_MEMBER,
                new GroupMessage(player.groupID, new System.Collections.Generic.List<string>() { data.playerData.name })
        );
        // Waiting on the send keeps the list refresh below from running before the send has
        // finished.
        yield return delete;
        ChatMain.instance.PlayerList.OnEnable();
    }

    public void OnGroupInvite()
    {
        StartCoroutine(OnGroupInviteCoroutine());
    }

    System.Collections.IEnumerator OnGroupInviteCoroutine()
    {
        // The local user's nickname and face photo go in as the sender, with an empty string in
        // the third slot and this row's player as the only invitee.
        ChatItemGroupEditAddFriendData player = this.data as ChatItemGroupEditAddFriendData;
        MessageHandler.Send<GroupMessage> invite = new MessageHandler.Send<GroupMessage>(MessageTypeID.C_INVITE_GROUP,
            new GroupMessage(player.groupID, User.instance.userData.NickName, string.Empty, User.instance.userData.FacePhoto, new System.Collections.Generic.List<string>() { data.playerData.name })
        );
        yield return invite;

        ChatMain.instance.PlayerList.OnEnable();
    }
}
