/*
 * Shows and hides the bonus end screen. ShowBonusEndOpen turns on the mask, writes the total and
 * scales the end group to full size. ShowBonusEndClose scales it to zero, then turns the mask off
 * and clears the total.
 */
using DG.Tweening;
using System;
using UnityEngine;
using UnityEngine.UI;

public class YzwzBonusUI : MonoBehaviour
{
    public GameObject bonusStartGroup; //Bonus說明
    public GameObject bonusEndGroup; //Bonus結算畫面
    public GameObject mask;

    public Text bonusTotalScore;

    private int m_freeSpinCount;

    private void Start()
    {
        // Falls back to a child named mask when none is assigned in the inspector.
        if (mask == null)
        {
            mask = gameObject.transform.Find("mask").gameObject;
        }
    }

    #region BonusGameEnd

    public void ShowBonusEndOpen(int p_totalScore, Action p_callback)
    {
        mask.SetActive(true);
        bonusTotalScore.text = p_totalScore.ToString();

        // A zero-length DOScale makes the change effectively immediate; the optional callback runs
        // on completion.
        Tween _openTween = bonusEndGroup.transform.DOScale(Vector3.one, 0f).OnComplete(() =>
        {
            if (p_callback == null)
            {
                return;
            }
            p_callback();
        });

        _openTween.Play();
    }

    public void ShowBonusEndClose(Action p_callback)
    {
        Tween _closeTween = bonusEndGroup.transform.DOScale(Vector3.zero, 0f).OnComplete(() =>
        {
            mask.SetActive(false);
            bonusTotalScore.text = string.Empty;
            if (p_callback == null)
            {
                return;
            }
            p_callback();
        });

        _closeTween.Play();
    }

    #endregion
}
