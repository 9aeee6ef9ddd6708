/*
 * Wraps a serializable UnityEvent so that plain System.Action delegates can be added as listeners
 * and the event raised.
 */
using UnityEngine;
using UnityEngine.Events;

[System.Serializable]
public class EventField
{
    public UnityEvent unityEvent;

    public void AddListener(System.Action action)
    {
        unityEvent.AddListener(action.Invoke);
    }

    public void Invoke()
    {
        unityEvent.Invoke();
    }

    public void RemoveAllListeners()
    {
        unityEvent.RemoveAllListeners();
    }
}
