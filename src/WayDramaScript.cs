/*
 * Plays one way's show and schedules its own end. Begin starts each cell's sprite animation, puts
 * the score label on the first cell and asks the controller to call End after showTime seconds.
 * End hides the label before handing back to the base class. ResetSelf stops that scheduled End
 * first, so a reset drama cannot hide a label that a later drama has shown.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows one LNSN way: its cells animate and its score shows over the first cell; the controller loops these until the next spin.
/// </summary>
public class WayDramaScript : DramaScript
{
    /// <summary>
    /// Written into WayScoreText as plain digits by Begin.
    /// </summary>
    public int WayScore;
    public RectTransform WayScore_RectTransform;
    public Text WayScoreText;
    public List<SymbolBase> LnsnSymbolList;
    public List<RectTransform> wildBreakRectTransform;
    public List<RectTransform> jasperBreakRectTransform;
    public List<RectTransform> dragonRectTransform;
    public LNSNSprite extraSp;
    /// <summary>
    /// Seconds from Begin until the controller invokes End.
    /// </summary>
    public float showTime = 1.5f;

    /// <summary>
    /// Handle of the scheduled End; it stays non-null until End runs, and ResetSelf stops it while
    /// it is still pending.
    /// </summary>
    private IEnumerator pending;

    public WayDramaScript(DramaController dc) : base(dc)
    {
    }

    public override void Begin()
    {
        foreach (SymbolBase symbol in LnsnSymbolList)
        {
            // Cells with no current sprite are skipped instead of throwing.
            symbol.currentSprite?.PlaySpriteAnimation();
        }
        if (LnsnSymbolList.Count > 0)
        {
            // With an empty list the label stays wherever it was last placed.
            WayScore_RectTransform.position = LnsnSymbolList[0].transform.position;
        }
        WayScoreText.text = WayScore.ToString();
        WayScore_RectTransform.gameObject.SetActive(true);
        // Only the list's presence is checked, not its count, so an empty dragon list still plays
        // extraSp.
        if (dragonRectTransform != null && extraSp != null)
        {
            extraSp.PlaySpriteAnimation();
        }
        pending = controller.InvokeCoroutine(End, showTime);
    }

    public override void End()
    {
        // Cleared before anything else, so a later ResetSelf does not try to stop a coroutine that
        // has already finished.
        pending = null;
        HideScore();
        base.End();
    }

    public override void ResetSelf(bool need)
    {
        if (pending != null)
        {
            // Without this stop, the scheduled End could still fire after a reset and call
            // base.End.
            controller.StopCoroutine(pending);
        }
        HideScore();
    }

    /// <summary>
    /// No per-frame work; timing comes only from the scheduled End.
    /// </summary>
    public override void Update() { }

    private void HideScore()
    {
        WayScoreText.text = string.Empty;
        WayScore_RectTransform.gameObject.SetActive(false);
    }
}
