/*
 * Central hub of the chat UI, holding the chat sub-panels, network and SQLite store and exposing
 * them through a static instance that chat items reach. Start hooks up the Tab hotkey and the
 * lobby chat button, then initializes the store, network, channel, talk, service, group, friend
 * and room in sequence. It then registers a broadcast listener for player updates, publishes
 * instance, and schedules HideChat three seconds later. OnOpenOrClose and setGaameListActive
 * together decide whether ChatSwitch shows in the new layout, based on the chat's open state and
 * the game list state.
 */
using System;
using System.Collections;
using MineRelSource.P31RestKit;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// A concrete subclass lets Unity serialize an event that carries a ChatMessageRecords.
/// </summary>
[Serializable]
public class ChatMessageEvent : UnityEngine.Events.UnityEvent<ChatMessageRecords>{}

public class ChatMain : MonoBehaviour
{
    [SerializeField]
    private ChatChannel channel;
    [SerializeField]
    private ChatTalk talk;
    [SerializeField]
    private ChatGroup group;
    [SerializeField]
    private ChatFriend friend;
    [SerializeField]
    private ChatRoom room;
    [SerializeField]
    private ChatPrivateRoom privateRoom;
    [SerializeField]
    private ChatGroupRoom groupRoom;
    [SerializeField]
    private ChatService service;
    [SerializeField]
    private ChatPlayerList playerList;
    [SerializeField]
    private PlayerInfoWindow playerInfo;
    [SerializeField]
    private ChatNetwork network;
    [SerializeField]
    private ChatSQLite sql;
    [SerializeField]
    private Button OpenButton;
    [SerializeField]
    private Button CloseButton;    
    public Animator FarmAniContrl;
    public Animator ChatContentGroup;
    public GameObject ChatSwitch;
    public GameObject LobbyChatNotifyCountObj;
    public Animator ChatContentGroup_Animator;

    /// <summary>
    /// Set only at the end of Start, after every Init has finished, so ChatMain.instance is null
    /// until then.
    /// </summary>
    public static ChatMain instance { get; private set; }
    public ChatChannel Channel { get { return this.channel; } }
    public ChatTalk Talk { get { return this.talk; } }
    public ChatGroup Group { get { return this.group; } }
    public ChatFriend Friend { get { return this.friend; } }
    public ChatService Service { get{ return this.service; } }
    public ChatRoom Room { get { return this.room; } }
    public ChatPrivateRoom PrivateRoom { get { return this.privateRoom; } }
    public ChatGroupRoom GroupRoom { get { return this.groupRoom; } }
    public ChatPlayerList PlayerList {  get { return this.playerList;} }
    public PlayerInfoWindow PlayerInfo { get { return this.playerInfo; } }
    public ChatNetwork Network { get { return this.network; } }
    public ChatSQLite SQL { get { return this.sql; } }
    public bool isOpen { get; private set; }

    /// <summary>
    /// Stores the game list state so that closing the chat can choose ChatSwitch visibility, even
    /// when setGaameListActive was called while the chat was open.
    /// </summary>
    private bool isGaameListActive = true;

    public void OnOpenOrClose(bool trueOpenFalseClose)
    {
        this.isOpen = trueOpenFalseClose;
        if (trueOpenFalseClose)
        {
            // Opening cancels a HideChat still pending from Start, so the close triggers don't
            // fire on an opened chat.
            CancelInvoke("HideChat");
            FarmAniContrl.SetTrigger("Open");
            ChatContentGroup.SetTrigger("Page1");
            if (MainStageUI.isNewUIUX)
            {
                GameObjectUtil.SetGobjActive(ChatSwitch, true);
            }
        }
        else
        {
            if (MainStageUI.isNewUIUX)
            {
                // In the new layout, a closed chat shows ChatSwitch only while the game list is
                // inactive.
                if (isGaameListActive)
                {
                    GameObjectUtil.SetGobjActive(ChatSwitch, false);
                }
                else
                {
                    GameObjectUtil.SetGobjActive(ChatSwitch, true);
                }
            }
            
        }

        HotKeyManager.ChatInput = trueOpenFalseClose;

		if (trueOpenFalseClose) {
			UIManager.instance.HideUI<RemindChatWindow>();
		}
    }

    public void OnDrag(BaseEventData data)
    {
        PointerEventData pointer = data as PointerEventData;
        RectTransform rectTransform = pointer.pointerDrag.transform.parent as RectTransform;
        // Scaling by Vector2.up keeps only the vertical part of the pointer delta, so the parent
        // panel slides up and down only.
        rectTransform.anchoredPosition += Vector2.Scale(pointer.delta, Vector2.up);
        // y is held between -300 and 300; at 290, a drag of +25 gives 315, which is clamped to
        // 300.
        if (rectTransform.anchoredPosition.y > 300f) rectTransform.anchoredPosition = new Vector2(rectTransform.anchoredPosition.x, 300f);
        if (rectTransform.anchoredPosition.y < -300f) rectTransform.anchoredPosition = new Vector2(rectTransform.anchoredPosition.x, -300f);        
    }

    public void setGaameListActive(bool swi)
    {
        // While the chat is open the switch is left as it is, but the flag is still stored for the
        // next close.
        if (!isOpen)
        {
            if (swi)
            {
                GameObjectUtil.SetGobjActive(ChatSwitch, false);
            }
            else
            {
                GameObjectUtil.SetGobjActive(ChatSwitch, true);
            }
        }
        isGaameListActive = swi;
    }
    private IEnumerator Start()
    {
        if (MainStageUI.isNewUIUX)
        {
            if (LobbyChatNotifyCountObj != null)
            {
                if (UIManager.instance.IsUIExist<MainStageUI>())
                {
                    MainStageUI tMainStageUI = UIManager.instance.GetUI<MainStageUI>();
                    if (tMainStageUI != null)
                    {
                        // In the new layout the notify-count object is moved under MainStageUI's
                        // chat button. Without a MainStageUI it is hidden, as it is in the old
                        // layout.
                        LobbyChatNotifyCountObj.transform.SetParent(tMainStageUI.getChatBtnObj.transform);
                    }
                }
                else
                {
                    GameObjectUtil.SetGobjActive(LobbyChatNotifyCountObj, false);
                }
            }
        }
        else
        {
            GameObjectUtil.SetGobjActive(LobbyChatNotifyCountObj, false);
        }
        
        // Tab presses the open or close button depending on isOpen, so whatever those buttons'
        // onClick is wired to runs.
        HotKeyManager.MainHotKey[HotKeyManager.HotKey.Tab] = () =>
        {
            if (!this.isOpen)
            {
                OpenButton.onClick.Invoke();
            }
            else
            {
                CloseButton.onClick.Invoke();
            }
        };

        if (MainStageUI.isNewUIUX)
        {
            GameObjectUtil.SetGobjActive(ChatSwitch, false);
            if (UIManager.instance.IsUIExist<MainStageUI>())
            {
                UIManager.instance.GetUI<MainStageUI>().SetChatBtnFunction(() => { OnOpenOrClose(true); });
            }
        }
        else
        {
            GameObjectUtil.SetGobjActive(ChatSwitch, true);
        }
        // Each coroutine Init is awaited before the next one starts; network.init and room.Init
        // are called without waiting.
        yield return this.sql.Init();

        this.network.init();

        yield return this.channel.Init();
        yield return this.talk.Init();
        yield return this.service.Init();
        yield return this.group.Init();
        yield return this.friend.Init();
        
        this.room.Init();

        // Each S_TIMER_UPDATE_PLAYER_INFO broadcast is cast to ChatChannelDataMessage, and every
        // player in it is passed to PlayerList.OnPlayerChange.
        MessageHandler.instance.AddBoradcastListener(MessageTypeID.S_TIMER_UPDATE_PLAYER_INFO, o =>
        {

            ChatChannelDataMessage msg = o as ChatChannelDataMessage;

            foreach (PlayerChatData chatPlayer in msg.playerList)
            {

                this.PlayerList.OnPlayerChange(chatPlayer);

            }

        });

        if (MainStageUI.isNewUIUX)
        {
            bool isFromOfflineAuto = false;
            if (UIManager.instance.IsUIExist<MainStageUI>())
            {
                // The backFromOfflineAuto flag is read once and reset. When it was set, the game
                // list is treated as inactive, which shows ChatSwitch while the chat is closed.
                isFromOfflineAuto = UIManager.instance.GetUI<MainStageUI>().backFromOfflineAuto;
                UIManager.instance.GetUI<MainStageUI>().backFromOfflineAuto = false;
            }
            if (isFromOfflineAuto)
            {
                setGaameListActive(false);
            }
        }

        instance = this;

        // Three seconds after setup, HideChat fires its close triggers unless OnOpenOrClose(true)
        // cancels it first.
        Invoke("HideChat", 3);
    }

    private void HideChat()
    {
        FarmAniContrl.SetTrigger("Close");
        ChatContentGroup.SetTrigger("Reset");
    }
}
