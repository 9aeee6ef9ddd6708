/*
 * Fires an Animator trigger for each AnimatorTrigger it changes to. AnimatorTrigger pairs an
 * Animator with a trigger name. The attribute stores the sibling field name "animator" and a
 * selected index.
 */
using System;
using UnityEngine;

public class GearsAnimators : Gears<AnimatorTrigger>
{
    public override void OnChange(AnimatorTrigger t)
    {
        t.animator.SetTrigger(t.triggerName);
    }
}

[Serializable]
public class AnimatorTrigger
{
    public Animator animator;
    /// <summary>
    /// The argument names the field in this class that holds the Animator.
    /// </summary>
    [AnimatorMenu("animator")]
    public string triggerName;
}

public class AnimatorMenuAttribute : PropertyAttribute
{
    public int selected;
    public string animatorName;

    public AnimatorMenuAttribute(string animatorName)
    {
        this.animatorName = animatorName;
    }
}
