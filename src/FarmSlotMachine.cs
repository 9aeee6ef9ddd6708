using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// Five FARM reels on a CurveSlotMachine: random symbols while spinning, each reel stopping (stopDelay + reel * stopRate
/// after the start, once the result is set) on its column of the screen.
/// </summary>
public class FarmSlotMachine : MonoBehaviour
{
    public CurveSlotMachine slotMachine;
    public Sprite[] symbols;
    public AnimationCurve start, loop, stop, delay;
    public float startRate = 0.5f, stopDelay = 2, stopRate = 0.5f;
    ChildList<FarmSymbol>[] m_symbols;

    /// <summary>
    /// Symbols[reel][row]: row 0 is the cell above the window, rows 1 to 5 the visible ones.
    /// </summary>
    public ChildList<FarmSymbol>[] Symbols
    {
        get
        {
            if (m_symbols == null)
                m_symbols = slotMachine.slots.Select(s => new ChildList<FarmSymbol>(s.rectTransform)).ToArray();
            return m_symbols;
        }
    }

    public void Spin(Action onEnd, out Action<Stack<int>[]> setResult, out Action allStop)
    {
        float stopDelay = this.stopDelay, stopRate = this.stopRate, startTime = Time.time;
        Stack<int>[] result = null;
        setResult = r => result = r;
        allStop = () => { stopDelay = stopRate = 0; };
        Func<AnimationCurve>[] curves = new Func<AnimationCurve>[slotMachine.SlotCount];
        Action<bool, Transform>[] setSymbol = new Action<bool, Transform>[slotMachine.SlotCount];
        for (int i = 0; i < slotMachine.SlotCount; i++)
        {
            int slotIndex = i;
            bool isFirst = true, isStoping = false;
            curves[i] = () =>
            {
                if (Time.time - startTime < slotIndex * startRate)
                    return delay;
                if (isFirst)
                {
                    isFirst = false;
                    return start;
                }
                if (result == null || Time.time - startTime < stopDelay + slotIndex * stopRate)
                    return loop;
                if (!isStoping)
                {
                    isStoping = true;
                    return stop;
                }
                // The stack pops from the bottom row, so its reversed order is top to bottom.
                int[] rows = result[slotIndex].Reverse().ToArray();
                for (int row = 0; row < rows.Length; row++)
                    Symbols[slotIndex][row + 1].SetSprite(symbols[rows[row]]);
                return null;
            };
            setSymbol[i] = (isDown, transform) => Symbols[slotIndex][transform].SetSprite(symbols[UnityEngine.Random.Range(1, symbols.Length)]);
        }
        foreach (IEnumerator spin in slotMachine.Spin(curves, setSymbol, onEnd))
            StartCoroutine(spin);
    }
}
