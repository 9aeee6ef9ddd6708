using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Unread badge: shows the count (99+ above 99) and hides at zero.
/// </summary>
public class ChatRedCount : MonoBehaviour
{
    [SerializeField]
    private Text text;

    private int m_count;

    public int count
    {
        get { return m_count; }
        set
        {
            m_count = Mathf.Max(0, value);
            text.text = m_count > 99 ? "99+" : m_count.ToString();
            gameObject.SetActive(m_count > 0);
        }
    }
}
