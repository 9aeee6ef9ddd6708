/*
 * Spins a reward wheel once per armed result. Init stores the three callbacks and resets the
 * wheel. SetTextS fills the slot labels and sets the slot count used for angles, so it should run
 * before a result is placed. SetDragResult arms a spin; a button touch or a strong enough drag
 * then runs Spin, which disarms, calls the start callback, tweens onto the result and calls the
 * end callback. SetSkipDragResult instead sets the wheel straight at the result without spinning.
 */
using System;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// The daily wheel: its slots carry the reward texts (slot i at i steps clockwise from the pointer). A
/// touch on the button or a strong enough drag spins it once onto the result slot; a weak drag reports
/// not enough power.
/// </summary>
public class TurnController : MonoBehaviour, IEndDragHandler
{
    public GameObject FrameLightObj;
    private const float MinDragPower = 20f;
    private const float SpinTime = 4f;

    private Action m_OnNotEnoughPower;
    private Action m_OnSpinEnd;
    private Action m_OnSpinStart;
    private int m_Result;
    private int m_Count = 1;
    private bool m_CanSpin;

    private Transform Wheel
    {
        get { return transform.Find("Wheel"); }
    }

    public void Init(Action onNotEnoughPower, Action onSpinEnd, Action onSpinStart)
    {
        m_OnNotEnoughPower = onNotEnoughPower;
        m_OnSpinEnd = onSpinEnd;
        m_OnSpinStart = onSpinStart;
        m_CanSpin = false;
        Wheel.DOKill();
        Wheel.localEulerAngles = Vector3.zero;
    }

    public void SetTextS(List<string> texts)
    {
        // Kept at least 1 so the angle divisions never divide by zero; labels beyond the given
        // texts keep their old text.
        m_Count = Mathf.Max(1, texts.Count);
        Text[] labels = Wheel.GetComponentsInChildren<Text>(true);
        for (int i = 0; i < labels.Length && i < texts.Count; i++)
        {
            labels[i].text = texts[i];
        }
    }

    public void SetDragResult(int index)
    {
        m_Result = index;
        m_CanSpin = true;
    }

    public void SetSkipDragResult(int index)
    {
        m_Result = index;
        m_CanSpin = false;
        Wheel.DOKill();
        // Example: index 2 of 8 slots gives 360 * 2 / 8 = 90 degrees.
        Wheel.localEulerAngles = new Vector3(0, 0, 360f * index / m_Count);
    }

    public void TouchToDefultSpin()
    {
        if (m_CanSpin)
        {
            Spin();
        }
    }

    public void OnEndDrag(PointerEventData eventData)
    {
        if (!m_CanSpin)
        {
            return;
        }
        // delta is only the pointer's movement in its last frame, so a slow release counts as weak
        // even after a long drag.
        if (eventData.delta.magnitude < MinDragPower)
        {
            m_OnNotEnoughPower();
        }
        else
        {
            Spin();
        }
    }

    private void Spin()
    {
        // Disarmed first so another touch or drag during the tween cannot restart it.
        m_CanSpin = false;
        m_OnSpinStart();
        // Example: result 2 of 8 gives 360 * (5 + 0.25) = 1890 degrees, five full turns then 90;
        // FastBeyond360 keeps the full turns instead of taking the shortest path.
        Wheel.DOLocalRotate(new Vector3(0, 0, 360f * (5 + (float)m_Result / m_Count)), SpinTime, RotateMode.FastBeyond360)
            .SetEase(Ease.OutCubic).OnComplete(() => m_OnSpinEnd());
    }
}
