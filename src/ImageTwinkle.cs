using System;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A light image: TwinkleFirst sets it on or off at once, Twinkle blinks it and then leaves it on or off.
/// </summary>
public class ImageTwinkle : MonoBehaviour
{
    public int times = 3;
    public float interval = 0.1f;

    private bool m_on;

    public void TwinkleFirst(bool on)
    {
        StopAllCoroutines();
        m_on = on;
        GetComponent<Image>().enabled = on;
    }

    public void Twinkle()
    {
        Twinkle(m_on);
    }

    public void Twinkle(bool on, Action onEnd = null)
    {
        StopAllCoroutines();
        m_on = on;
        StartCoroutine(Blink(onEnd));
    }

    private IEnumerator Blink(Action onEnd)
    {
        Image image = GetComponent<Image>();
        for (int i = 0; i < times * 2; i++)
        {
            image.enabled = !image.enabled;
            yield return new WaitForSeconds(interval);
        }
        image.enabled = m_on;
        if (onEnd != null)
            onEnd();
    }
}
