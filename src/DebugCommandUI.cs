/*
 * Debug console panel. Text typed into the command field is sent to the server as a debug command
 * and kept in a history list that the arrow keys walk while the field has focus. HandleEvent
 * collects server replies in m_tmpContent, and the next Update writes them into the growing text
 * area. Buttons toggle the message handler's timeout, toggle the debug text display, and delete
 * every PlayerPrefs key.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System;

public class DebugCommandUI : UIBase
{
    InputField                          m_CommandInput;
    RectTransform                       m_DebugContentRect;
    Text                                m_DebugContent;
    Text                                m_TimeoutLabel;
    Button                              m_TimeoutBtn;
    GameObject                          m_Enter;
    Text                                m_DebugLabel;
    Button                              m_DebugBtn;
    Button m_CleanPrefs;
    private List<string>                m_preCommandList = new List<string>();
    /// <summary>
    /// History cursor. It is -1 before any command, and SendCommand sets it to Count, one past the
    /// newest entry, so the first Up shows the newest.
    /// </summary>
    private int                         m_tmpCommandIndex = -1;

    /// <summary>
    /// Replies wait here until Update moves them into the text area.
    /// </summary>
    private string                      m_tmpContent = string.Empty;
    /// <summary>
    /// Starts true, so the first click turns the debug text off.
    /// </summary>
    bool debugactive = true;

	public DebugCommandUI():base(Layer.Third)
	{
	}

    public override void init()
    {
        m_CommandInput = UIGameObject.transform.Find("CommandInput").GetComponent<InputField>();
        m_DebugContentRect = UIGameObject.transform.Find("DebugContent/Text").GetComponent<RectTransform>();
        m_DebugContent = UIGameObject.transform.Find("DebugContent/Text").GetComponent<Text>();
        m_TimeoutLabel = UIGameObject.transform.Find("TimeoutGroup/Text").GetComponent<Text>();
        m_TimeoutBtn = UIGameObject.transform.Find("TimeoutGroup/Button").GetComponent<Button>();
        m_CleanPrefs = UIGameObject.transform.Find("CleanPlayerPrefs/Button").GetComponent<Button>();
        m_Enter = UIGameObject.transform.Find("Enter").gameObject;

        // The Enter button sends with a null object, the same as the keyboard path in Update.
        EventTriggerListener.Get(m_Enter).onClick += SendCommand;
        Button.ButtonClickedEvent EndEdit = new Button.ButtonClickedEvent();
        EndEdit.AddListener(SwitchTimeoutFunc);
        // Assigning a fresh event replaces any existing listeners, so only SwitchTimeoutFunc runs
        // on this button.
        m_TimeoutBtn.onClick = EndEdit;




        SetButton("CleanPlayerPrefs/Button", out m_CleanPrefs, ClickCleanPlayerPrefs, EffectSound.None);
        SetButton("DebugGroup/Button", out m_DebugBtn, SwitchDenugFunc, EffectSound.None);
        m_DebugLabel = UIGameObject.transform.Find("DebugGroup/Text").GetComponent<Text>();
        // Focuses the field so typing works without a click.
        m_CommandInput.ActivateInputField();

        /*
         * messageId & data player command get
         */
        addEventListener(MessageTypeID.S_ZONE_DEBUG_COMMAND_RESPONSE, this);

    }

    public override void showUI()
    {
        base.showUI();
        m_CommandInput.ActivateInputField();
    }

    public override void Update(float dt)
    {
        // Enter sends whether or not the field has focus. The arrow keys walk the history only
        // while it has focus.
        if(Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter))
        {
            SendCommand(null);
        }
        else if(m_CommandInput.isFocused)
        {
            if (Input.GetKeyDown(KeyCode.DownArrow))
            {
                if(m_preCommandList.Count > 0)
                {
                    // Example with history [a, b]: from cursor 0, Down moves to 1 and shows b, and
                    // another Down stays at 1. From the one-past-end cursor that SendCommand
                    // leaves, neither check passes and the field is unchanged.
                    if(m_tmpCommandIndex < m_preCommandList.Count - 1)
                        m_tmpCommandIndex++;

                    if (m_tmpCommandIndex < m_preCommandList.Count)
                    {
                        m_CommandInput.text = m_preCommandList[m_tmpCommandIndex];
                        m_CommandInput.MoveTextEnd(false);
                    }
                }
            }
            else if(Input.GetKeyDown(KeyCode.UpArrow))
            {
                if(m_preCommandList.Count > 0)
                {
                    // Example with history [a, b] after a send: the cursor goes 2 → 1 (b) → 0 (a),
                    // then stays at 0 on further Up presses.
                    if (m_tmpCommandIndex > 0)
                        m_tmpCommandIndex--;

                    m_CommandInput.text = m_preCommandList[m_tmpCommandIndex];
                    m_CommandInput.MoveTextEnd(false);
                }

            }
        }

        if (m_tmpContent != string.Empty)
        {
            SetDebugContent(m_tmpContent);
            m_tmpContent = string.Empty;
        }
    }

    void SendCommand(GameObject obj)
    {
        // Empty input makes neither a request nor a history entry.
        if (!string.IsNullOrEmpty(m_CommandInput.text))
        {
            MessageHandler.instance.send(MessageTypeID.C_ZONE_DEBUG_COMMAND_REQUEST, m_CommandInput.text);
            m_preCommandList.Add(m_CommandInput.text);
            m_CommandInput.text = string.Empty;
            m_CommandInput.ActivateInputField();
            m_tmpCommandIndex = m_preCommandList.Count;
        }
    }

    void SetDebugContent(string content)
    {
        // A newline goes only between entries, never before the first.
        if (m_DebugContent.text != string.Empty)
        {
            m_DebugContent.text += "\n";
        }
        m_DebugContent.text += content;
        // Resizes the text rect to its laid-out height so the scroll area covers every line.
        m_DebugContentRect.sizeDelta = new Vector2(m_DebugContentRect.sizeDelta.x, LayoutUtility.GetPreferredHeight(m_DebugContent.rectTransform));
    }

    /// <summary>
    /// MessageID & data
    /// </summary>
    public override bool HandleEvent(GameEventArgs evt)
    {
        switch ((MessageTypeID)evt.messageId)
        {
            case MessageTypeID.S_ZONE_DEBUG_COMMAND_RESPONSE:
                {
                    // Replies arriving in the same frame are joined with newlines and flushed
                    // together.
                    if (m_tmpContent != string.Empty)
                    {
                        m_tmpContent += "\n";
                    }
                    m_tmpContent += evt.data.ToString();
                    break;
                }
            default:
                break;
        }
        return true;
    }


    void SwitchTimeoutFunc()
    {
        // Flips the global timeout switch on MessageHandler, then reflects the new state in the
        // label and button.
        bool enable = !MessageHandler.instance.IsTimeoutEnable;
        MessageHandler.instance.IsTimeoutEnable = enable;
        m_TimeoutLabel.text = "TimeoutState:" + enable.ToString();
        m_TimeoutBtn.GetComponentInChildren<Text>().text = enable ? "Turn off" : "Turn on";
    }

    void SwitchDenugFunc(UnityEngine.Object go)
    {
        debugactive = !debugactive;
        DebugLog.Instance.ActiveDebugText(debugactive);
        m_DebugLabel.text = "DebugState:" + debugactive.ToString();

    }

    void ClickCleanPlayerPrefs(UnityEngine.Object obj)
    {
        Debuger.Log("ClickCleanPlayerPrefs");
        // Removes every stored key, not only those this panel uses.
        PlayerPrefs.DeleteAll();
    }
}
