using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Shared yield instructions, so coroutines do not allocate a new one on every wait.
/// </summary>
public static class Yielders
{
    static Dictionary<float, WaitForSeconds> m_WaitForSeconds = new Dictionary<float, WaitForSeconds>();

    public static readonly WaitForEndOfFrame EndOfFrame = new WaitForEndOfFrame();

    public static WaitForSeconds GetWaitForSeconds(float seconds)
    {
        WaitForSeconds wait;
        if (!m_WaitForSeconds.TryGetValue(seconds, out wait))
        {
            wait = new WaitForSeconds(seconds);
            m_WaitForSeconds.Add(seconds, wait);
        }
        return wait;
    }
}
