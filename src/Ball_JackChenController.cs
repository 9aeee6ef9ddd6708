/*
 * Plays the character's Animation clips for idling, turning, aiming and firing. Update turns it
 * back to face forward once it has sat idle for over 1000 frames while the game is not playing.
 * isAim reports whether BlackIdle has been called since the last Idle.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;
public class Ball_JackChenController : MonoBehaviour
{
    public Animation AirPlant, Anim;
    public GameObject Jack_Obj;
    public Ball_GameMain main;
    private bool _isIdle = false;
    private bool _isAnim = false;
    private float Idle_time = 0;
    private bool top, left;
    private float aim_fx = 5f, aim_fy = -5f;
    /// <summary>
    /// Setting it to either value also restarts the idle frame count.
    /// </summary>
    public bool IdleCheck
    {
        get
        {
            return _isIdle;
        }
        set
        {
            _isIdle = value;
            Idle_time = 0;
        }
    }
    public bool isAim
    {
        get
        {
            return _isAnim;
        }
    }
    public void Idle()
    {
        Anim.Play("Idle");
        _isAnim = false;
        
    }
    public void PlayAnim(string name)
    {
        Anim.Play(name);
    }
    public void BlackFowrd()
    {
        IdleCheck = false;
        Idle_time = 0;
        Anim.Play("Turn_Back");
    }
    public void FrontFowrd()
    {
        Anim.Play("Turn_Forward");
    }
    public void BlackIdle()
    {
        IdleCheck = false;
        Idle_time = 0;
        _isAnim = true;
        if (!Anim.IsPlaying("Aim"))
            Anim.CrossFade("Aim");
    }
    public void EndFake()
    {
        main.StopFakeWild();
    }
    public void Fire(bool Big)
    {
        Anim.CrossFade(Big ? "Fire_Big" : "Fire_Gun");
    }
    /// <summary>
    /// Counts frames, not seconds, so the turn-forward delay scales with the frame rate.
    /// </summary>
    private void Update()
    {
        if (IdleCheck&& !main.isPlaying)
        {
            if (Idle_time > 1000)
            {
                IdleCheck = false;
                FrontFowrd();
            }
            else Idle_time += 1;
        }
    }
}
