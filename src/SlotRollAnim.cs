/*
 * Slides BigWild up and down in two curve-driven phases, then hides it. LoopOnStart runs only when
 * the object is active. It starts DoGoOut with the start curve and then the loop curve, and each
 * phase runs CurvesTween.To with SetValue as the setter. Between the phases the init and istart
 * fields are reset. After both phases BigWild returns to offset 0, the callback runs and BigWild
 * is deactivated.
 */
using DG.Tweening;
using P31RestKit;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class SlotRollAnim : MonoBehaviour
{
    [SerializeField] GameObject BigWild;
    [SerializeField] CurveShowStateCount start;
    [SerializeField] CurveShowStateRate loop;
    [SerializeField] UnityEngine.UI.GridLayoutGroup gridLayoutGroup;



    bool init = false, istart = true;
    public IEnumerator DoGoOut(Func<AnimationCurve> curveGetter, Func<AnimationCurve> curveGetter2, Action CallBack = null)
    {
        init = false;
        istart = true;
        yield return CurvesTween.To(curveGetter, SetValue, 1);
        init = false;
        istart = false;
        yield return CurvesTween.To(curveGetter2, SetValue, 1);
        SetValue(0);

        if (CallBack != null)
            CallBack();

        BigWild.SetActive(false);
    }
    private void SetValue(float value)
    {
        // Turns a curve value into grid rows of height plus spacing. With cells 100 tall and
        // spacing 10, a value of 1 puts BigWild at y = 110 and 0.5 puts it at y = 55.
        value = value * (gridLayoutGroup.cellSize.y + gridLayoutGroup.spacing.y);

        BigWild.transform.localPosition = new Vector2(BigWild.transform.localPosition.x, value);
    }
    int count = 0;
    /// <summary>
    /// Hands back the curve until init is set, and null after that. In the start phase it returns
    /// the curve once. In the loop phase it returns it once per grid child, so 3 children give 3
    /// returns, and count goes back to 0.
    /// </summary>
    UnityEngine.AnimationCurve getter(AnimationCurve curve)
    {
        if (!init)
        {
            if (istart)
            {
                init = true;
            }
            else
            {
                if (count < gridLayoutGroup.transform.childCount - 1)
                    count++;
                else
                {
                    init = true;
                    count = 0;
                }
            }
            return curve;
        }

        return null;
    }

    public void LoopOnStart(Action CallBack = null)
    {
        if (gameObject.activeSelf == true)
        {
            StartCoroutine(DoGoOut(() =>
            {
                return getter(start.curve);
            }, () =>
            {
                return getter(loop.curve);
            }, CallBack));
        }
    }
}
