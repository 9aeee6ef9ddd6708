/// <summary>
/// Plays a win presentation as one step of a DramaController sequence. Begin, when given a positive
/// score and not already playing, stops the dragon win sound, plays the big-win sound and shows
/// JPWinUI, ending when its callback fires; otherwise it ends at once, as the score-less
/// constructor always does. End marks the script played and runs the before-end action at most once
/// before the base End, and ResetSelf drops that action.
/// </summary>
public class WinTypeDramaScript : DramaScript
{
    private System.Action BeforEndEvent;
    private bool isPlayingJP;
    private int showScore;
    private WinType winType;
    public WinTypeDramaScript(DramaController dc, int p_score, WinType p_type, System.Action p_BeforeEndEvent) : base(dc)
    {
        this.showScore = p_score;
        this.winType = p_type;
        this.BeforEndEvent = p_BeforeEndEvent;
    }

    public WinTypeDramaScript(DramaController dc, System.Action p_BeforeEndEvent) : base(dc)
    {
        this.BeforEndEvent = p_BeforeEndEvent;
    }

    public override void Begin()
    {
        if (!this.isPlayingJP && this.showScore > 0)
        {
            this.isPlayingJP = true;
            AudioManager.instance.EffectSound_Stop(EffectSound.Play_event_Dragon_Win);
            AudioManager.instance.EffectSound_Play(EffectSound.Play_event_Bigwin, false, 0f, 0.8f);
            global::JPWinUI.ShowWin(this.winType, this.showScore, delegate
            {
                this.End();
            });
        }
        else
        {
            this.End();
        }
    }

    public override void End()
    {
        this.isPlayOnce = true;
        if (this.BeforEndEvent != null)
        {
            this.BeforEndEvent();
            this.BeforEndEvent = null;
        }
        base.End();
    }

    public override void ResetSelf(bool need)
    {
        this.BeforEndEvent = null;
    }
    public override void Update() { }
}
