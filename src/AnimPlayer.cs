/*
 * Plays named clips on a legacy Animation component and keeps an optional callback for DoAction to
 * invoke.
 */
using UnityEngine;

public class AnimPlayer : MonoBehaviour {
    public ClipEvent mEvent;

    public enum AnimClip
    {
        Idle,
        Hit,
        Attack
    }

    public delegate void ClipEvent();

    public Animation Anim;
	// Use this for initialization
	void Start () {
        // Hit and Attack sit on a higher layer than Idle, so they take precedence over it while
        // they play.
        Anim["Idle"].layer = 0;
        Anim["Hit"].layer = 1;
        Anim["Attack"].layer = 1;
	}

    public void Play(AnimClip a, ClipEvent e = null)
    {
        switch(a)
        {
            case AnimClip.Idle:
                Anim.Play( "Idle" );
                break;
            case AnimClip.Attack:
                Anim.Play("Attack");
                break;
            case AnimClip.Hit:
                Anim.Play("Hit");
                break;
        }
        // Each call replaces the stored callback, so playing without one clears it.
        mEvent = e;
    }

    private void DoAction()
    {
        if (mEvent != null)
            mEvent();
    }
}
