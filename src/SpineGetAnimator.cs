using UnityEngine;

using Spine.Unity;

public class SpineGetAnimator : StateMachineBehaviour
{
    public string animationname;
    public bool loop;
    public float speed = 1;
    override // OnStateEnter is called when a transition starts and the state machine starts to evaluate this state
    public void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        SkeletonGraphic skeletonGraphic = animator.GetComponent<SkeletonGraphic>();
        // Replaces whatever plays on track 0 on each state entry; needs a SkeletonGraphic beside
        // the Animator.
        var temp = skeletonGraphic.AnimationState.SetAnimation(0, animationname, loop);
        temp.timeScale = speed;
    }
}
