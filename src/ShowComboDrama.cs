/*
 * The constructor stores every UI piece and text to show. Begin writes index and score into their
 * Text fields, shows group and image, plays the Roar state on dragonGod when isBig, runs
 * changeScore, and schedules End after showTime. End and ResetSelf hide only group and leave image
 * as Begin set it.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows the combo number and score of one LNSN bonus round; a big combo brings the dragon god out.
/// </summary>
public class ShowComboDrama : DramaScript
{
    public float showTime = 2f;

    private RectTransform group;
    private RectTransform image;
    private Text indexText;
    private string index;
    private Text scoreText;
    private string score;
    private Animator dragonGod;
    private bool isBig;
    private Action changeScore;
    private IEnumerator pending;

    public ShowComboDrama(DramaController dc, RectTransform group, RectTransform image, Text indexText, string index, Text scoreText, string score, Animator dragonGod, bool isBig, Action changeScore) : base(dc)
    {
        this.group = group;
        this.image = image;
        this.indexText = indexText;
        this.index = index;
        this.scoreText = scoreText;
        this.score = score;
        this.dragonGod = dragonGod;
        this.isBig = isBig;
        this.changeScore = changeScore;
    }

    public override void Begin()
    {
        indexText.text = index;
        scoreText.text = score;
        group.gameObject.SetActive(true);
        image.gameObject.SetActive(true);
        if (isBig)
        {
            dragonGod.Play("Roar");
        }
        // changeScore runs as the combo appears, not after showTime.
        changeScore?.Invoke();
        pending = controller.InvokeCoroutine(End, showTime);
    }

    public override void End()
    {
        pending = null;
        isPlayOnce = true;
        group.gameObject.SetActive(false);
        base.End();
    }

    public override void ResetSelf(bool need)
    {
        // Stops the scheduled End, so neither isPlayOnce nor base.End runs on a reset.
        if (pending != null)
        {
            controller.StopCoroutine(pending);
        }
        group.gameObject.SetActive(false);
    }

    public override void Update() { }
}
