/*
 * Builds a modal message dialog from the "MessageWindow" prefab under a given parent transform.
 * The constructor picks the visible buttons and texts by MessageBoxType and stores the callbacks.
 * While the dialog is open it takes over hotkeys: it records the current Enter action and
 * CloseLRArrow flag and adds itself to HotkeyObjList, so the Left, Right and Enter keys reach it.
 * Each click handler runs its callback, puts back the recorded hotkey state and destroys the
 * window. The owner calls updateAndReleaseCheck regularly to drive the auto-close countdown and to
 * learn when the window is gone.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class MessageWindow : RLBtnInterface, EnterInterface
{
    #region Variable
    private const string c_sMsgWinPrefab = "MessageWindow";

    /// <summary>
    /// This is a sentinel meaning "no auto-close". AutoClose compares against it exactly, so any
    /// other value counts as a live countdown.
    /// </summary>
    private const float   c_fAutoCloseInit  = -1.0f;

    MessageWindowMaterial messageWindowMaterial;
    /// <summary>
    /// OK receives m_param as it is. YES, NO and Cancel receive m_param, or the clicked GameObject
    /// when m_param is null.
    /// </summary>
    MessageBoxUI.VoidDelegate m_cbOK;
    MessageBoxUI.VoidDelegate m_cbYES;
    MessageBoxUI.VoidDelegate m_cbNO;
    MessageBoxUI.VoidDelegate m_cbCancel;

    MessageBoxUI m_MessageBoxUI;

    // 視窗物件;
    GameObject   m_goBar;
    GameObject   m_goBar2;
    GameObject   m_goMsgWindow;
    GameObject   m_btnOK;
    GameObject   m_btnYES;
    GameObject   m_btnNO;
    GameObject   m_btnSKIP;
    GameObject   m_btnCANCEL;
    GameObject   m_btnMiddle;
    GameObject   m_btnLeft;
    GameObject   m_btnRight;
    Text         m_textGap;
    Text         m_textMsg;
    Text         m_textAutoClose;
    Text         m_textErrorMsg;

    /// <summary>
    /// This is the Enter hotkey action captured at construction. Every close path writes it back.
    /// </summary>
    Action LastAction;
    /// <summary>
    /// This holds the CloseLRArrow value from before the window opened. It is restored on close.
    /// </summary>
    bool IsRLclose = false;

    /// <summary>
    /// Bt_num is always 0 or 1 and indexes Bts, the pair of buttons that Left and Right cycle
    /// between.
    /// </summary>
    private int Bt_num = 0;
    List<GameObject> Bts = new List<GameObject>();
    MessageBoxType now_Type;

    private float m_fAutoCloseTime   = c_fAutoCloseInit; // 訊息視窗自動關閉時間;
    /// <summary>
    /// When false, ClickCancel ignores clicks entirely: no callback runs and the window stays open.
    /// </summary>
    private bool  m_EnableBlackmaskAndCancelClick = true;
    object        m_param;
    #endregion

    #region Custom Function
    public MessageWindow()
    {

    }

    /// <summary>
    /// PrefabCreate must run first because every later line reads the fields it fills. For the
    /// custom types, context is split on '/': "Quit?/No/Yes" gives message "Quit?", left label "No"
    /// and right label "Yes". Fewer segments make the indexing throw.
    /// </summary>
    public MessageWindow(string context, Transform parent, MessageBoxType msgBoxType, MessageBoxUI.VoidDelegate cbOK = null, MessageBoxUI.VoidDelegate cbYES = null, MessageBoxUI.VoidDelegate cbNO = null, object param = null, bool bAutoClose = false, bool bIsChat = false, MessageBoxUI.VoidDelegate cbCancel = null ,bool reverse = false,bool displayCancel = true, bool bGreenBtn = false, bool EnableBlackmaskAndCancelClick = true, float AutoTime = 7f, int WindowWidth = 548)
    {
        PrefabCreate(parent);
        now_Type = msgBoxType;
        HotKeyManager.HotkeyObjList.Add(this);
        m_btnOK.SetActive(false);
        m_btnYES.SetActive(false);
        m_btnNO.SetActive(false);
        m_btnSKIP.SetActive(false);
        m_btnMiddle.SetActive(false);
        m_btnLeft.SetActive(false);
        m_btnRight.SetActive(false);
        // The cancel button follows displayCancel alone, whatever the type.
        m_btnCANCEL.SetActive(displayCancel);
        m_textErrorMsg.gameObject.SetActive(false);

        ChangeMessageWidth(WindowWidth);
        m_EnableBlackmaskAndCancelClick = EnableBlackmaskAndCancelClick;

        LastAction = HotKeyManager.GameHotKey[HotKeyManager.HotKey.Enter];
        IsRLclose = HotKeyManager.CloseLRArrow;
        // Arrows stay closed unless a two-button type calls SetBtn, which reopens them.
        HotKeyManager.CloseLRArrow = true;

        switch (msgBoxType)
        {
            case MessageBoxType.BOX_OK:
                m_btnOK.SetActive(true);
                m_textMsg.text = context;
                break;
            case MessageBoxType.BOX_YES_NO:
                m_btnYES.SetActive(true);
                m_btnNO.SetActive(true);
                m_textMsg.text = context;
                ((RLBtnInterface)this).SetBtn(m_btnYES, m_btnNO);
                break;
            case MessageBoxType.BOX_YES_SKIP:
                m_btnYES.SetActive(true);
                m_btnSKIP.SetActive(true);
                ((RLBtnInterface)this).SetBtn(m_btnYES, m_btnSKIP);
                m_textMsg.text = context;
                break;
            case MessageBoxType.BOX_Custom_1btn:
                m_btnMiddle.SetActive(true);
                string[] str_1btn = context.Split('/');
                m_textMsg.text = (str_1btn[0]);
                m_btnMiddle.transform.GetChild(0).GetComponent<Text>().text = str_1btn[1];
                break;
            case MessageBoxType.BOX_Custom_2btn:
                m_btnLeft.SetActive(true);
                m_btnRight.SetActive(true);
                ((RLBtnInterface)this).SetBtn(m_btnRight, m_btnLeft);
                string[] str_2btn = context.Split('/');
                m_textMsg.text              = str_2btn[0];
                m_btnLeft.transform.GetChild(0).GetComponent<Text>().text  = str_2btn[1];
                m_btnRight.transform.GetChild(0).GetComponent<Text>().text = str_2btn[2];
                if (bGreenBtn)
                {
                    m_btnRight.transform.Find("Text").GetComponent<Outline>().effectColor = new Color(0.15f, 0.38f, 0.17f);
                    m_btnRight.GetComponent<Image>().sprite = messageWindowMaterial.greenBtn;
                    var spriteState = new SpriteState();
                    spriteState.pressedSprite = messageWindowMaterial.greenBtnPress;
                }
                break;
            case MessageBoxType.BOX_Disconnect_2btn:
                m_btnLeft.SetActive(true);
                m_btnRight.SetActive(true);
                m_textErrorMsg.gameObject.SetActive(true);

                ((RLBtnInterface)this).SetBtn(m_btnRight, m_btnLeft);
                string[] str_d2btn = context.Split('/');
                // The disconnect types take only context's first segment, as the error code: "05"
                // renders as "(Network Error ：0x0005)". The message comes from the string table.
                m_textMsg.text = StringTable_AMFConfig.instance.GetString(1001004);
                m_textErrorMsg.text = string.Format("(Network Error ：0x00{0})", str_d2btn[0]);
                m_btnLeft.transform.GetChild(0).GetComponent<Text>().text  = StringTable_AMFConfig.instance.GetString(1001007);
                m_btnRight.transform.GetChild(0).GetComponent<Text>().text = StringTable_AMFConfig.instance.GetString(1001008);
                break;
                case MessageBoxType.BOX_Disconnect_OK:
                m_btnOK.SetActive(true);
                m_textErrorMsg.gameObject.SetActive(true);
                string[] str_d1btn = context.Split('/');
                m_textMsg.text = StringTable_AMFConfig.instance.GetString(1001004);
                m_textErrorMsg.text = string.Format("(NetWork Error ：0x00{0})", str_d1btn[0]);
                break;
            // Other types show OK but leave the prefab's message text, because context is not
            // used.
            default:
                m_btnOK.SetActive(true);
                break;
        }

        m_cbOK     = cbOK;
        m_cbYES    = cbYES;
        m_cbNO     = cbNO;
        m_param    = param;
        m_cbCancel = cbCancel;

        // Without auto-close the sentinel keeps AutoClose idle. With it, the countdown starts from
        // AutoTime, 7 seconds by default.
        m_textAutoClose.gameObject.SetActive(bAutoClose);
        if (bAutoClose)
        {
            m_fAutoCloseTime = AutoTime;
        }
        else
        {
            m_fAutoCloseTime = c_fAutoCloseInit;
        }

        if (bIsChat)
        {
            m_textAutoClose.gameObject.GetComponent<LayoutElement>().minWidth = 270.0f;
            m_goBar.GetComponent<RectTransform>().sizeDelta = new Vector2(267f, 32f);
            m_goBar2.GetComponent<RectTransform>().sizeDelta = new Vector2(263.6f, 56.9f);
        }

        // Only positions are swapped. The right button still runs ClickNoBtn on whichever side it
        // appears.
        if (reverse && msgBoxType == MessageBoxType.BOX_Custom_2btn)
        {
            Vector3 temp = m_btnLeft.GetComponent<RectTransform>().localPosition;
            m_btnLeft.GetComponent<RectTransform>().localPosition = m_btnRight.GetComponent<RectTransform>().localPosition;
            m_btnRight.GetComponent<RectTransform>().localPosition = temp;
        }
        
        // If no MessageBoxUI exists, m_MessageBoxUI stays null.
        if (UIManager.instance.IsUIExist<MessageBoxUI>())
        {
            m_MessageBoxUI = UIManager.instance.GetUI<MessageBoxUI>();
        }
    }

    /// <summary>
    /// 更新自動關閉計時, 並反回值, 有 value=false 則表示視窗已關閉;
    /// </summary>
    /// <param name="dt"></param>
    public bool updateAndReleaseCheck(float dt)
    {
        // Unity's Destroy takes effect at the end of the frame and a destroyed object compares
        // equal to null. So the call after a close returns false, though the same frame's call may
        // still return true.
        AutoClose(dt);

        // 檢查視窗是否已關閉
        if (m_goMsgWindow == null)
        {
            return false;
        }
        return true;
    }

    public void showClisk()
    {
    }

    /// <summary>
    /// Each call resets the selection to the first button and opens the arrow keys again.
    /// </summary>
    void RLBtnInterface.SetBtn(GameObject bt1, GameObject bt2)
    {
        HotKeyManager.CloseLRArrow = false;
        Bt_num = 0;
        Bts.Clear();
        Bts.Add(bt1);
        Bts.Add(bt2);
    }

    void RLBtnInterface.Left()
    {
        // With two buttons both directions toggle: Left from index 0 wraps to 1, and from 1 goes
        // to 0. The old button is drawn normal and the new one highlighted.
        Bts[Bt_num].GetComponent<ButtonEx>().toNormal();
        Bt_num -= 1;
        if (Bt_num < 0)
        {
            Bt_num = 1;
        }
        Bts[Bt_num].GetComponent<ButtonEx>().toHightLigt();
    }

    void RLBtnInterface.Right()
    {
        Bts[Bt_num].GetComponent<ButtonEx>().toNormal();
        Bt_num += 1;
        if (Bt_num > 1)
        {
            Bt_num = 0;
        }
        Bts[Bt_num].GetComponent<ButtonEx>().toHightLigt();
    }

    void EnterInterface.Enter()
    {
        switch (now_Type)
        {
            case MessageBoxType.BOX_YES_NO:
            case MessageBoxType.BOX_YES_SKIP:            
            case MessageBoxType.BOX_Custom_2btn:
                // This invokes the selected button's click delegate directly, so the same handler
                // runs as for a mouse click, with that button as go.
                Bts[Bt_num].GetComponent<EventTriggerListener>().onClick(Bts[Bt_num]);
                break;
            // Any other type, including BOX_Disconnect_2btn and the one-button types, goes to
            // ClickOkBtn.
            default:
                ClickOkBtn(m_btnOK);
                break;
        }
    }

    #region private function
    /// <summary>
    /// 創建 MessageWindow 視窗的 prefab
    /// </summary>
    /// <param name="parent"></param>
    void PrefabCreate(Transform parent)
    {
        string csPrefab = c_sMsgWinPrefab;
        // The prefab is loaded through ResourceCenter and placed under parent with
        // worldPositionStays false. It is then reset to unit scale at the parent's origin. Each
        // Find path below must exist in the prefab, or .gameObject throws.
        m_goMsgWindow = UnityEngine.Object.Instantiate(ResourceCenter.instance.getResource(csPrefab, ".prefab", "Prefabs/UI/")) as GameObject;
        m_goMsgWindow.name = c_sMsgWinPrefab;
        m_goMsgWindow.GetComponent<RectTransform>().SetParent(parent, false);
        m_goMsgWindow.GetComponent<RectTransform>().localScale = Vector3.one;
        m_goMsgWindow.GetComponent<RectTransform>().localPosition = Vector3.zero;

        messageWindowMaterial = m_goMsgWindow.GetComponent<MessageWindowMaterial>();
        m_btnOK      = m_goMsgWindow.transform.Find("ButtonS/Button_OK").gameObject;
        m_btnYES     = m_goMsgWindow.transform.Find("ButtonS/Button_YES").gameObject;
        m_btnNO      = m_goMsgWindow.transform.Find("ButtonS/Button_NO").gameObject;
        m_btnSKIP    = m_goMsgWindow.transform.Find("ButtonS/Button_SKIP").gameObject;
        m_btnCANCEL  = m_goMsgWindow.transform.Find("Button_Cancel").gameObject;
        m_btnMiddle  = m_goMsgWindow.transform.Find("ButtonS/Button_Middle").gameObject;
        m_btnLeft    = m_goMsgWindow.transform.Find("ButtonS/Button_Left").gameObject;
        m_btnRight   = m_goMsgWindow.transform.Find("ButtonS/Button_Right").gameObject;
        m_textMsg    = m_goMsgWindow.transform.Find("Message").GetComponent<Text>();
        m_textErrorMsg = m_goMsgWindow.transform.Find("ErrorMessage").GetComponent<Text>();
        m_textAutoClose = m_goMsgWindow.transform.Find("AutoCloseTimer").GetComponent<Text>();

        // Handlers: OK and Middle go to ClickOkBtn; YES and Left go to ClickYesBtn; NO, SKIP and
        // Right go to ClickNoBtn; Cancel goes to ClickCancel.
        EventTriggerListener.Get(m_btnOK).onClick += ClickOkBtn;
        ButtonEffectSoundListener.SetButtonSound(m_btnOK, EffectSound.UI_Confirm, EffectSound.UI_Choose);

        EventTriggerListener.Get(m_btnYES).onClick += ClickYesBtn;
        ButtonEffectSoundListener.SetButtonSound(m_btnYES, EffectSound.UI_Confirm, EffectSound.UI_Choose);

        EventTriggerListener.Get(m_btnNO).onClick  += ClickNoBtn;
        ButtonEffectSoundListener.SetButtonSound(m_btnNO, EffectSound.UI_Close, EffectSound.UI_Choose);

        EventTriggerListener.Get(m_btnSKIP).onClick  += ClickNoBtn;
        ButtonEffectSoundListener.SetButtonSound(m_btnSKIP, EffectSound.UI_Close, EffectSound.UI_Choose);


         
        EventTriggerListener.Get(m_btnCANCEL).onClick += ClickCancel;
        ButtonEffectSoundListener.SetButtonSound(m_btnCANCEL, EffectSound.UI_Close, EffectSound.UI_Choose);

        EventTriggerListener.Get(m_btnMiddle).onClick += ClickOkBtn;
        ButtonEffectSoundListener.SetButtonSound(m_btnOK, EffectSound.UI_Confirm, EffectSound.UI_Choose);

        EventTriggerListener.Get(m_btnLeft).onClick += ClickYesBtn;
        ButtonEffectSoundListener.SetButtonSound(m_btnYES, EffectSound.UI_Confirm, EffectSound.UI_Choose);

        EventTriggerListener.Get(m_btnRight).onClick += ClickNoBtn;
        ButtonEffectSoundListener.SetButtonSound(m_btnNO, EffectSound.UI_Close, EffectSound.UI_Choose);
    }

    /// <summary>
    /// OK 鈕觸發事件
    /// </summary>
    /// <param name="go"></param>
    void ClickOkBtn(GameObject go)
    {
        // The callback runs before the hotkey state is restored, so during it this window is still
        // in HotkeyObjList.
        if (m_cbOK != null)
        {
            m_cbOK(m_param);
        }
        HotKeyManager.GameHotKey[HotKeyManager.HotKey.Enter] = LastAction;
        HotKeyManager.HotkeyObjList.Remove(this);
        HotKeyManager.CloseLRArrow = IsRLclose;
        GameObject.Destroy(m_goMsgWindow);
    }

    /// <summary>
    /// YES 鈕觸發事件
    /// </summary>
    /// <param name="go"></param>
    void ClickYesBtn(GameObject go)
    {
        if (m_cbYES != null)
        {
            m_cbYES(m_param!=null ? m_param : go);
        }
        HotKeyManager.CloseLRArrow = IsRLclose;
        HotKeyManager.HotkeyObjList.Remove(this);
        HotKeyManager.GameHotKey[HotKeyManager.HotKey.Enter] = LastAction;
        GameObject.Destroy(m_goMsgWindow);
    }

    /// <summary>
    /// NO 鈕觸發事件
    /// </summary>
    /// <param name="go"></param>
    public void ClickNoBtn(GameObject go)
    {
        if (m_cbNO != null)
        {
            m_cbNO(m_param != null ? m_param : go);
        }
        HotKeyManager.CloseLRArrow = IsRLclose;
        HotKeyManager.HotkeyObjList.Remove(this);
        HotKeyManager.GameHotKey[HotKeyManager.HotKey.Enter] = LastAction;
        GameObject.Destroy(m_goMsgWindow);
    }

    public void ClickCancel(GameObject go)
    {
        // This flag is the only gate on the cancel path. When it is set, the close steps match the
        // other handlers.
        if (m_EnableBlackmaskAndCancelClick)
        {
            if (m_cbCancel != null)
            {
                m_cbCancel(m_param != null ? m_param : go);
            }
            HotKeyManager.CloseLRArrow = IsRLclose;
            HotKeyManager.HotkeyObjList.Remove(this);
            HotKeyManager.GameHotKey[HotKeyManager.HotKey.Enter] = LastAction;
            GameObject.Destroy(m_goMsgWindow);
        }
    }

    /// <summary>
    /// 改變訊息視窗及訊息文字寬度
    /// </summary>
    /// <param name="widthLength"></param>
    public void ChangeMessageWidth(int widthLength)
    {
        RectTransform goRectTranWindow  = m_goMsgWindow.GetComponent<RectTransform>();
        RectTransform textRectTranWindow  = m_textMsg.gameObject.GetComponent<RectTransform>();

        goRectTranWindow.sizeDelta = new Vector2(widthLength, goRectTranWindow.sizeDelta.y);
        // The text is kept 100 units narrower than the window: the default 548 gives a 448-wide
        // message.
        textRectTranWindow.sizeDelta = new Vector2(widthLength - 100f, textRectTranWindow.sizeDelta.y);
    }

    /// <summary>
    /// Each call subtracts deltaTime and shows the rest rounded by "F0": 7 − 0.4 = 6.6 shows "7".
    /// The first call that finds the time at or below zero resets it to the sentinel, so the close
    /// fires once, shows "0" and acts as a NO click.
    /// </summary>
    public void AutoClose(float deltaTime)
    {
        if (m_goMsgWindow == null)
        {
            return;
        }
        if (m_fAutoCloseTime != c_fAutoCloseInit)
        {
            // String 51048 is used as a format string with one {0} slot.
            string autoCloseTimeMessage = StringTable_AMFConfig.instance.GetString(51048);
            if (m_fAutoCloseTime > 0.0f)
            {
                m_fAutoCloseTime -= deltaTime;
                autoCloseTimeMessage = string.Format(autoCloseTimeMessage, m_fAutoCloseTime.ToString("F0"));

                m_textAutoClose.text = autoCloseTimeMessage;
            }
            else
            {
                m_fAutoCloseTime = c_fAutoCloseInit;  // 歸回初使值
                autoCloseTimeMessage = string.Format(autoCloseTimeMessage, "0");
                m_textAutoClose.text = autoCloseTimeMessage;

                ClickNoBtn(null);
            }
        }
    }
    #endregion
    #endregion
}
