/*
 * Plays named show and hide clips on the required Animation component and reports to UIManager
 * once each clip ends. Each public start method sets flags and launches a coroutine that waits
 * frame by frame while the clip is playing. The two flags clear each other, so a show begun during
 * a hide leaves m_bHiding false, and the hide coroutine then returns without hiding the UI.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[RequireComponent(typeof(Animation))]
public class UITransfer : MonoBehaviour
{

    public string m_sAnimationShowUI;
    public string m_sAnimationHideUI;
    bool m_bShowing = false;
    bool m_bHiding = false;

    public void StartTransferShowUI(UIType type)
    {
        Debuger.Log("StartTransferShowUI=" + m_sAnimationShowUI);

        if (m_bShowing)
        {
            Debuger.LogWarning("This UI is showing: type=" + type);
            return;
        }
        // Setting showing also clears hiding, which makes a running hide coroutine stop before it
        // calls hideUI.
        m_bShowing = true;
        m_bHiding = false;
        StartCoroutine(TransferShow(type));
    }
    
    public void StartTransferHideUI(UIType type)
    {
        Debuger.Log("StartTransferHideUI=" + m_sAnimationHideUI);

        if (m_bHiding)
        {
            Debuger.LogWarning("This UI is hiding: type=" + type);
            return;
        }
        m_bHiding = true;
        m_bShowing = false;
        StartCoroutine(TransferHide(type));
    }

    public void StartTransferUnloadUI(UIType type)
    {
        Debuger.Log("StartTransferUnloadUI=" + m_sAnimationHideUI);

        // Unload reuses the hide clip and sets no flag.
        StartCoroutine(TransferUnload(type));
    }
    /// <summary>
    /// 进入动画
    /// </summary>
    IEnumerator TransferShow(UIType type)
    {
        GetComponent<Animation>().Play(m_sAnimationShowUI);

        while (GetComponent<Animation>().IsPlaying(m_sAnimationShowUI))
        {
            yield return null;
        }

        UIManager.instance.getUI(type).OnShowUITransferFinished();
        m_bShowing = false;
    }

    IEnumerator TransferHide(UIType type)
    {
        UIManager.instance.getUI(type).OnHideUITransferStart();

        GetComponent<Animation>().Play(m_sAnimationHideUI);

        while (GetComponent<Animation>().IsPlaying(m_sAnimationHideUI))
        {
            yield return null;
        }

        // This is false only when a show started meanwhile; UIManager.hideUI is then skipped and
        // the flag stays as the show set it.
        if (!m_bHiding)
        {
            yield break;
        }
        UIManager.instance.hideUI(type);
        m_bHiding = false;
    }

    IEnumerator TransferUnload(UIType type) {
        GetComponent<Animation>().Play(m_sAnimationHideUI);

        while (GetComponent<Animation>().IsPlaying(m_sAnimationHideUI))
        {
            yield return null;
        }

        UIManager.instance.unloadUIGObj(type);
    }
}
