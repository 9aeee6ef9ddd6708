using UnityEngine.UI;

/// <summary>
/// Text that shows a chat line whose emoticon codes stay as written.
/// </summary>
public class EmoticonText : Text
{
    private string m_SourceText;

    public string SourceText
    {
        get { return m_SourceText; }
        set
        {
            m_SourceText = value;
            text = value;
        }
    }
}
