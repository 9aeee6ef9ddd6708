/*
 * Lets each slot spin a fixed number of rounds. Every GetCurve call counts one round for that
 * slot, and the call after counts[slot] rounds ends the state. Start, end and all-stop events fire
 * at the edges of that count. SetAllStop makes every slot end on its next call.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;

public class CurveShowStateCount:CurveShowState
{
	[SerializeField]
	public AnimationCurve curve;

	public int[] counts;
	[System.Serializable]
	public class SymbolSetter:UnityEvent<Transform, int>{}
    [SerializeField]
    private SymbolSetter symbolSetter;
    [System.Serializable]
    public class SymbolAllStop : UnityEvent<Transform, int, bool> { }

    [SerializeField]
    private SymbolSetter onStart;
    [SerializeField]
    private SymbolSetter onEnd;
    [SerializeField]
    private SymbolAllStop onAllStop;


    private bool allStop;

	/// <summary>
	/// Per-slot round counter. Init does not clear it; each slot's counter is reset to 0 only when
	/// that slot finishes.
	/// </summary>
	Dictionary<int, int> dicCount = new Dictionary<int, int>();

	public override void Init()
	{
		allStop = false;
	}

    public override AnimationCurve GetCurve(int slotIndex, float time, out Action<Transform> symbolSetter)
    {
        symbolSetter = (t) => { this.symbolSetter.Invoke(t, slotIndex); };
        // Once stopped, every call fires start, end and all-stop with true and returns null, so
        // the caller moves on at once.
        if (allStop)
        {
            dicCount[slotIndex] = 0;
            onStart.Invoke(null, slotIndex);
            onEnd.Invoke(null, slotIndex);
            onAllStop.Invoke(null, slotIndex, true);
            return null;
        }
        
        if (!dicCount.ContainsKey(slotIndex))
        {
            dicCount[slotIndex] = 0;
        }

		if (dicCount[slotIndex]==0)
		{
            onStart.Invoke(null, slotIndex);
        }
        dicCount[slotIndex]++;
        // With counts[slot] = 2, calls 1 and 2 return the curve and call 3 resets the counter,
        // fires onEnd and onAllStop(false), and returns null.
        if (dicCount[slotIndex]> counts[slotIndex])
        {
            dicCount[slotIndex] = 0;
            onEnd.Invoke(null, slotIndex);
            onAllStop.Invoke(null, slotIndex, false);
            return null;
        }

		return curve;
	}

	public void SetAllStop()
    {
        allStop = true;
    }


}
