/*
 * Plays the selected AnimationClip by name on the linked Animation component, which must hold a
 * clip under that name.
 */
using UnityEngine;

public class GearsAnimation : Gears<AnimationClip>
{
    public Animation animation;

    public override void OnChange(AnimationClip t)
    {
        animation.Play(t.name);
    }
}
