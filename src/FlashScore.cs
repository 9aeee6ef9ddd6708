using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Counts the number of the Text beside it from one value to another over a second. StopFlash jumps
/// to the end value and, like a finished count, calls the finish callback.
/// </summary>
public class FlashScore : MonoBehaviour
{
    private const float Duration = 1f;

    private double m_From;
    private double m_To;
    private float m_Time;
    private string m_Format;
    private VoidDelegate m_OnFinish;
    private Text m_SynText;

    public bool IsFlashing { get; private set; }

    /// <summary>
    /// iDemicalNum -1 shows whole numbers with group separators, otherwise that many decimals.
    /// </summary>
    public void StartFlashByUpdate(double fStart, double fEnd, int iDemicalNum = -1, VoidDelegate onFinish = null, Text SynText = null)
    {
        m_SynText = SynText;
        StartFlash(fStart, fEnd, iDemicalNum < 0 ? "N0" : "N" + iDemicalNum, onFinish);
    }

    public void StartFlashByUpdate(double fStart, double fEnd, string format, VoidDelegate onFinish, Text SynText = null)
    {
        m_SynText = SynText;
        StartFlash(fStart, fEnd, format, onFinish);
    }

    private void StartFlash(double fStart, double fEnd, string format, VoidDelegate onFinish)
    {
        m_From = fStart;
        m_To = fEnd;
        m_Format = format;
        m_OnFinish = onFinish;
        m_Time = 0f;
        IsFlashing = true;
        Show(fStart);
    }

    public void StopFlash()
    {
        if (!IsFlashing)
        {
            return;
        }
        IsFlashing = false;
        Show(m_To);
        VoidDelegate onFinish = m_OnFinish;
        m_OnFinish = null;
        if (onFinish != null)
        {
            onFinish(null);
        }
    }

    private void Update()
    {
        if (!IsFlashing)
        {
            return;
        }
        m_Time += Time.deltaTime;
        if (m_Time >= Duration)
        {
            StopFlash();
            return;
        }
        Show(m_From + (m_To - m_From) * m_Time / Duration);
    }

    private void Show(double value)
    {
        string text = value.ToString(m_Format);
        GetComponent<Text>().text = text;
        if (m_SynText != null)
        {
            m_SynText.text = text;
        }
    }
}
