using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// Runs an action once after a delay, as a coroutine of the host.
/// </summary>
public class InvokeCoroutine
{
    public InvokeCoroutine(MonoBehaviour host, float delay, Action action)
    {
        host.StartCoroutine(Wait(delay, action));
    }

    static IEnumerator Wait(float delay, Action action)
    {
        yield return new WaitForSeconds(delay);
        action();
    }
}
