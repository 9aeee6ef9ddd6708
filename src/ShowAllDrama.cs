/*
 * Begin calls onBegin, starts each symbol's sprite animation, shows the break and dragon
 * transforms, and schedules End after showTime through the controller. End clears the pending
 * handle, sets isPlayOnce, hides the transforms, calls onEnd once and passes on to base.End.
 * ResetSelf stops a scheduled End and hides the transforms without calling onEnd.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Shows every winning LNSN cell at once with its break effects, then moves on; it plays once per spin.
/// </summary>
public class ShowAllDrama : DramaScript
{
    public List<SymbolBase> LnsnSymbolList;
    public List<RectTransform> breakRectTransform = new List<RectTransform>();
    public List<RectTransform> dragonRectTransform = new List<RectTransform>();
    public LNSNSprite extraSp;
    public float showTime = 2f;

    private Action onBegin;
    private Action onEnd;
    private IEnumerator pending;

    public ShowAllDrama(DramaController dc, bool isBonus, Action onBegin, Action onEnd = null) : base(dc)
    {
        this.onBegin = onBegin;
        this.onEnd = onEnd;
    }

    public override void Begin()
    {
        onBegin?.Invoke();
        foreach (SymbolBase symbol in LnsnSymbolList)
        {
            // Symbols that have no current sprite are skipped.
            symbol.currentSprite?.PlaySpriteAnimation();
        }
        SetBreaks(true);
        // The extra sprite plays only when at least one dragon transform is listed and extraSp is
        // set.
        if (dragonRectTransform.Count > 0 && extraSp != null)
        {
            extraSp.PlaySpriteAnimation();
        }
        // Kept so that ResetSelf can cancel End before showTime has passed.
        pending = controller.InvokeCoroutine(End, showTime);
    }

    public override void End()
    {
        pending = null;
        isPlayOnce = true;
        SetBreaks(false);
        onEnd?.Invoke();
        // Cleared so that a second End does not call onEnd again.
        onEnd = null;
        base.End();
    }

    public override void ResetSelf(bool need)
    {
        if (pending != null)
        {
            controller.StopCoroutine(pending);
        }
        SetBreaks(false);
    }

    public override void Update() { }

    private void SetBreaks(bool active)
    {
        foreach (RectTransform rt in breakRectTransform)
        {
            rt.gameObject.SetActive(active);
        }
        foreach (RectTransform rt in dragonRectTransform)
        {
            rt.gameObject.SetActive(active);
        }
    }
}
