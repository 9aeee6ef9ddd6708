using System.Collections;
using System.Collections.Generic;
using Assets.Script;
using UnityEngine;

/// <summary>
/// Gift notice flags for the lobby, and the server push settings of the chat (the device push
/// service plus the switches kept on the server, private chat and one per group).
/// </summary>
public class NotifyCenter
{
    static NotifyCenter m_instance;

    public bool SendGiftMessage;
    public bool SendGiftTimeout;
    MainStageUI m_ShownUI;
    bool m_Shown;
    int m_ShownCount;

    public static bool isPushPlayer;
    static string m_PlayerGuid = string.Empty;
    static Dictionary<int, bool> m_GroupNotify = new Dictionary<int, bool>();

    public static NotifyCenter instance
    {
        get
        {
            if (m_instance == null)
            {
                m_instance = new NotifyCenter();
            }
            return m_instance;
        }
    }

    /// <summary>
    /// Keeps the lobby's gift notice mark (and its count) in step with SendGiftMessage.
    /// </summary>
    public void Update(float dt)
    {
        if (!UIManager.instance.IsUIExist<MainStageUI>())
        {
            return;
        }
        MainStageUI ui = UIManager.instance.GetUI<MainStageUI>();
        int count = User.instance.sendGiftData.NeedAnswer;
        if (ui != m_ShownUI || SendGiftMessage != m_Shown || count != m_ShownCount)
        {
            m_ShownUI = ui;
            m_Shown = SendGiftMessage;
            m_ShownCount = count;
            ui.EnableNotifySendGift(SendGiftMessage);
        }
    }

    public static void ServerPushNotifyInit(string playerGuid)
    {
        m_PlayerGuid = playerGuid;
        if (UtilityConfig.IsServerPush)
        {
            PushNotifyService.startService();
            isPushPlayer = PushNotifyService.isServiceStart();
            ServerPushNotifySet(true);
        }
    }

    /// <summary>
    /// Off while the game is in the background (local reminders are used then), on again after.
    /// </summary>
    public static void ServerPushNotifySet(bool on)
    {
        if (isPushPlayer)
        {
            PushNotifyService.setPushOption(m_PlayerGuid, UtilityConfig.PushNotifyServiceURL(), !on, false, AlertAudioName());
        }
    }

    public static void SetAlertAudio()
    {
        PushNotifyService.setAlertAudio(AlertAudioName());
    }

    static string AlertAudioName()
    {
        return ((SystemSettingUI.NotifySound)PlayerPrefs.GetInt("NotifySound", 0)).ToString();
    }

    /// <summary>
    /// Keeps a switch for each group in the list (on for a new group) and drops the others.
    /// </summary>
    public static void UpdateGroupNotifyList(IEnumerable groupList)
    {
        Dictionary<int, bool> groups = new Dictionary<int, bool>();
        foreach (ChannelInfo group in groupList)
        {
            groups[group.channelID] = PushNotify_GetGroupChatNotify(group.channelID);
        }
        m_GroupNotify = groups;
    }

    public static bool PushNotify_GetGroupChatNotify(int groupID)
    {
        bool on;
        return !m_GroupNotify.TryGetValue(groupID, out on) || on;
    }

    public static void PushNotify_ChangeGroupNotify(int groupID, bool on)
    {
        m_GroupNotify[groupID] = on;
        PushNotifyService.saveGroupAudio(groupID.ToString(), !on);
        SendPushSwitch(true, groupID, on);
    }

    public static void PushNotify_ChangePrivateNotify(bool on)
    {
        SendPushSwitch(false, 0, on);
    }

    static void SendPushSwitch(bool isGroup, int groupID, bool on)
    {
        CChatPushRequest request = new CChatPushRequest();
        request.setGroupChat(isGroup);
        request.setGroupID(groupID);
        request.setPushNotify(on);
        MessageHandler.instance.send(MessageTypeID.C_CHAT_PUSH_NOTIFY_REQUEST, request);
    }

    /// <summary>
    /// Reads the switches kept on the server.
    /// </summary>
    public static void Send_PushNotify_GetNotifySwitch()
    {
        MessageHandler.instance.send(MessageTypeID.C_CHAT_PUSH_NOTIFY_STATUS_REQUEST, MessageTypeID.S_CHAT_PUSH_NOTIFY_STATUS_RESPONSE, null, obj =>
        {
            SPrivateChatPushStatusResponse response = obj as SPrivateChatPushStatusResponse;
            if (response == null || !MessageErrorCodeManager.instance.CheckReturnSucess(response.getErrorCode().ToString(), MessageBoxPos.Msg))
            {
                return;
            }
            SystemSettingUI.mPrivateChatNotifySwitch = response.getisPushNotify();
            if (response.getGroupPushStatus() != null)
            {
                foreach (KeyValuePair<int, bool> pair in response.getGroupPushStatus())
                {
                    m_GroupNotify[pair.Key] = pair.Value;
                }
            }
        });
    }
}
