/*
 * Swaps the animator's controller for the chosen Gears element each time index is set.
 */
using UnityEngine;

public class GearsAnimator : Gears<RuntimeAnimatorController>
{
    public Animator animator;

    public override void OnChange(RuntimeAnimatorController t)
    {
        animator.runtimeAnimatorController = t;
    }
}
