/*
 * Hosts the game's modal message popups on the MessageBox layer: a system dialog built from
 * MessageWindow objects, and a separate reminder panel for creating a bank password. Show methods
 * add a MessageWindow to m_lMsgWinSystem, use isWindowShow to refuse a second dialog, and register
 * this UI with UIManager so it is displayed. Every frame, Update ticks each listed window and
 * removes the ones that report they are finished. Each removal or button click calls HideMsgBoxUI,
 * which hides the whole UI only once all three window lists are empty. A network-failure mode sets
 * a public flag and polls reachability on a timer until the connection returns.
 */
using DG.Tweening;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Networking;
using UnityEngine.UI;

// 系统讯息窗
public class MessageBoxUI : UIBase
{
    /// <summary>
    /// PlayerPrefs key that holds "True" or "False" for whether the bank password reminder should
    /// appear again; SetCreateBankPasswordRemind writes it and ShowCreateBankPasswordRemind reads
    /// it.
    /// </summary>
    public const string CREATEBANKPASSWORD_REMIND = "CreateBankPasswordRemind";

	/// <summary>
	/// Set while the network-failure block is active; CloseNetworkBlockWindow clears it once
	/// Application.internetReachability is no longer NotReachable.
	/// </summary>
	public bool m_bNetworkFailBlock = false;    // 网络中断时提示讯息用窗口

    //-------------------------------------------------------------------------
    // WindowState
    //-------------------------------------------------------------------------
    private bool m_bChangeStage = false;
    private const string c_sWindowLobby = "LobbyWindow";
    private const string c_sWindowChat = "ChatWindow";
    private const string c_sWindowSystem = "SystemWindow";
    /// <summary>
    /// Compared with the clicked button's parent name in ClickYesBtn and ClickNoBtn, so the
    /// reminder panel's buttons reach the bank password branch only while the panel object has this
    /// exact name.
    /// </summary>
    private const string c_sCreateBankPassword = "CreateBankPassword";
    private GameObject m_goLobbyWindow;
    private GameObject m_goChatWindow;
    private GameObject m_goSystemWindow;
    private GameObject m_goCreateBankPassword;

    //-------------------------------------------------------------------------
    // ButtonState
    //-------------------------------------------------------------------------
    private bool isWindowShow = false;
    private GameObject m_btnLobbyMASK;
    private GameObject m_btnChatMASK;
    private GameObject m_btnSystemMASK;
    private GameObject m_btnCreateBankPasswordYES;
    private GameObject m_btnCreateBankPasswordNO;
    private GameObject m_btnCreateBankPasswordMASK;
    private GameObject m_btnCreateBankPasswordRemindAgain;
    private GameObject m_btnCreateBankPasswordRemindAgainSelect;
    /// <summary>
    /// Show methods append only to m_lMsgWinSystem; Update ticks all three lists, and HideMsgBoxUI
    /// keeps the UI open while any of them holds a window.
    /// </summary>
    List<MessageWindow> m_lMsgWinSystem = new List<MessageWindow>();
    List<MessageWindow> m_lMsgWinLobby  = new List<MessageWindow>();
    List<MessageWindow> m_lMsgWinChat   = new List<MessageWindow>();

    public MessageBoxUI(): base( Layer.MessageBox )
    {
    }

    /// <summary>
    /// Each transform.Find must locate its child; a missing path makes the .gameObject access throw
    /// NullReferenceException, and the rest of init then wires no handlers.
    /// </summary>
    public override void init()
    {
        base.init();

        //----------------------
        // init panel gameobject
        //----------------------
        m_goSystemWindow = UIGameObject.transform.Find("TransformPanel/" + WindowType.WINDOW_SYSTEM.GetStringValue() ).gameObject;
        m_goCreateBankPassword = UIGameObject.transform.Find("TransformPanel/" + WindowType.CREATE_BANKPASSWORD.GetStringValue()).gameObject;

        //-------------------------------
        // init button gameobject,handler
        //-------------------------------
        m_btnSystemMASK = m_goSystemWindow.transform.Find( ButtonType.BLACK_MASK.GetStringValue() ).gameObject;
        // Clicking the system backdrop cancels the oldest system window through ClickMaskSystem.
        EventTriggerListener.Get(m_btnSystemMASK).onClick += ClickMaskSystem;
        ButtonEffectSoundListener.SetButtonSound(m_btnSystemMASK, EffectSound.UI_Close, EffectSound.UI_Choose);

        m_btnCreateBankPasswordYES = m_goCreateBankPassword.transform.Find(ButtonType.BUTTON_YES.GetStringValue()).gameObject;
        EventTriggerListener.Get(m_btnCreateBankPasswordYES).onClick += ClickYesBtn;
        ButtonEffectSoundListener.SetButtonSound(m_btnCreateBankPasswordYES, EffectSound.UI_Confirm, EffectSound.UI_Choose);

        m_btnCreateBankPasswordNO = m_goCreateBankPassword.transform.Find(ButtonType.BUTTON_NO.GetStringValue()).gameObject;
        EventTriggerListener.Get(m_btnCreateBankPasswordNO).onClick += ClickNoBtn;
        ButtonEffectSoundListener.SetButtonSound(m_btnCreateBankPasswordNO, EffectSound.UI_Close, EffectSound.UI_Choose);

        m_btnCreateBankPasswordMASK = m_goCreateBankPassword.transform.Find(ButtonType.BLACK_MASK.GetStringValue()).gameObject;
        // The reminder panel's backdrop shares ClickNoBtn, so clicking outside the panel counts as
        // declining and still stores the remind-again choice.
        EventTriggerListener.Get(m_btnCreateBankPasswordMASK).onClick += ClickNoBtn;
        ButtonEffectSoundListener.SetButtonSound(m_btnCreateBankPasswordMASK, EffectSound.UI_Close, EffectSound.UI_Choose);

        m_btnCreateBankPasswordRemindAgain = m_goCreateBankPassword.transform.Find("RemindAgain").gameObject;
        // Select is the checkmark child whose active state records the remind-again toggle;
        // ClickBankPasswordRemind flips it and SetCreateBankPasswordRemind reads it.
        m_btnCreateBankPasswordRemindAgainSelect = m_btnCreateBankPasswordRemindAgain.transform.Find("Select").gameObject;
        EventTriggerListener.Get(m_btnCreateBankPasswordRemindAgain).onClick += ClickBankPasswordRemind;
        ButtonEffectSoundListener.SetButtonSound(m_btnCreateBankPasswordRemindAgain, EffectSound.UI_Close, EffectSound.UI_Choose);
    }

    public override void Update(float dt)
    {
        base.Update(dt);
        // Runs every frame so the auto-close timers in each MessageWindow advance and finished
        // windows get removed.
        updateAndReleaseCheck ( dt );
    }

    public override void showUI()
    {
        base.showUI();
        
        // This UI sets MsgEsc to true when shown, and hideUI sets it back to false.
        HotKeyManager.MsgEsc = true;
    }

    public override void hideUI()
    {
        base.hideUI();
        // Clearing isWindowShow lets the next Show call open a dialog; the Show methods return
        // early while it stays true.
        isWindowShow = false;
        m_goSystemWindow.SetActive(false);
        m_goCreateBankPassword.SetActive(false);
        HotKeyManager.MsgEsc = false;
    }

    /// <summary>
    /// 网络中断讯息窗口
    /// </summary>
    public void ShowNetworkFailBlockWindow(string contentText, float durationTime = 1.5f, VoidDelegate callback = null, object param = null)
    {
        // Only a positive duration starts the block; with the default 1.5, reachability is first
        // checked 1.5 seconds later and then every 3 seconds until the connection is back.
        if (durationTime > 0.0f)
        {
			UIManager.instance.ShowUI<MessageBoxUI>();	// 让MessageBoxUI归Ui管理
            TimerManager.instance.addEvent(durationTime, CloseNetworkBlockWindow, 1);
            m_bNetworkFailBlock = true;
        }
        else
        {
            Debuger.LogWarning("ShowInfoWindow: durationTime is negative/zero value=" + durationTime);
        }
    }

    /// <summary>
    /// 系统讯息窗口Lobby
    /// </summary>
    /// <param name="contentText">讯息内容</param>
    /// <param name="msgBoxType">讯息视窗类型</param>
    public void ShowLobbyWindow(string contentText, MessageBoxType msgBoxType, MessageBoxUI.VoidDelegate okBtnCallback = null, MessageBoxUI.VoidDelegate yesBtnCallback = null, MessageBoxUI.VoidDelegate noBtnCallback = null, object param = null, bool bAutoClose = false)
    {
        // Lobby requests go through ShowSystemWindow, so they land in m_lMsgWinSystem with the
        // system window's layout and the default AutoTime of 7.
        ShowSystemWindow(contentText, msgBoxType, okBtnCallback, yesBtnCallback, noBtnCallback, param, bAutoClose, CancelBtnCallback: null, displayCancel: true);
    }

    /// <summary>
    /// 系统讯息窗口Chat
    /// </summary>
    /// <param name="contentText">讯息内容</param>
    /// <param name="msgBoxType">讯息视窗类型</param>
    public void ShowChatWindow(string contentText, MessageBoxType msgBoxType = MessageBoxType.BOX_OK, MessageBoxUI.VoidDelegate okBtnCallback = null, MessageBoxUI.VoidDelegate yesBtnCallback = null, MessageBoxUI.VoidDelegate noBtnCallback = null, object param = null, bool bAutoClose = false)
    {
        // Chat requests are forwarded to ShowSystemWindow the same way as lobby requests.
        ShowSystemWindow(contentText, msgBoxType, okBtnCallback, yesBtnCallback, noBtnCallback, param, bAutoClose, CancelBtnCallback: null, displayCancel: true);
    }

    /// <summary>
    /// 系统讯息窗口
    /// </summary>
    public void ShowSystemWindow(string contentText, MessageBoxType msgBoxType = MessageBoxType.BOX_OK, MessageBoxUI.VoidDelegate okBtnCallback = null, MessageBoxUI.VoidDelegate yesBtnCallback = null, MessageBoxUI.VoidDelegate noBtnCallback = null, object param = null, bool bAutoClose = false, MessageBoxUI.VoidDelegate CancelBtnCallback = null, bool displayCancel = true, float AutoTime = 7, int windowsWidth = 548 , bool EnableBlackmaskAndCancelClick = true)
    {
        // Only one system dialog can be open; a second request while one is showing is dropped
        // without being queued and without calling its callbacks.
        if (isWindowShow)
        {
            return;
        }
        isWindowShow = true;

        m_goSystemWindow.SetActive(true);
        m_btnSystemMASK.SetActive(true);
        // The window is built under m_goSystemWindow and kept in the list so Update can tick it
        // and later release it.
        m_lMsgWinSystem.Add(new MessageWindow(
                        contentText,
                        m_goSystemWindow.transform,
                        msgBoxType,
                        okBtnCallback,
                        yesBtnCallback,
                        noBtnCallback,
                        param,
                        bAutoClose,
                        false,
                        CancelBtnCallback,
                        false,
                        displayCancel,
                        bGreenBtn: false,
                        EnableBlackmaskAndCancelClick: EnableBlackmaskAndCancelClick,
                        AutoTime: AutoTime,
                        WindowWidth: 548
                ));
		// ShowUI runs before showClisk, so this UI is registered and visible before the new window
		// at the end of the list is shown.
		UIManager.instance.ShowUI<MessageBoxUI>();	// 让MessageBoxUI归Ui管理，管理显示与隐藏
        m_lMsgWinSystem[m_lMsgWinSystem.Count - 1].showClisk();
    }
    /// <summary>
    /// 系统讯息窗口，透过windowsWidth设定讯息框宽度
    /// </summary>
    public void ShowSystemWindowSetWidth(string contentText, MessageBoxType msgBoxType, MessageBoxUI.VoidDelegate okBtnCallback = null, MessageBoxUI.VoidDelegate yesBtnCallback = null, MessageBoxUI.VoidDelegate noBtnCallback = null, object param = null, bool bAutoClose = false, MessageBoxUI.VoidDelegate CancelBtnCallback = null, bool displayCancel = true, float AutoTime = 0.7f, int windowsWidth = 548)
    {
        // Uses the same single-dialog guard as ShowSystemWindow; this variant passes windowsWidth
        // through, passes false for EnableBlackmaskAndCancelClick and defaults AutoTime to 0.7.
        if (isWindowShow)
        {
            return;
        }
        isWindowShow = true;

        m_goSystemWindow.SetActive(true);
        m_btnSystemMASK.SetActive(true);
        m_lMsgWinSystem.Add(new MessageWindow(
                        contentText,
                        m_goSystemWindow.transform,
                        msgBoxType,
                        okBtnCallback,
                        yesBtnCallback,
                        noBtnCallback,
                        param,
                        bAutoClose,
                        false,
                        CancelBtnCallback,
                        false,
                        displayCancel,
                        bGreenBtn: false,
                        EnableBlackmaskAndCancelClick: false,
                        AutoTime: AutoTime,
                        WindowWidth: windowsWidth
                ));
		UIManager.instance.ShowUI<MessageBoxUI>();
        m_lMsgWinSystem[m_lMsgWinSystem.Count - 1].showClisk();
    }

    /// <summary>
    /// 非ok的自订讯息
    /// </summary>
    public void ShowCustomWindow(string msg, MessageBoxType msgBoxType, string btn1content = "", string btn2content = "", MessageBoxUI.VoidDelegate MiddleBtnCallback = null, MessageBoxUI.VoidDelegate LeftBtnCallback = null, MessageBoxUI.VoidDelegate RightBtnCallback = null, object param = null, bool bAutoClose = false, bool reverse = false, MessageBoxUI.VoidDelegate CancelBtnCallback = null
        , bool bGreenBtn = false, bool DisplayCancelBtn = true, bool EnableBlackmaskAndCancelClick = true, float AutoTime = 7)
    {
        if (isWindowShow)
        {
            return;
        }
        isWindowShow = true;

        m_goSystemWindow.SetActive(true);
        m_btnSystemMASK.SetActive(true);
        // The message and both button labels reach MessageWindow as one slash-joined string:
        // "Leave?" with "Yes" and "No" gives "Leave?/Yes/No", and empty labels still leave the
        // separators, as in "Leave?//".
        string Str = msg + "/" + btn1content + "/" + btn2content;
        // Callbacks are passed by position, so MiddleBtnCallback, LeftBtnCallback and
        // RightBtnCallback fill the constructor slots that the other Show methods use for the ok,
        // yes and no callbacks.
        m_lMsgWinSystem.Add(new MessageWindow(
            Str,
            m_goSystemWindow.transform,
            msgBoxType,
            MiddleBtnCallback,
            LeftBtnCallback,
            RightBtnCallback,
            param,
            bAutoClose,
            false,
            CancelBtnCallback,
            reverse,
            DisplayCancelBtn,
            bGreenBtn,
            EnableBlackmaskAndCancelClick,
            AutoTime));
		UIManager.instance.ShowUI<MessageBoxUI>();
        m_lMsgWinSystem[m_lMsgWinSystem.Count - 1].showClisk();
    }

    //-------------------------------------------------------------------------
    // ButtonHandler
    //-------------------------------------------------------------------------
    public void ShowCreateBankPasswordRemind()
    {
        // The stored string comes from SetCreateBankPasswordRemind via bool.ToString(), so it is
        // "True" or "False" for bool.Parse; when the key was never saved, GetString returns an
        // empty default and the panel is shown.
        string strVauel = PlayerPrefs.GetString(CREATEBANKPASSWORD_REMIND);
        if (string.IsNullOrEmpty(strVauel) || bool.Parse(strVauel)) //储存的值为空或值为ture时才show窗
        {
            // This panel is not kept in any window list; it closes through its own Yes and No
            // handlers, which deactivate it before calling HideMsgBoxUI.
            m_goCreateBankPassword.SetActive(true);
			UIManager.instance.ShowUI<MessageBoxUI>();
        }
    }

    private void ClickYesBtn(GameObject go)
    {
        // Handling is chosen by the clicked button's parent name; an unmatched parent only logs an
        // error and still reaches HideMsgBoxUI.
        string strParentName = go.transform.parent.name;
        Debuger.Log("Click [" + strParentName + "] Yes Btn");
        switch (strParentName)
        {
            case c_sCreateBankPassword:
                m_goCreateBankPassword.SetActive(false);
                // The remind choice is saved before CreateBankPasswordUI opens.
                SetCreateBankPasswordRemind();
                UIManager.instance.ShowUI<CreateBankPasswordUI>();
                break;
            default:
                Debuger.LogError("ClickYesBtn: Unexpect state!!");
                break;
        }
        HideMsgBoxUI();
    }

    private void ClickNoBtn(GameObject go)
    {
        string strParentName = go.transform.parent.name;
        Debuger.Log("Click [" + strParentName + "] No Btn");
        switch (strParentName)
        {
            // Declining also saves the checkbox state, so ticking Select and then pressing No
            // stops future reminders.
            case c_sCreateBankPassword:
                m_goCreateBankPassword.SetActive(false);
                SetCreateBankPasswordRemind();
                break;
            default:
                Debuger.LogError("ClickNoBtn: Unexpect state!!");
                break;
        }
        HideMsgBoxUI();
    }

    private void ClickSkipBtn(GameObject go)
    {
        string strParentName = go.transform.parent.name;
        Debuger.Log("Click [" + strParentName + "] No Btn");
        HideMsgBoxUI();
    }

    private void ClickMaskSystem(GameObject go)
    {
        // Cancels the entry at index 0, the oldest; list entries are removed in
        // updateAndReleaseCheck, whose removals call HideMsgBoxUI again, so the UI closes there if
        // it does not close here.
        if (m_lMsgWinSystem != null && m_lMsgWinSystem.Count != 0 )
        {
            var mw = m_lMsgWinSystem[0];
            mw.ClickCancel(null);
        }
        HideMsgBoxUI();
    }

    private void ClickMaskLobby(GameObject go)
    {
        if (m_lMsgWinLobby != null && m_lMsgWinLobby.Count != 0 )
        {
            var mw = m_lMsgWinLobby[0];
            mw.ClickNoBtn(null);
        }
        HideMsgBoxUI();
    }

    private void ClickMaskChat(GameObject go)
    {
        if (m_lMsgWinChat != null && m_lMsgWinChat.Count != 0 )
        {
            var mw = m_lMsgWinChat[0];
            mw.ClickNoBtn(null);
        }
        HideMsgBoxUI();
    }

    private void ClickBankPasswordRemind(GameObject go)
    {
        m_btnCreateBankPasswordRemindAgainSelect.SetActive(!m_btnCreateBankPasswordRemindAgainSelect.activeSelf);
    }

    private void SetCreateBankPasswordRemind()
    {
        // Stores the inverse of the checkmark: with Select active the value is "False" and
        // ShowCreateBankPasswordRemind stays silent next time; with Select inactive the value is
        // "True" and the panel shows again.
        PlayerPrefs.SetString(CREATEBANKPASSWORD_REMIND, (!m_btnCreateBankPasswordRemindAgainSelect.activeSelf).ToString());
    }

	/// <summary>
	/// MessageBox没有任何Window显示的时候，就hide掉
	/// </summary>
    public void HideMsgBoxUI()
    {
        // Hides the system backdrop as soon as no system window remains, even while lobby or chat
        // windows keep the UI open.
        if (m_lMsgWinSystem == null || m_lMsgWinSystem.Count == 0)
        {
            m_btnSystemMASK.SetActive(false);
        }

        // hideUI runs only when all three lists are empty; it also deactivates both panels, clears
        // isWindowShow and resets MsgEsc.
        if (m_lMsgWinSystem == null || m_lMsgWinSystem.Count == 0)
        {
            if (m_lMsgWinLobby == null || m_lMsgWinLobby.Count == 0)
            {
                if (m_lMsgWinChat == null || m_lMsgWinChat.Count == 0)
                {
                    hideUI();
                }
            }
        }
    }

    //定期检查网路是否正常,如果正常就取消网络中断标记
    private void CloseNetworkBlockWindow( object obj )
    {
        // While the device reports no network, the check reschedules itself after 3 seconds and
        // m_bNetworkFailBlock stays set; any other reachability value ends the block.
        if (Application.internetReachability == NetworkReachability.NotReachable )
        {
            TimerManager.instance.addEvent(3.0f, CloseNetworkBlockWindow, 1);
        }
        else
        {
            m_bNetworkFailBlock = false;
            HideMsgBoxUI();
        }
    }

    //-------------------------------------------------------------------------
    // ExtensionFunc
    //-------------------------------------------------------------------------

    private void updateAndReleaseCheck(float deltaTime)
    {
        // Finished windows are collected first and removed after all three loops, because removing
        // from a List during its foreach would throw InvalidOperationException.
        List<MessageWindow> lMessagWindow = new List<MessageWindow>();
        foreach ( MessageWindow mw in m_lMsgWinSystem ) {
            // A false return marks the window as finished and due for removal.
            if (mw.updateAndReleaseCheck(deltaTime) == false) {
                lMessagWindow.Add ( mw );
            }
        }
        foreach ( MessageWindow mw in m_lMsgWinLobby  ) {
            if (mw.updateAndReleaseCheck(deltaTime) == false) {
                lMessagWindow.Add ( mw );
            }
        }
        foreach ( MessageWindow mw in m_lMsgWinChat   ) {
            if (mw.updateAndReleaseCheck(deltaTime) == false) {
                lMessagWindow.Add ( mw );
            }
        }

        foreach ( MessageWindow mw in lMessagWindow ) //remove release mw
        {
            // Each collected window is removed from whichever list holds it, and HideMsgBoxUI runs
            // after every removal, so the UI and backdrop close when the last window goes.
            if (m_lMsgWinSystem.Contains(mw))
            {
                m_lMsgWinSystem.Remove(mw);
                HideMsgBoxUI();
            }
            else if (m_lMsgWinLobby.Contains(mw))
            {
                m_lMsgWinLobby.Remove(mw);
                HideMsgBoxUI();
            }
            else if (m_lMsgWinChat.Contains(mw))
            {
                m_lMsgWinChat.Remove(mw);
                HideMsgBoxUI();
            }
        }
    }

    /// <summary>
    /// Callback type for dialog buttons; MessageWindow receives these together with the param
    /// object from the Show methods.
    /// </summary>
    public delegate void VoidDelegate(object obj);

    /// <summary>
    /// Returns true for every event without acting on it.
    /// </summary>
    public override bool HandleEvent( GameEventArgs evt )
    {
        return true;
    }
}
