using System;
using UnityEngine;

/// <summary>
/// Delayed actions run as coroutines of one host, so stopping the host's coroutines cancels them all.
/// </summary>
public class InvokeCoroutineGroutp
{
    private MonoBehaviour m_host;

    public InvokeCoroutineGroutp(MonoBehaviour host)
    {
        m_host = host;
    }

    public void Invoke(float delay, Action action)
    {
        new InvokeCoroutine(m_host, delay, action);
    }
}
