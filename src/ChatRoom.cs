/*
 * Shows one room's lines at a time: LoadMessage switches roomData and fills the list, and
 * OnMessage appends later lines that belong to that room. Channel history comes from the server,
 * while group and private history comes from the SQL store, which also gets the read time so the
 * talk list badges drop. Sending goes through the room data; the pane itself adds no line.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The message pane shared by the channel, group and private rooms: it lists the open room's lines,
/// appends new ones and sends what the player types, picks or stickers.
/// </summary>
public class ChatRoom : MonoBehaviour
{
    [SerializeField]
    private ChatMain chatmain;
    [SerializeField]
    private LoopListView listView;
    [SerializeField]
    private InputField input;
    [SerializeField]
    private ChatLoopListRemind remind;

    public ChatRoomData roomData { get; private set; }

    public void Init()
    {
        chatmain.Network.onMessage.AddListener(OnMessage);
    }

    /// <summary>
    /// No room yet (the channel pane shown before the channel is joined) loads nothing.
    /// </summary>
    public IEnumerator LoadMessage(ChatRoomData room)
    {
        if (room == null) { yield break; }
        // Set before waiting so a later LoadMessage can replace it, which the check after the wait
        // detects.
        roomData = room;
        List<ILoopListItemData> items;
        if (room is ChannelRoomData)
        {
            var request = new CGetPublicLatestMessagesRequest();
            request.setChannelID((room as ChannelRoomData).channel);
            var send = new MessageHandler.Send<SangoGame.SGetPublicLatestMessagesResponse>(MessageTypeID.C_GET_PUBLIC_LATEST_MESSAGES_REQUEST, request);
            yield return send;
            // A reply for a room that is no longer open is dropped rather than overwriting the
            // newer room's list.
            if (roomData != room) { yield break; }
            items = send.result.getLatestMessages().Select(m => (ILoopListItemData)new ChatMessageRecords(m, TalkType.Channel)).ToList();
        }
        else
        {
            items = chatmain.SQL.LoadMessage(room.talkID).Cast<ILoopListItemData>().ToList();
            // Opening a stored talk marks it read up to the current game time, then the talk list
            // recounts unread lines.
            chatmain.SQL.SetReadTime(room.talkID, User.instance.GameTime);
            chatmain.Talk.OnEnable();
        }
        remind.Set(null);
        listView.Load(items);
        // int.MaxValue scrolls to the last line.
        listView.looplistView.MovePanelToItemIndex(int.MaxValue, 0);
    }

    public void Refresh()
    {
        listView.Refresh();
    }

    private void OnMessage(ChatMessageRecords record)
    {
        // Both talkID and type must match, so a private talk whose player name looks like a
        // channel number stays apart.
        if (roomData == null || record.talkID != roomData.talkID || record.GetTalkType() != roomData.type) { return; }
        // Lines only count as read when the chat is open and this pane is visible; otherwise the
        // talk list keeps them as unread.
        if (roomData.type != TalkType.Channel && chatmain.isOpen && gameObject.activeInHierarchy)
        {
            chatmain.SQL.SetReadTime(roomData.talkID, record.nowTime);
            chatmain.Talk.OnEnable();
        }
        listView.items.Add(record);
        listView.Refresh();
        // Own lines jump the view to the end; others leave the scroll alone and show a reminder
        // instead.
        if (record.name == User.instance.userData.NickName)
        {
            listView.looplistView.MovePanelToItemIndex(int.MaxValue, 0);
        }
        else
        {
            remind.Set(record.name + ": " + record.words);
        }
    }

    public void OnSend()
    {
        // Trim is used only for the emptiness test; the untrimmed text is what gets sent.
        if (roomData == null || string.IsNullOrEmpty(input.text.Trim())) { return; }
        roomData.Send(input.text);
        input.text = string.Empty;
    }

    public void OnEmoticon(string emoticon)
    {
        input.text += emoticon;
    }

    public void OnSticker(string sticker)
    {
        if (roomData == null) { return; }
        // A sticker goes out as its name in brackets: "smile" becomes "[smile]".
        roomData.Send("[" + sticker + "]");
        StickerManager.SaveStickerHistory(sticker);
    }
}
