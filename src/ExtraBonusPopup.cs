/*
 * Shows a bonus amount in a popup loaded from a prefab, swaps the background music, and destroys
 * itself when its timers run out. Show and ShowCoroutine both call Create and then Play; ShowWin
 * and ShowCoroutine yield until the end callback runs. Play schedules two one-shot timer events:
 * one fires the End trigger after the Start clip length plus loopSecond, and the other calls End
 * one transition time later. ForceEnd removes both events and then calls End directly.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ExtraBonusPopup : BigWinBase
{
    public Animator animator;
    public Text score1;
    public Text score2;
    /// <summary>
    /// Timer handles returned by addEvent, kept so ForceEnd can cancel both events.
    /// </summary>
    private int endEventIndex;
    private int finishEventIndex;
    private System.Action OnEnd;
    /// <summary>
    /// BGM state saved in Play and restored in End.
    /// </summary>
    private string originAudio;
    /// <summary>
    /// Ignores winType, plays score on this existing component with a 3 second loop, and yields
    /// until the end callback sets isEnd.
    /// </summary>
    public override IEnumerator ShowWin(WinType winType, int score)
    {
        bool isEnd = false;
        Play(score, 3, () => 
        {
            isEnd = true;
        });
        yield return new WaitWhile(()=>isEnd == false);
    }

    /// <summary>
    /// Returns right away; the popup destroys its own object once End runs, just after
    /// OnEndCallback.
    /// </summary>
    public static ExtraBonusPopup Show(int amount, Transform parent = null, float loopSecond = 3, System.Action OnEndCallback = null, bool withBlocker = true)
    {
        var popup = Create(parent, withBlocker);
        popup.Play(amount, loopSecond, OnEndCallback);
        return popup;
    }
    public static IEnumerator ShowCoroutine(int amount, Transform parent = null, float loopSecond = 3, bool withBlocker = true)
    {
        var popup = Create(parent, withBlocker);
        bool isEnd = false;
        popup.Play(amount, loopSecond, () =>
        {
            isEnd = true;
        });
        yield return new WaitWhile(()=> isEnd == false);
    }

    /// <summary>
    /// With no parent, the popup goes under the scene object named Layer_Last. The optional blocker
    /// is a child of the popup, so it is destroyed along with it.
    /// </summary>
    public static ExtraBonusPopup Create(Transform parent, bool withBlocker = true)
    {
        if(parent == null)
            parent = GameObject.Find("Layer_Last").transform;
        var go = UIUtility.AddUIFromPrefab(parent, "ExtraBonu", ".prefab", "Prefabs/UI/ExtraBonus/"); 
        if(withBlocker)
            UIUtility.AddUIFromPrefab(go.transform, "BonusBlocker", ".prefab", "Prefabs/UI/ExtraBonus/");
        return go.AddComponent<ExtraBonusPopup>();
    }

    /// <summary>
    /// Saves the current BGM so End can restore it, then fills Text_0 and its child Text_1 with the
    /// amount. Example: a 2 s Start clip with loopSecond 3 fires the End trigger at 5 s and End at
    /// 6 s, because the transition time is 1.
    /// </summary>
    public void Play(int amount, float loopSecond, System.Action OnEndCallback)
    {
        // Cleared again in End.
        HotKeyManager.IsBigWin = true;
        this.OnEnd = OnEndCallback;
        originAudio = AudioManager.instance.getNowBGMState;
        AudioManager.instance.BGM_Change(BGM.event_empty, 0.8f, true);
        AudioManager.instance.EffectSound_Play(EffectSound.Play_event_Bigwin);
        score1 = transform.Find("Text_0").GetComponent<Text>();
        score2 = transform.Find("Text_0/Text_1").GetComponent<Text>();
        score1.text = amount.ToString();
        score2.text = amount.ToString();
        animator = GetComponent<Animator>();
        var sa = GetAnimationLength(animator, "Start");
        var lb = GetTransitionTime(animator, "Loop");
        endEventIndex = TimerManager.instance.addEvent(sa + loopSecond, new TimerEvent.TimerEventDelegete((object o) =>
        {
            animator.SetTrigger("End");
        }), 1, true, null);
        finishEventIndex = TimerManager.instance.addEvent(sa + loopSecond + lb, new TimerEvent.TimerEventDelegete((object o) =>
        {
            End();
        }), 1, true, null);
    }

    public void ForceEnd()
    {
        TimerManager.instance.removeEvent(endEventIndex);
        TimerManager.instance.removeEvent(finishEventIndex);
        End();
    }

    /// <summary>
    /// Returns a fixed 1 second for any animator and state.
    /// </summary>
    float GetTransitionTime(Animator anim, string stateName)
    {
        return 1;
    }

    /// <summary>
    /// The callback runs before Destroy, so it can still read this popup's fields.
    /// </summary>
    private void End()
    {
        HotKeyManager.IsBigWin = false;
        AudioManager.instance.BGM_Change(originAudio, BGMType.BGM, 0.8f, true);
        if (OnEnd != null)
            OnEnd();
        Destroy(gameObject);
    }

    /// <summary>
    /// Matches clip names exactly against every clip in the controller and returns the length in
    /// seconds. A null animator or no match gives 0, so the End trigger fires after loopSecond
    /// alone.
    /// </summary>
    public static float GetAnimationLength(Animator anim, string sClipName)
    {
        if (anim != null)
        {
            RuntimeAnimatorController ac = anim.runtimeAnimatorController;
            AnimationClip[] tAnimationClips = ac.animationClips;
            foreach (AnimationClip tAnimationClip in tAnimationClips)
            {
                if (tAnimationClip.name == sClipName)
                    return tAnimationClip.length;
            }
        }
        return 0f;
    }
}
