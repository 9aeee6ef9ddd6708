/*
 * Shows a two-line text panel: setText fills both labels, Open activates it, and closing plays an
 * animation before HideEvent deactivates it.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class Holmes_Settlement : MonoBehaviour
{
    public Text Text_1;
    public Text Text_2;

    public Animator m_animator;

    public void setText(string text_1, string text_2)
    {
        Text_1.text = text_1;
        Text_2.text = text_2;
    }

    public void Open()
    {
        gameObject.SetActive(true);      
    }

    public void Hide()
    {
        // Only starts the close animation; the object stays active until HideEvent runs.
        m_animator.SetTrigger("Close");
    }

    public void HideEvent()
    {
        gameObject.SetActive(false);
    }
}
