/*
 * Extension methods that run a System.Action on a MonoBehaviour once after a delay, or repeatedly.
 * Invoke and InvokeRepeating pass only the delegate's method name to Unity's name-based
 * scheduling, which looks that name up on the MonoBehaviour. The coroutine variants run the
 * delegate directly through StartCoroutine and return the enumerator, so it can be passed to
 * StopCoroutine.
 */
using System.Collections;
using UnityEngine;

internal static class InvokeAction
{
    public static void Invoke(this MonoBehaviour monoBehaviour, System.Action action, float time)
    {
        monoBehaviour.Invoke(action.Method.Name, time);
    }
    public static string InvokeRepeating(this MonoBehaviour monoBehaviour, System.Action action, float time, float repeatRate)
    {
        monoBehaviour.InvokeRepeating(action.Method.Name, time, repeatRate);
        // The name is returned so the caller can pass it to CancelInvoke.
        return action.Method.Name;
    }
    public static IEnumerator InvokeCoroutine(this MonoBehaviour monoBehaviour, System.Action action, float time)
    {
        IEnumerator enumerator = IEnumeratorWait(action, time);
        monoBehaviour.StartCoroutine(enumerator);
        return enumerator;
    }
    public static IEnumerator InvokeRepeatingCoroutine(this MonoBehaviour monoBehaviour, System.Action action, float time, float repeatRate)
    {
        IEnumerator enumerator = IEnumeratorRepeating(action, time, repeatRate);
        monoBehaviour.StartCoroutine(enumerator);
        return enumerator;
    }

    static IEnumerator IEnumeratorRepeating(System.Action action, float time, float repeatRate)
    {
        yield return new WaitForSeconds(time);
        // Repeats until StopCoroutine is called or the owner's GameObject is deactivated or
        // destroyed.
        while (true)
        {
            action.Invoke();
            yield return new WaitForSeconds(repeatRate);
        }
    }
    static IEnumerator IEnumeratorWait(System.Action action, float time)
    {
        yield return new WaitForSeconds(time);
        action.Invoke();
    }
}
