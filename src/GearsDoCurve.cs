/*
 * Applies the selected AnimationCurve as the ease curve of a DOTweenAnimation; the new curve is
 * assigned, but no tween is restarted here.
 */
using System;
using UnityEngine;

[Serializable]
public class GearsDoCurve : Gears<AnimationCurve>
{
    public DG.Tweening.DOTweenAnimation doTweenAnimation;
    public override void OnChange(AnimationCurve t)
    {
        doTweenAnimation.easeCurve = t;
    }

    void Start()
    {
        
    }

    void Update()
    {
        
    }
}
