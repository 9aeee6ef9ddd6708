using System;
using UnityEngine;

/// <summary>
/// Gives reel slotIndex its next speed curve (null when the reel stops) and the setter for the symbols it recycles.
/// </summary>
public delegate AnimationCurve CurveSlotShowGetter(int slotIndex, out Action<Transform> symbolSetter);
