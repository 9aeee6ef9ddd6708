/*
 * Slides the board to InPos or OutPos in local space over the given time with a DOTween move, and
 * runs the optional callback when the move completes.
 */
using DG.Tweening;
using System;
using UnityEngine;
using UnityEngine.UI;

public class Monster_TitleBoard : MonoBehaviour
{
    public Vector3 InPos;
    public Vector3 OutPos;

    public void BoardOut(float time, Action callBack = null)
    {
        gameObject.transform.DOLocalMove(OutPos, time).OnComplete(() =>
        {
            callBack?.Invoke();
        });
    }

    public void BoardIn(float time, Action callBack = null)
    {
        gameObject.transform.DOLocalMove(InPos, time).OnComplete(() =>
        {
            callBack?.Invoke();
        });
    }
}
