/*
 * Keeps each slot spinning until a time that grows with its index, so the reels stop one after
 * another.
 */
using System;
using UnityEngine;
using UnityEngine.Events;

public class CurveShowStateRate:CurveShowState
{
	public AnimationCurve curve;
	public float delay;
	public float rate;
	[Serializable]
	public class SymbolSetter : UnityEvent<Transform, int> { }
	public SymbolSetter symbolSetter;
	private bool allStop;


    public override AnimationCurve GetCurve(int index, float time, out Action<Transform> symbolSetter)
	{
        symbolSetter = (t) => { this.symbolSetter.Invoke(t, index); };
		if (allStop)
		{
			return null;
		}
		// With delay 1 and rate 0.2, slot 2 keeps its curve until 1.4 seconds after the show
		// started.
		if (time<delay+rate*index)
		{
			return curve;
		}
		return null;
	}

	public override void Init()
	{
		allStop = false;
	}

	/// <summary>
	/// Makes every following GetCurve return null so that all slots leave this state.
	/// </summary>
	public void SetAllStop()
	{
		allStop = true;
	}

}
