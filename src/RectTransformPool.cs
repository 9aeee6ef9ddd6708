/*
 * Serializable Pool of RectTransform, so its prototype can be assigned in the inspector.
 */
using System;
using UnityEngine;

[Serializable]
public class RectTransformPool : Pool<RectTransform>
{

}
