/*
 * Sizes a chat system-message bubble to its text. Awake finds the "Context" text child and the
 * "BG" child, so it must run before ChangeContent. ChangeContent makes the background 30 wider and
 * 15 taller than the text's preferred size, and sets the layout heights 12 beyond that. For
 * example, text height 40 gives a background height of 55 and a layout height of 67.
 */
using UnityEngine.UI;

using UnityEngine;
public class ChatSystemMessage : MonoBehaviour
{
    Text m_Content;
    GameObject m_BG;
    void Awake()
    {
        m_Content = transform.Find("Context").GetComponent<Text>();
        m_BG = transform.Find("BG").gameObject;
    }
    public void ChangeContent(string text)
    {
        m_Content.text = text;

        var textwidth = LayoutUtility.GetPreferredWidth(m_Content.GetComponent<RectTransform>());
        var textheight = LayoutUtility.GetPreferredHeight(m_Content.GetComponent<RectTransform>());
        m_BG.GetComponent<RectTransform>().sizeDelta = new Vector2(textwidth + 30, textheight + 15);
        GetComponent<LayoutElement>().preferredHeight = (int)(textheight + 15 + 12);
        GetComponent<LayoutElement>().minHeight = (int)(textheight + 15 + 12);
    }
}
