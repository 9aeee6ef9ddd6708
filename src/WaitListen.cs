/*
 * On each GetCurve call it decides per reel whether to return the spin curve: while wait is set,
 * then for waitTime after release, otherwise null. Init clears the timers between spins.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;

/// <summary>
/// Keeps a reel spinning while wait[reel] is set; once released by SetWaitTime it spins on for waitTime seconds.
/// </summary>
public class WaitListen : CurveShowState
{
    public AnimationCurve curve;
    public bool[] wait = new bool[5];
    public float waitTime;
    [Serializable]
    public class SymbolSetter : UnityEvent<Transform, int> { }
    public SymbolSetter symbolSetter;

    private Dictionary<int, float> endTime = new Dictionary<int, float>();
    private HashSet<int> released = new HashSet<int>();

    public override void Init()
    {
        endTime.Clear();
        released.Clear();
    }

    public override AnimationCurve GetCurve(int index, float time, out Action<Transform> symbolSetter)
    {
        // The closure captures index, so the setter always reports this reel.
        symbolSetter = (t) => { this.symbolSetter.Invoke(t, index); };
        // Indexes beyond wait's length, 5 by default, never wait.
        if (index < wait.Length && wait[index])
        {
            return curve;
        }
        // A release is consumed on the first call after it, so the timer counts from that call's
        // time; with waitTime 1.5 and that call at 3, the curve returns until 4.5.
        if (released.Remove(index))
        {
            endTime[index] = time + waitTime;
        }
        if (endTime.ContainsKey(index) && time < endTime[index])
        {
            return curve;
        }
        return null;
    }

    public void SetWaitTime(int index)
    {
        released.Add(index);
    }
}
