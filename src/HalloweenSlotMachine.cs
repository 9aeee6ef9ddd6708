/*
 * Drives the nine reels of the 3x3 machine through CurveSlotMachine by giving each reel a
 * speed-curve function and a symbol-update function. A spin starts reels one by one, keeps them
 * looping until the server result arrives, then stops them in a fixed order; the allStop callback
 * cuts the remaining waits to zero. While stopping, symbols are popped from the result stack for
 * that reel, so the final visible symbols match the server screen.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class HalloweenSlotMachine : MonoBehaviour
{
    public CurveSlotMachine slotMachine;
    [SerializeField] public Sprite[] symbols;
    public AnimationCurve start;
    public AnimationCurve loop;
    public AnimationCurve stop;
    public AnimationCurve delay;
    public AnimationCurve listenCurve;
    public float startRate = 0.5f;
    public float stopDelay = 2f;
    public float stopRate = 0.5f;
    private ChildList<Halloween_SymboAnimation>[] m_symbleAnimation;

    /// <summary>
    /// Built lazily, one child list per reel, from that reel's transform; child 1 is the visible
    /// symbol that SetSeatData and the animation methods use.
    /// </summary>
    public ChildList<Halloween_SymboAnimation>[] SymbolAnims
    {
        get
        {
            if (m_symbleAnimation == null)
            {
                m_symbleAnimation = new ChildList<Halloween_SymboAnimation>[slotMachine.SlotCount];
                for (int i = 0; i < m_symbleAnimation.Length; i++)
                {
                    m_symbleAnimation[i] = new ChildList<Halloween_SymboAnimation>(slotMachine.slots[i].rectTransform);
                }
            }
            return m_symbleAnimation;
        }
    }
    private IEnumerator[] slotsSpin(Action onEnd, out Action<Stack<int>[]> setResult, out Action allStop)
    {
        // Local copies let this spin's allStop zero the rates without changing the inspector
        // values for later spins.
        float startRate = this.startRate;
        float stopRate = this.stopRate;
        float stopDelay = this.stopDelay;
        Stack<int>[] result = null;
        float startTime = Time.time;
        setResult = r => { result = r; };
        allStop = () => { stopDelay = stopRate = 0; };
        Func<AnimationCurve>[] speeds = new Func<AnimationCurve>[slotMachine.SlotCount];
        Action<bool, Transform>[] UpdateSymbol = new Action<bool, Transform>[slotMachine.SlotCount];

        // The middle row (reels 3,4,5) stops first, then the top row, then the bottom row with
        // extra delay. With stopDelay 2 and stopRate 0.5, reel 3 stops at 2s, reel 0 at 3.5s and
        // reel 8 at 2 + (8 + 1.2) * 0.5 = 6.6s after start.
        int[] stopOrder = new int[] { 3, 4, 5, 0, 1, 2, 6, 7, 8 };
        float[] stopOrderDelay = new float[] { 0, 0, 0, 0, 0, 0, 0.6f, 0.6f, 1.2f };
        bool isLitsen = false;
        for (int i = 0; i < slotMachine.SlotCount; i++)
        {
            int slotIndex = i;
            bool isStoping = false;
            bool isFirst = true;

            speeds[i] = () =>
            {
                // Staggers the start, e.g. with startRate 0.5 reel 4 waits 2 seconds before its
                // start curve.
                if (Time.time - startTime < slotIndex * startRate)
                    return delay;
                else if (isFirst)
                {
                    isFirst = false;
                    return start;
                }
                else if (result == null || (Time.time - startTime < stopDelay + stopOrder[slotIndex] * stopRate + stopOrderDelay[slotIndex] * stopRate))
                {
                    return isLitsen ? listenCurve : loop;
                }
                else if (!isStoping)
                {

                    // The stop curve is the loop curve followed by the stop curve, and it is
                    // returned once; the stop sound plays 0.3 seconds later.
                    AnimationCurve curve = new AnimationCurve();
                    for (int ix = 0; ix < 1; ix++)
                    {
                        curve.AddCurve(this.loop);
                    }
                    curve.AddCurve(this.stop);
                    isStoping = true;
                    InvokeAction.InvokeCoroutine(this, () =>
                    {
                        AudioManager.instance.EffectSound_Play(EffectSound.Play_event_Stop02);
                    }, 0.3f);
                    return curve;
                }
                else return null;
            };

            SymbolRandom random = new SymbolRandom(0, symbols.Length - 1,
                new int[] { symbols.ToList().IndexOf(SymbolAnims[slotIndex][0].m_Image.sprite), symbols.ToList().IndexOf(SymbolAnims[slotIndex][1].m_Image.sprite) });

            UpdateSymbol[slotIndex] = (isDown, transform) =>
            {
                if (!isStoping)
                {
                    SymbolAnims[slotIndex][transform].SetSprite(symbols[random.Get(isDown)]);
                }
                else
                {
                    SymbolAnims[slotIndex][transform].SetSprite(symbols[random.Get(isDown, result[slotIndex])]);
                }
            };
        }
        return slotMachine.Spin(speeds, UpdateSymbol, onEnd);
    }

    public void Spin(Action onEnd, out Action<Stack<int>[]> setResult, out Action allStop)
    {
        foreach (var item in slotsSpin(onEnd, out setResult, out allStop))
        {
            StartCoroutine(item);
        }
    }
    /// <summary>
    /// With setResult discarded, result stays null, so the speed functions keep returning loop
    /// curves.
    /// </summary>
    public void Spin()
    {
        foreach (var item in slotsSpin(() => { }, out _, out _))
        {
            StartCoroutine(item);
        }
    }
    public void SymbolAnimPlay(int[] num)
    {

        for (int i = 0; i < num.Length; i++)
        {
            SymbolAnims[num[i]][1].PlayAnimation();
        }

    }
    public void SymbolAnimStop(int[] num)
    {

        for (int i = 0; i < num.Length; i++)
        {
            SymbolAnims[num[i]][1].StopAnimation();
        }
    }
    public class SymbolRandom
    {
        private int min;
        private int max;

        public SymbolRandom(int min, int max, int[] nowSymbol)
        {
            this.min = min;
            this.max = max;
        }

        /// <summary>
        /// Random.Range with int bounds excludes max, so random picks fall in 0..symbols.Length -
        /// 2. With a result, downward updates pop the server's 1-based codes and convert them to
        /// sprite indices.
        /// </summary>
        public int Get(bool isDown = false, Stack<int> result = null)
        {
            if (!isDown)
            {
                return UnityEngine.Random.Range(min, max);
            }
            else
            {
                if (result == null || result.Count == 0)
                {
                    return UnityEngine.Random.Range(min, max);
                }
                else
                {
                    return result.Pop() - 1;
                }
            }
        }
    }
}
