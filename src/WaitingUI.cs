/*
 * Shows a waiting overlay while the shared WaittingUI_List has any entry or while always_show is
 * set. Each Update first activates or deactivates the object under a lock on that dictionary. Once
 * shown, the spinner and label appear after 0.3 seconds, or at once in always-show mode. In that
 * mode, after AlwaysTimeOut seconds the mode is cleared and, if AlwaysShowLog is not empty, a
 * disconnect message box is opened.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class WaitingUI : UIBase
{
    public static float AlwaysTimeOut = 0;
    public static string AlwaysShowLog = string.Empty;
    public static bool IsLoginStage = false;
    private static bool m_always_show = false;
    private static float m_always_timeout = 0;

    public static bool always_show
    {
        get { return m_always_show; }
        set
        {
            m_always_show = value;
            if (m_always_show)
            {
                // Turning the mode on restarts its timeout count, so AlwaysTimeOut is measured
                // from the latest enable.
                m_always_timeout = 0;
            }
        }
    }


    public static Dictionary<MessageTypeID, string> WaittingUI_List = new Dictionary<MessageTypeID, string>();

    private bool ShowStart;
    private Image background_Image;
    private Text word_Text;
    private RectTransform Mark_RT;
    float nowSave_DeltaTime = 0.0f;

    public WaitingUI()
        : base(Layer.First)
    {

    }

    public override void init()
    {
        background_Image = UIGameObject.GetComponent<Image>();

        Mark_RT = UIGameObject.transform.Find("Mark").GetComponent<RectTransform>();
        word_Text = UIGameObject.transform.Find("Label_Loading").GetComponent<Text>();
    }

    public override void Update(float dt)
    {
        // The dictionary's Count is read only while this lock is held.
        lock (WaittingUI_List)
        {
            if (UIGameObject.activeSelf == false)
            {
                if (WaittingUI_List.Count != 0 || m_always_show)
                {
                    UIGameObject.SetActive(true);
                    ShowStart = true;
                }
            }
            else if (UIGameObject.activeSelf == true)
            {
                if (WaittingUI_List.Count == 0 && m_always_show == false)
                {
                    UIGameObject.SetActive(false);
                    Setting_HideOrShow(false);
                }

            }
        }
        // nowSave_DeltaTime measures the delay before the spinner appears, and m_always_timeout
        // counts toward AlwaysTimeOut. Both advance by Time.deltaTime, not by the dt parameter.
        if (ShowStart)
        {
            nowSave_DeltaTime += Time.deltaTime;
            m_always_timeout += Time.deltaTime;

            if (nowSave_DeltaTime > 0.3f || m_always_show)
            {
                Setting_HideOrShow(true);
                // With AlwaysTimeOut at 0 the mode ends on the first shown frame, because the
                // timeout is already at least 0. After it is cleared, the next Update hides the
                // overlay unless the list has entries.
                if (m_always_show && m_always_timeout >= AlwaysTimeOut)
                {
                    m_always_timeout = 0;
                    m_always_show = false;
                    if (AlwaysShowLog != string.Empty)
                    {
                        MessageBoxUI messageBoxUI = UIManager.instance.GetUI<MessageBoxUI>(true);
                        // During the login stage a two-button disconnect box wires both the lobby
                        // and login callbacks. Otherwise a one-button box wires only the login
                        // callback.
                        if (IsLoginStage)
                        {
                            messageBoxUI.ShowSystemWindow(AlwaysShowLog, MessageBoxType.BOX_Disconnect_2btn, null, new MessageBoxUI.VoidDelegate(ClickOkBackToLobby), new MessageBoxUI.VoidDelegate(ReturnLogin), null, false, new MessageBoxUI.VoidDelegate(ClickOkBackToLobby), true, 7f, 548, true);
                        }
                        else
                        {
                            messageBoxUI.ShowSystemWindow(AlwaysShowLog, MessageBoxType.BOX_Disconnect_OK, new MessageBoxUI.VoidDelegate(ReturnLogin), null, null, null, false, new MessageBoxUI.VoidDelegate(ReturnLogin), true, 7f, 548, true);
                        }
                    }

                }
            }
        }
        if (UIGameObject.activeSelf == true)
        {
            // Turns the mark 36 degrees per second, one full turn every 10 seconds, whenever the
            // object is active.
            Mark_RT.transform.Rotate(0, 0, Time.deltaTime * 36);
        }
    }

    private void ReturnLogin(object obj)
    {
        MessageHandler.instance.ClickBackToLogin(obj);
    }

    private void ClickOkBackToLobby(object obj)
    {
        MessageHandler.instance.ClickBackToLobby(obj);
    }


    private void Setting_HideOrShow(bool isShow)
    {
        if (isShow)
        {
            Mark_RT.gameObject.SetActive(true);
            word_Text.gameObject.SetActive(true);
            background_Image.color = new Color(0, 0, 0, 0.25f);
        }
        else
        {
            // Hiding also resets ShowStart and the delay timer, so the next show waits the full
            // 0.3 seconds again.
            ShowStart = false;
            nowSave_DeltaTime = 0;

            Mark_RT.gameObject.SetActive(false);
            word_Text.gameObject.SetActive(false);
            background_Image.color = new Color(0, 0, 0, 0.012f);
        }
    }

    public override bool HandleEvent(GameEventArgs evt)
    {
        return true;
    }
}
