/*
 * Makes a line's Gradient component blink by toggling it off and on every p_flashRate seconds
 * until StopFlashColor is called. The top color cached at Start and a fixed grey bottom are then
 * restored.
 */
using System.Collections;
using UnityEngine;

/// <summary>
/// 展示線的閃爍功能
/// </summary>
public class YzwzFlashLine : MonoBehaviour
{
    private Gradient m_gradient;
    private bool m_isFlash;
    private Color m_color = Color.white;

    void Start()
    {
        if (m_gradient == null)
        {
            m_gradient = GetComponent<Gradient>();
        }

        m_color = m_gradient.topColor;
    }

    public IEnumerator PlayFlashColor(float p_flashRate)
    {
        m_isFlash = true;
        // The second half of each cycle always re-enables the gradient, so every later cycle turns
        // it off for one interval and on for the next.
        while (m_isFlash)
        {
            //閃爍
            if (m_gradient.enabled)
            {
                m_gradient.enabled = false;
            }
            else
            {
                m_gradient.enabled = true;
            }
            yield return new WaitForSeconds(p_flashRate);

            //設定顏色
            m_gradient.topColor = m_color;
            m_gradient.bottomColor = new Color(0.3529412f, 0.3529412f, 0.3529412f, 1);
            m_gradient.enabled = true;
            yield return new WaitForSeconds(p_flashRate);
        }
    }

    public void StopFlashColor()
    {
        // Clearing the flag ends the loop at its next check; the colors are restored immediately
        // here.
        m_isFlash = false;
        m_gradient.topColor = m_color;
        m_gradient.bottomColor = new Color(0.3529412f, 0.3529412f, 0.3529412f, 1);
        m_gradient.enabled = true;
    }
}
