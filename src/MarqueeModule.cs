/*
 * Holds inspector-assigned references to the marquee's mask, notify button, scrolling text, server
 * clock text and connection-quality image, exposing each through a read-only property for
 * MarqueeUI.
 */
using UnityEngine;
using UnityEngine.UI;

public class MarqueeModule : MonoBehaviour
{
    [SerializeField]
    private GameObject m_Mask;
    public GameObject Mask { get { return this.m_Mask; } }

    [SerializeField]
    private GameObject m_JPNotifyBtn;
    public GameObject JPNotifyBtn { get { return this.m_JPNotifyBtn; } }

    [SerializeField]
    private Text m_ScrollingText;
    public Text ScrollingText { get { return this.m_ScrollingText; } }

    [SerializeField]
    private Text m_ServerTime;
    public Text ServerTime { get { return this.m_ServerTime; } }

    [SerializeField]
    private Image m_ConnectQuality;
    public Image ConnectQuality { get { return this.m_ConnectQuality; } }
}
