/*
 * Runs the settings panel. `init` looks up the child controls once and wires their click handlers.
 * Each `showUI` refreshes the toggle visuals from `AudioManager`, the static `ChatSound` flag and
 * `RemindChatWindow.IsChatRemind`, then registers `esc` with `HotKeyManager.Escmanger`. Each
 * switch has Open and Close children that share one handler, which flips the setting and shows the
 * child that matches the new value. A notification-sound picker fills an `InfiniteScroll` from
 * string-table names and saves the chosen index to PlayerPrefs under "NotifySound". Character
 * switching and logout each go through a yes/no `MessageBoxUI` dialog first.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using UnityEngine.Events;
using UnityEngine.EventSystems;
public class SystemSettingUI : UIBase
{
    /// <summary>
    /// Display order of the notification sounds. A member's position is the index stored in
    /// PlayerPrefs "NotifySound". `Initscrolldata` turns each member, via
    /// `CommonFunc.GetStringValue`, into an int key for `StringTable_AMFConfig` to get its list
    /// label.
    /// </summary>
    public enum NotifySound
    {
        [StringValue("1901035")] Default0,
        [StringValue("1901036")] Default1,
        [StringValue("1901037")] Default2,
        [StringValue("1901038")] Default3,
        [StringValue("1901039")] Default4,
        [StringValue("1901040")] Default5,
        [StringValue("1901041")] Default6,
        [StringValue("1901042")] Default7,
        [StringValue("41307")] Default8,
        [StringValue("1901043")] Default9,
    }
    /// <summary>
    /// Display names of the `NotifySound` members, filled once on the first opening of the picker.
    /// Its indices line up with the enum order and with the saved PlayerPrefs value.
    /// </summary>
    List<String> Notifysoundlist = new List<string>();
    /// <summary>
    /// Backing field of `ChatSound`. It is static, so the value is shared by every instance and
    /// survives the panel being hidden. Writing it directly skips the `NotifyCenter` push that the
    /// `ChatSound` setter does.
    /// </summary>
    public static bool mPrivateChatNotifySwitch;
    GameObject m_gSystemSettingUI;
    GameObject m_Button_Close;

    GameObject m_Mask;

    GameObject m_SelectMusicBtn;
    Text m_textSelectMusicBtn;

    GameObject m_MusicBtn;
    GameObject m_MusicOpen;
    GameObject m_MusicClose;

    GameObject m_SoundBtn;
    GameObject m_SoundOpen;
    GameObject m_SoundClose;

    GameObject m_FullScreenBtn;
    GameObject m_FullScreenOpen;
    GameObject m_FullScreenClose;

    GameObject m_CharacterBtn;
    GameObject m_LogoutBtn;
    GameObject m_ChatNotifyBtn;
    GameObject m_ChatNotifyOpen;
    GameObject m_ChatNotifyClose;

    GameObject m_EcoBtn;
    GameObject m_NotifySoundBtn;
    GameObject m_SelectMusicWindow;
    GameObject m_SelectNotifySoundWindow;
    GameObject m_ChatRemindBtn;
    GameObject m_ChatRemindOpen;
    GameObject m_ChatRemindClose;
    GameObject m_GuideBtn;
    GameObject m_FriendBtn;
    /// <summary>
    /// Grid inside the notification-sound window; `Init` and `CreateItems` run on it only while
    /// `isInited` is false.
    /// </summary>
    InfiniteScroll scroll;
    GameObject m_notifyConfirm;
    GameObject m_notifymask;
    GameObject m_notifyclose ;
    /// <summary>
    /// Last choice recorded by `SetMusic`. It is static and starts as `LOOP`, and `SetMusic` also
    /// stores `LOOP` for any value it doesn't list.
    /// </summary>
    public static SystemMusic CurrentBackgroundMusic = SystemMusic.LOOP;
    public SystemSettingUI()
        : base(Layer.Third)
    {
    }

    /// <summary>
    /// Must run before `showUI`, because it resolves the child objects that `Setting_All_Switch`
    /// and the handlers use. They are found by name through `GameObjectUtil`, or by fixed paths
    /// through `transform.Find`. Each Open/Close pair gets the same handler, so a click on
    /// whichever child is visible toggles the setting.
    /// </summary>
    public override void init()
    {
        m_gSystemSettingUI = UIGameObject;
        m_SelectMusicWindow = GameObjectUtil.FindChildGameObjectByName(m_gSystemSettingUI, "SelectGameUI");
        m_SelectNotifySoundWindow = GameObjectUtil.FindChildGameObjectByName(m_gSystemSettingUI, "SelectNotifySound");
        m_Button_Close = GameObjectUtil.FindChildGameObjectByName(m_gSystemSettingUI, "CloseBtn");
        m_Mask = m_gSystemSettingUI.transform.Find("BG/Mask").gameObject;
        m_SelectMusicBtn = GameObjectUtil.FindChildGameObjectByName(this.m_gSystemSettingUI, "SelectMusicBtn");
        m_textSelectMusicBtn = m_SelectMusicBtn.transform.Find("Text").GetComponent<Text>();

        m_MusicBtn = GameObjectUtil.FindChildGameObjectByName(this.m_gSystemSettingUI, "MusicBtn");
        m_MusicOpen = m_MusicBtn.transform.Find("Open").gameObject;
        m_MusicClose = m_MusicBtn.transform.Find("Close").gameObject;

        m_SoundBtn = GameObjectUtil.FindChildGameObjectByName(this.m_gSystemSettingUI, "SoundBtn");
        m_SoundOpen = m_SoundBtn.transform.Find("Open").gameObject;
        m_SoundClose = m_SoundBtn.transform.Find("Close").gameObject;

        m_CharacterBtn = GameObjectUtil.FindChildGameObjectByName(this.m_gSystemSettingUI, "CharacterBtn");
        m_LogoutBtn = GameObjectUtil.FindChildGameObjectByName(this.m_gSystemSettingUI, "LogoutBtn");
        m_ChatNotifyBtn = GameObjectUtil.FindChildGameObjectByName(this.m_gSystemSettingUI, "ChatNotifyBtn");
        m_ChatNotifyOpen = m_ChatNotifyBtn.transform.Find("Open").gameObject;
        m_ChatNotifyClose = m_ChatNotifyBtn.transform.Find("Close").gameObject;
        m_NotifySoundBtn = GameObjectUtil.FindChildGameObjectByName(m_gSystemSettingUI, "NotifySoundBtn");
        // These parts are found by path relative to the notification-sound window, so they depend
        // on the SelectNotifySound child layout.
        scroll = m_SelectNotifySoundWindow.transform.Find("ScrollGrid").GetComponent<InfiniteScroll>();
        m_notifyConfirm = m_SelectNotifySoundWindow.transform.Find("ConfirmBtn").gameObject;
        m_notifymask = m_SelectNotifySoundWindow.transform.Find("Mask").gameObject;
        m_notifyclose = m_SelectNotifySoundWindow.transform.Find("CloseBtn").gameObject;

        m_ChatRemindBtn = GameObjectUtil.FindChildGameObjectByName(this.m_gSystemSettingUI, "RemindSwitchBtn");
        m_ChatRemindOpen = m_ChatRemindBtn.transform.Find("RemindSwitchBtn_Open").gameObject;
        m_ChatRemindClose = m_ChatRemindBtn.transform.Find("RemindSwitchBtn_Close").gameObject;

        // Both branches look up `GuideBtn` and `FriendBtn`. Only the new layout shows them and
        // attaches listeners; in the old layout they stay hidden and unwired.
        if (MainStageUI.isNewUIUX)
        {
            m_GuideBtn = GameObjectUtil.FindChildGameObjectByName(this.m_gSystemSettingUI, "GuideBtn");
            m_FriendBtn = GameObjectUtil.FindChildGameObjectByName(this.m_gSystemSettingUI, "FriendBtn");
            GameObjectUtil.SetGobjActive(m_GuideBtn, true);
            GameObjectUtil.SetGobjActive(m_FriendBtn, true);
            EventTriggerListener.Get(m_GuideBtn).onClick += (go) =>
            {
                // This panel hides only inside the load callback, after `GuideUI` exists and its
                // text has been run through `StringTools.StringTableConver`.
                UIManager.instance.AsyShowUI<GuideUI>((b) =>
                {
                    StringTools.StringTableConver(UIManager.instance.GetUI<GuideUI>(true).UIGameObject);
                    hideUI();
                });
            };
            ButtonEffectSoundListener.SetButtonSound(m_GuideBtn, EffectSound.UI_Close, EffectSound.UI_Choose);

            EventTriggerListener.Get(m_FriendBtn).onClick += (go) =>
            {
                // When inviting is limited, the limit message is shown and this panel stays open.
                // Otherwise `InviteFriendUI` is requested and this panel hides at once, without
                // waiting for the load.
                if (InstanceMaker<GameLimitInfo>.Instance.IsLimit(GameLimitInfo_AMFConfig.Instance.dataMap.PUSH_INVIT_FRIEND))
                {
                    InstanceMaker<GameLimitInfo>.Instance.ShowLimitMsg(GameLimitInfo_AMFConfig.Instance.dataMap.PUSH_INVIT_FRIEND);
                    return;
                }

                UIManager.instance.AsyShowUI<InviteFriendUI>(null);
                hideUI();
            };
            ButtonEffectSoundListener.SetButtonSound(m_FriendBtn, EffectSound.UI_Close, EffectSound.UI_Choose);
        }
        else
        {
            m_GuideBtn = GameObjectUtil.FindChildGameObjectByName(this.m_gSystemSettingUI, "GuideBtn");
            m_FriendBtn = GameObjectUtil.FindChildGameObjectByName(this.m_gSystemSettingUI, "FriendBtn");
            GameObjectUtil.SetGobjActive(m_GuideBtn, false);
            GameObjectUtil.SetGobjActive(m_FriendBtn, false);
        }

        // The close button and the background mask both use `CloseUI`, which clears every Esc
        // handler and not just `esc`.
        EventTriggerListener.Get(m_Button_Close).onClick += CloseUI;
        ButtonEffectSoundListener.SetButtonSound(m_Button_Close, EffectSound.UI_Close, EffectSound.UI_Choose);

        EventTriggerListener.Get(m_Mask).onClick += CloseUI;
        ButtonEffectSoundListener.SetButtonSound(m_Mask, EffectSound.UI_Close, EffectSound.None);

        EventTriggerListener.Get(m_MusicOpen).onClick += Music_Control;
        ButtonEffectSoundListener.SetButtonSound(m_MusicOpen, EffectSound.UI_Pick, EffectSound.None);

        EventTriggerListener.Get(m_MusicClose).onClick += Music_Control;
        ButtonEffectSoundListener.SetButtonSound(m_MusicClose, EffectSound.UI_Pick, EffectSound.None);

        EventTriggerListener.Get(m_SoundOpen).onClick += Sound_Control;
        ButtonEffectSoundListener.SetButtonSound(m_SoundOpen, EffectSound.UI_Pick, EffectSound.None);

        EventTriggerListener.Get(m_SoundClose).onClick += Sound_Control;
        ButtonEffectSoundListener.SetButtonSound(m_SoundClose, EffectSound.UI_Pick, EffectSound.None);

        EventTriggerListener.Get(m_ChatNotifyOpen).onClick += Chat_Control;
        ButtonEffectSoundListener.SetButtonSound(m_ChatNotifyOpen, EffectSound.UI_Pick, EffectSound.None);

        EventTriggerListener.Get(m_ChatNotifyClose).onClick += Chat_Control;
        ButtonEffectSoundListener.SetButtonSound(m_ChatNotifyClose, EffectSound.UI_Pick, EffectSound.None);

        EventTriggerListener.Get(m_CharacterBtn).onClick += CharacterList;
        ButtonEffectSoundListener.SetButtonSound(m_CharacterBtn, EffectSound.UI_Pick, EffectSound.None);

        EventTriggerListener.Get(m_LogoutBtn).onClick += Logout_Event;
        ButtonEffectSoundListener.SetButtonSound(m_LogoutBtn, EffectSound.UI_Pick, EffectSound.None);

        EventTriggerListener.Get(m_SelectMusicBtn).onClick += (GameObject e) =>
        {
            m_SelectMusicWindow.gameObject.SetActive(true);
            m_SelectMusicWindow.gameObject.GetComponent<SelectMusicUI>().AddEsc();
            AudioManager.instance.EffectSound_Play(EffectSound.UI_Pick);
        };

        // Every opening rebuilds or reloads the list and registers `MessageBoxEsc`, so Esc can
        // dismiss the picker.
        EventTriggerListener.Get(m_NotifySoundBtn).onClick += (go) =>
        {
            m_SelectNotifySoundWindow.gameObject.SetActive(true);
            Initscrolldata();
            HotKeyManager.Escmanger.Add(MessageBoxEsc);
            AudioManager.instance.EffectSound_Play(EffectSound.UI_Pick);
        };

        // Saves the index of the first entry whose `selected` flag is set, then calls
        // `NotifyCenter.SetAlertAudio`. For example, picking the third entry stores 2. With no
        // entry selected, PlayerPrefs keeps its old value and `SetAlertAudio` isn't called; the
        // window closes either way.
        EventTriggerListener.Get(m_notifyConfirm).onClick += (GameObject e) =>
        {
            for (int i = 0; i < NotifySoundEntry.Soundlist.Count; i++)
            {
                if (NotifySoundEntry.Soundlist[i].selected)
                {
                    PlayerPrefs.SetInt("NotifySound", i);
                    NotifyCenter.SetAlertAudio();
                    break;
                }
            }
            m_SelectNotifySoundWindow.gameObject.SetActive(false);
            HotKeyManager.Escmanger.Remove(MessageBoxEsc);
            AudioManager.instance.EffectSound_Play(EffectSound.UI_Pick);
        };

        // The mask and the close button dismiss the picker without saving the selection.
        EventTriggerListener.Get(m_notifymask).onClick += (GameObject e) =>
        {
            m_SelectNotifySoundWindow.gameObject.SetActive(false);
            HotKeyManager.Escmanger.Remove(MessageBoxEsc);
        };

        EventTriggerListener.Get(m_notifyclose).onClick += (GameObject e) =>
        {
            m_SelectNotifySoundWindow.gameObject.SetActive(false);
            HotKeyManager.Escmanger.Remove(MessageBoxEsc);
        };

        // The reminder switch follows the same shared-handler pattern as the other toggles.
        EventTriggerListener.Get(m_ChatRemindOpen).onClick += SetChatRemind;
        ButtonEffectSoundListener.SetButtonSound(m_ChatRemindOpen, EffectSound.UI_Pick, EffectSound.None);

        EventTriggerListener.Get(m_ChatRemindClose).onClick += SetChatRemind;
        ButtonEffectSoundListener.SetButtonSound(m_ChatRemindClose, EffectSound.UI_Pick, EffectSound.None);
    }

    /// <summary>
    /// Refreshes the trial lockout and every toggle from state held outside this panel on each
    /// show. It then adds `esc` again, since `esc` removes itself when it closes the panel.
    /// </summary>
    public override void showUI()
    {
        base.showUI();
        CheckTrial();
        Setting_All_Switch();

        HotKeyManager.Escmanger.Add(esc);
    }

    /// <summary>
    /// Esc handler for the panel. If `HotKeyManager.NowUse` is `KeyEsc`, the press is consumed by
    /// resetting it to none and the panel stays open. Otherwise the panel hides, plays the close
    /// sound and unregisters this handler.
    /// </summary>
    void esc()
    {
        if (HotKeyManager.NowUse == HotKeyManager.UseKey.KeyEsc)
        {
            HotKeyManager.NowUse = HotKeyManager.UseKey.none;
            return;
        }
        this.hideUI();
        AudioManager.instance.EffectSound_Play(EffectSound.UI_Close);
        HotKeyManager.Escmanger.Remove(esc);
    }

    /// <summary>
    /// Shared by the close button and the mask. Clearing `Escmanger` removes `esc` and
    /// `MessageBoxEsc` along with any other registered Esc handlers.
    /// </summary>
    void CloseUI(object obj)
    {
        this.hideUI();
        HotKeyManager.Escmanger.Clear();
    }
    /// <summary>
    /// The names are built only once. Each `NotifySound` member's string value is parsed to an int
    /// and looked up in `StringTable_AMFConfig`; a value that doesn't parse leaves the index at 0.
    /// The scroll is set up only on first use, while every call resets the content position and
    /// reloads the items.
    /// </summary>
    void Initscrolldata()
    {
        if (Notifysoundlist.Count <=0)
        {
            Array testArray = Enum.GetValues(typeof(NotifySound));
            for (int i = 0; i < testArray.Length; i++)
            {
                string str = CommonFunc.GetStringValue((NotifySound)testArray.GetValue(i));
                int index = 0;
                int.TryParse(str, out index);
                str = StringTable_AMFConfig.instance.GetString(index);
                Notifysoundlist.Add(str);
            }
        }
        GameObject content = scroll.transform.Find("Viewport/Content").gameObject;
        if (Notifysoundlist != null && Notifysoundlist.Count > 0)
        {
            if (!scroll.isInited)
            {
                // The row count is half the names, rounded up: 10 names give 5 rows, and 9 names
                // would give 4 + 1 = 5.
                int Count = Notifysoundlist.Count % 2 == 0 ? Notifysoundlist.Count / 2 : Notifysoundlist.Count / 2 + 1;
                scroll.Init((RectTransform)(ResourceCenter.instance.getResource("NotifySoundEntry", ".prefab", "Prefabs/UI/") as GameObject).transform, 6, Count);
                scroll.CreateItems();

                // Each created child entry gets its own `SoundDirectory` list built from the saved
                // choice. This happens only on the first setup; later openings only call
                // `ReloadAllItemData`.
                foreach (Transform child in content.transform)
                {
                    child.GetComponent<NotifySoundEntry>().Init(TurntoSoundDirectory());
                }
            }

            // Zeroing `anchoredPosition` puts the content back at its start position before the
            // reload.
            content.GetComponent<RectTransform>().anchoredPosition = new Vector2();
            scroll.ReloadAllItemData();
        }
    }

    /// <summary>
    /// Pairs each name with a flag that is true only at the index stored in PlayerPrefs
    /// "NotifySound", which defaults to 0. So the first sound counts as chosen when nothing was
    /// saved, and an index past the list's end marks no entry.
    /// </summary>
    List<SoundDirectory> TurntoSoundDirectory()
    {
        int On = PlayerPrefs.GetInt("NotifySound", 0);
        List<SoundDirectory> dire = new List<SoundDirectory>();
        for (int i = 0;i< Notifysoundlist.Count;i++)
        {
            bool Ison = i == On ? true : false;
            SoundDirectory soundDirectory = new SoundDirectory(Notifysoundlist[i], Ison);
            dire.Add(soundDirectory);
        }
        return dire;
    }
    /// <summary>
    /// Each pair shows exactly one of Open or Close, matching the current value.
    /// </summary>
    public void Setting_All_Switch()
    {
        m_MusicOpen.SetActive(AudioManager.instance.EnableBGM);
        m_MusicClose.SetActive(!AudioManager.instance.EnableBGM);

        m_SoundOpen.SetActive(AudioManager.instance.EnableSound);
        m_SoundClose.SetActive(!AudioManager.instance.EnableSound);

        m_ChatNotifyOpen.SetActive(ChatSound);
        m_ChatNotifyClose.SetActive(!ChatSound);

        m_ChatRemindOpen.SetActive(RemindChatWindow.IsChatRemind);
        m_ChatRemindClose.SetActive(!RemindChatWindow.IsChatRemind);
    }

    /// <summary>
    /// The setter stores the flag and forwards it to `NotifyCenter.PushNotify_ChangePrivateNotify`;
    /// the getter only reads the static field.
    /// </summary>
    public static bool ChatSound
    {
        get
        {
            return mPrivateChatNotifySwitch;
        }

        set
        {
            mPrivateChatNotifySwitch = value;
            NotifyCenter.PushNotify_ChangePrivateNotify(value);
        }
    }

    /// <summary>
    /// Maps the choice to a lobby BGM, treating unlisted values like `LOOP`, and records it in
    /// `CurrentBackgroundMusic`. The button label comes from `sMusic`'s string value, parsed to an
    /// int string-table key (0 when parsing fails). The label and stored choice update even during
    /// a game, but the music only changes outside one.
    /// </summary>
    public void SetMusic(SystemMusic sMusic)
    {
        BGM song;
        switch (sMusic)
        {
            case SystemMusic.MU01:
                CurrentBackgroundMusic = SystemMusic.MU01;
                song = BGM.Play_event_LobbyMU01;
                break;
            case SystemMusic.MU02:
                CurrentBackgroundMusic = SystemMusic.MU02;
                song = BGM.Play_event_LobbyMU02;
                break;
            case SystemMusic.MU03:
                CurrentBackgroundMusic = SystemMusic.MU03;
                song = BGM.Play_event_LobbyMU03;
                break;
            case SystemMusic.RANDOM:
                CurrentBackgroundMusic = SystemMusic.RANDOM;
                song = BGM.Lobby_MU_Random;
                break;
            case SystemMusic.LOOP:
                CurrentBackgroundMusic = SystemMusic.LOOP;
                song = BGM.Lobby_MU_Circle;
                break;
            default:
                CurrentBackgroundMusic = SystemMusic.LOOP;
                song = BGM.Lobby_MU_Circle;
                break;
        }
        string str = CommonFunc.GetStringValue(sMusic);
        int index = 0;
        int.TryParse(str, out index);
        m_textSelectMusicBtn.text = StringTable_AMFConfig.instance.GetString(index);
        if (!GameManager.instance.IsInGame())
        {
            AudioManager.instance.BGM_Change(song);
        }
    }

    void CheckTrial()   //檢查試玩帳號 狀態
    {
        // Either trial flag locks the character button. `interactable` is turned off, and so is
        // `raycastTarget`, so the `Image` stops receiving pointer raycasts. Otherwise both are
        // turned back on, because the same panel is shown again later.
        if (User.instance.trialAccount || LoginManager.instance.trialAccount_AutoRegister)
        {
            //Character
            m_CharacterBtn.GetComponent<Button>().interactable = false;
            m_CharacterBtn.GetComponent<Image>().raycastTarget = false;
        }
        else
        {
            //Character
            m_CharacterBtn.GetComponent<Button>().interactable = true;
            m_CharacterBtn.GetComponent<Image>().raycastTarget = true;
        }
    }
    //*******音樂***********
    void Music_Control(object obj)
    {
        // Shared by the Open and Close children: flips `EnableBGM`, then shows the child for the
        // new value.
        AudioManager.instance.EnableBGM = !AudioManager.instance.EnableBGM;
        m_MusicOpen.SetActive(AudioManager.instance.EnableBGM);
        m_MusicClose.SetActive(!AudioManager.instance.EnableBGM);
    }
    void Sound_Control(object obj)
    {
        // Same toggle pattern as `Music_Control`, applied to `AudioManager.EnableSound`.
        AudioManager.instance.EnableSound = !AudioManager.instance.EnableSound;
        m_SoundOpen.SetActive(AudioManager.instance.EnableSound);
        m_SoundClose.SetActive(!AudioManager.instance.EnableSound);
    }
    void Chat_Control(object obj)
    {
        // Goes through the `ChatSound` setter, so each click also pushes the new value to
        // `NotifyCenter`.
        ChatSound = !ChatSound;
        m_ChatNotifyOpen.SetActive(ChatSound);
        m_ChatNotifyClose.SetActive(!ChatSound);
    }


    void ScreenSize_Control(object obj)
    {
        User.instance.Setting_ScreenSize(true);
        m_FullScreenOpen.SetActive(User.instance.SystemEvent_FullScreen);
        m_FullScreenClose.SetActive(!User.instance.SystemEvent_FullScreen);
    }

    /// <summary>
    /// Yes callback of the character-list dialog: disconnects through
    /// `SockerDisconnect_For_CharacterList` and sets `HotKeyManager.MsgEsc` to false.
    /// </summary>
    void CharacterClickOK(object obj)
    {
        MessageHandler.instance.SockerDisconnect_For_CharacterList();
        HotKeyManager.MsgEsc = false;
    }

    #region ==Messagebox==
    /// <summary>
    /// Esc handler for the notification-sound picker. It hides the picker without saving when it is
    /// open, then unregisters itself.
    /// </summary>
    void MessageBoxEsc()
    {
        if(m_SelectNotifySoundWindow.gameObject.activeSelf)
        {
            m_SelectNotifySoundWindow.gameObject.SetActive(false);
        }
        HotKeyManager.Escmanger.Remove(MessageBoxEsc);
    }


    void RemoveMessageEsc(object obj)
    {
        MessageBoxEsc();
        HotKeyManager.Escmanger.Remove(MessageBoxEsc);
    }

    /// <summary>
    /// Asks for confirmation with string-table entry 1901029 in a yes/no dialog. Only yes has a
    /// callback, `CharacterClickOK`, so no just closes the dialog.
    /// </summary>
    void CharacterList(object obj)
    {
        MessageBoxUI messageBoxUI = UIManager.instance.GetUI<MessageBoxUI>(true);
        messageBoxUI.ShowLobbyWindow(StringTable_AMFConfig.instance.GetString(1901029), MessageBoxType.BOX_YES_NO, null,
        CharacterClickOK, // 確定
        null); // 取消
    }

    /// <summary>
    /// Same yes/no pattern as `CharacterList`, using string-table entry 21603 and
    /// `Logout_Event_ClickOKBtnCB`.
    /// </summary>
    void Logout_Event(object obj)
    {
        string txt = StringTable_AMFConfig.instance.GetString(21603);
        MessageBoxUI messageBoxUI = UIManager.instance.GetUI<MessageBoxUI>(true);
        messageBoxUI.ShowLobbyWindow(txt, MessageBoxType.BOX_YES_NO, null,
        this.Logout_Event_ClickOKBtnCB, // 確定
        null); // 取消
    }

    /// <summary>
    /// Logs out of Facebook and disconnects the socket with a tag built from this type's name plus
    /// `ChangeStageParamater.Value.NONE`. It then clears every Esc handler and the game hotkeys.
    /// </summary>
    void Logout_Event_ClickOKBtnCB(object obj)
    {
        Debuger.Log("Only PC platform will clean login data.");
        FacebookController.Instance.CallFBLogout();
        MessageHandler.instance.SocketDisconnect_Form_EverySTAGE(this.GetType().Name + ":" + 407, ChangeStageParamater.Value.NONE);
        HotKeyManager.Escmanger.Clear();
        HotKeyManager.ClearGameHotKey();
    }

    /// <summary>
    /// Flips the static `RemindChatWindow.IsChatRemind` and swaps the Open/Close children. Turning
    /// it off also calls `ResetUI` on the `RemindChatWindow` instance.
    /// </summary>
    void SetChatRemind(object obj)
    {
        RemindChatWindow.IsChatRemind = !RemindChatWindow.IsChatRemind;
        m_ChatRemindOpen.SetActive(RemindChatWindow.IsChatRemind);
        m_ChatRemindClose.SetActive(!RemindChatWindow.IsChatRemind);
        if(!RemindChatWindow.IsChatRemind)
        {
            UIManager.instance.GetUI<RemindChatWindow>(true).ResetUI();
        }
    }

    #endregion

    /// <summary>
    /// Returns true for every event without reading it.
    /// </summary>
    public override bool HandleEvent(GameEventArgs evt)
    {
        return true;
    }

}
