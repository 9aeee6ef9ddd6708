using UnityEngine;

/// <summary>
/// Put by UIBlurBG on a UI that set the margin background; when the UI is shown again it asks UIBlurBG to redraw it.
/// </summary>
public class BlurUIChecker : MonoBehaviour
{
    void OnEnable()
    {
        if (UIManager.instance.m_BlurBG != null)
            UIManager.instance.m_BlurBG.ReShowUI(gameObject);
    }
}
