/*
 * Base for per-slot curve states: Init resets a state, and GetCurve returns a slot's curve or null
 * once that state is done.
 */
using System;
using UnityEngine;

[Serializable]
public abstract class CurveShowState : MonoBehaviour
{
	public abstract void Init();

	public abstract AnimationCurve GetCurve(int index, float time, out Action<Transform> symbolSetter);
}
