/*
 * Sorts a score into big-win tiers by its ratio to the bet and shows a timed win banner for the
 * tier. ShowWin with a score and a bet picks the tier, swaps the background music for the banner's
 * duration, and passes the tier, score and end callback to UIManager. showUI then plays the Start
 * animation, schedules End after IdleTime, and hides the banner once End has run, firing the
 * callback. HotKeyManager.IsBigWin stays true while the banner is up.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class JPWinUI : UIBase
{
    public const float IdleTime = 4f;

    public JPWinUI() : base(Layer.Third) { }

    public bool IsUpdating { get; private set; } = false;

    public override bool HandleEvent(GameEventArgs evt)
    {
        return true;
    }

    /// <summary>
    /// Shows the banner directly for a known tier, without the tier check or the music and sound
    /// changes of the score-based overload.
    /// </summary>
    public static JPWinUI ShowWin(WinType winType, int ammount, System.Action onEnd = null)
    {
        return UIManager.instance.ShowUI<JPWinUI>(winType, ammount, onEnd);
    }

    public static bool HaveBigWin(int score, int betMoney)
    {
        WinType winType;
        return GetBigWinType(score, betMoney, out winType);
    }

    public static bool GetBigWinType(int score, int betMoney, out WinType winType)
    {
        // Tiers are checked highest first, by multiples of the bet: 150, 120, 80, 50. Example:
        // with bet 100, a score of 9000 fails 15000 and 12000 but passes 8000, giving SuperWin.
        if (score >= (betMoney * 150))
            winType = WinType.RAINBOW_WIN;
        else if (score >= (betMoney * 120))
            winType = WinType.EpicWin;
        else if (score >= (betMoney * 80))
            winType = WinType.SuperWin;
        else if (score >= (betMoney * 50))
            winType = WinType.MegaWin;
        else
        {
            winType = WinType.NONE;
            return false;
        }
        
        return true;
    }

    public static JPWinUI ShowWin(int score, int betMoney, System.Action onEnd = null)
    {
        WinType winType;

        // Below 50 times the bet, no banner is shown, but the callback still runs at once so that
        // callers waiting on it carry on.
        if (!GetBigWinType(score, betMoney, out winType))
        {
            onEnd?.Invoke();
            return null;
        }

        var temp = AudioManager.instance.getNowBGMState;
        AudioManager.instance.BGM_Change(BGM.event_empty, 0.8f);

        // Restoring the saved music is chained onto the callback, so it happens when the banner
        // ends.
        onEnd += () =>
        {
            AudioManager.instance.BGM_Change(temp, BGMType.BGM, 0.8f);
        };

        AudioManager.instance.EffectSound_Play(EffectSound.Play_event_Bigwin);


        return UIManager.instance.ShowUI<JPWinUI>(winType, score, onEnd);
    }

    public static IEnumerator ShowWin(int score, int betMoney)
    {
        bool isEnd = false;

        ShowWin(score, betMoney, () => { isEnd = true; });

        yield return new WaitWhile(() => !isEnd);
    }

    public override void showUI(params object[] args)
    {
        HotKeyManager.IsBigWin = true;

        this.GetUIComponent<SpriteSheet>("root/Title").State.Index = (int) args[0];
        this.GetUIComponent<Text>("root/Score/Text").text = args[1].ToString();
        this.GetUIComponent<Animator>("root").Play("Start", 0, 0);

        var titleImg = this.GetUIComponent<Image>("root/Title");
        titleImg.material.SetFloat("_Speed", 2f);
        titleImg.material.SetFloat("_Angle", 16f);
        titleImg.material.SetFloat("_Strength", 1.6f);

        var startLength = GetAnimationLength(this.GetUIComponent<Animator>("root"), "Start");
        var endLength = GetAnimationLength(this.GetUIComponent<Animator>("root"), "End");

        // Example: a 1 s Start clip and a 0.5 s End clip play End at 5 s and hide at 5.5 s; a clip
        // that is not found counts as 0 s.
        TimerManager.instance.addEvent(startLength + IdleTime, o =>
        {
            this.GetUIComponent<Animator>("root").Play("End", 0, 0);
        });
        TimerManager.instance.addEvent(startLength + IdleTime + endLength, o =>
        {
            hideUI();
            IsUpdating = false;
            if (args[2] != null)
                (args[2] as System.Action).Invoke();
        });

        IsUpdating = true;

        base.showUI();
    }

    public override void hideUI()
    {
        HotKeyManager.IsBigWin = false;
        
        base.hideUI();
    }

    float GetAnimationLength(Animator anim, string sClipName)
    {
        if (anim != null)
        {
            RuntimeAnimatorController rac = anim.runtimeAnimatorController;
            AnimationClip[] acs = rac.animationClips;
            foreach (AnimationClip ac in acs)
            {
                if (ac.name == sClipName)
                {
                    return ac.length;
                }
            }
        }

        return 0;
    }
}
