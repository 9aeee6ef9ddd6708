/*
 * Runs one spin of a curve-driven slot machine. For each reel, slotsSpin builds a function that
 * picks the animation curve for the next stretch of motion and a function that sets each scrolling
 * symbol's sprite, then hands both arrays to the slot machine. Spin starts the enumerators that
 * come back as coroutines. The caller gets two delegates: one supplies the final symbol stacks,
 * the other stops all reels at once. SymbolRandom keeps non-wild symbols in consecutive pairs on
 * each reel.
 */
using System;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class MinerSlotMachine : MonoBehaviour
{
    public CurveSlotMachine slotMachine;
    [SerializeField] public Sprite[] symbols;
    public float startRate = 0.5f, stopDelay = 2, stopRate = 0.5f;
    ChildList<MinerSymbol>[] m_symbolImages;

    public ChildList<MinerSymbol>[] Symbols
    {
        get
        {
            if(m_symbolImages == null)
            {
                m_symbolImages = new ChildList<MinerSymbol>[slotMachine.SlotCount];
                for (int i = 0; i < m_symbolImages.Length; i++)
                {
                    m_symbolImages[i] = new ChildList<MinerSymbol>(slotMachine.slots[i].rectTransform);
                }
            }
            return m_symbolImages;
        }
    }

    public AnimationCurve start, loop, stop, delay, listenCurve;

    IEnumerator[] slotsSpin(Action onEnd, out Action<Stack<int>[]> setResult, out Action allStop)
    {
        // These timings are copied into locals so that allStop zeroes them for this spin only,
        // leaving the serialized fields intact for the next spin.
        float startRate = this.startRate, stopDelay = this.stopDelay, stopRate = this.stopRate;
        float startTime = Time.time;
        // Zeroing both delays lets every reel stop on its next curve request, as soon as a result
        // has been supplied.
        allStop = () => { stopDelay = stopRate = 0; };
        Stack<int>[] result = null;
        setResult = r => result = r;
        Func<AnimationCurve>[] curve = new Func<AnimationCurve>[slotMachine.SlotCount];
        Action<bool, Transform>[] setSymbol = new Action<bool, Transform>[slotMachine.SlotCount];
        bool isLitsen = false;
        for (int i = 0; i < slotMachine.SlotCount; i++)
        {
            int slotIndex = i;
            bool isStoping = false, isFirst = true;
            curve[i] = () =>
            {
                // Reels start staggered: with startRate 0.5, reel 3 gets the delay curve for the
                // first 1.5 seconds.
                if (Time.time - startTime < slotIndex * startRate) return delay;
                if (isFirst)
                {
                    isFirst = false;
                    return start;
                }
                // Stops are staggered the same way: with stopDelay 2 and stopRate 0.5, reel 3
                // stops no earlier than 3.5 seconds after the spin began, and only once setResult
                // has given a result. The combined curve of four loops plus stop is handed out
                // once, and isStoping then switches symbols to the result stack.
                if (result != null && Time.time - startTime >= stopDelay + slotIndex * stopRate)
                {
                    if (!isStoping)
                    {
                        var stopCurve = new AnimationCurve();
                        for (int j = 0; j < 4; j++)
                        {
                            stopCurve.AddCurve(loop);
                        }
                        stopCurve.AddCurve(stop);
                        isStoping = true;
                        this.InvokeCoroutine(() => { AudioManager.instance.EffectSound_Play(240008, 0.8f); }, 0.1f);
                        return stopCurve;
                    }
                    else
                    {
                        return null;
                    }
                }
                return isLitsen ? listenCurve : loop;
            };
            var nowSymbol = new int[]{
                new List<Sprite>(symbols).IndexOf(Symbols[slotIndex][0].GetSprite()),
                new List<Sprite>(symbols).IndexOf(Symbols[slotIndex][1].GetSprite()),
            };
            // Reels 0 and 4 draw from a range starting at 2, which leaves out the wild id 1; the
            // other reels can draw it.
            SymbolRandom random = slotIndex == 0 || slotIndex == 4? new SymbolRandom(2, 11, nowSymbol) : new SymbolRandom(1, 11, nowSymbol);
            setSymbol[i] = (isDown, transform) =>
            {
                // While spinning, new symbols come from the random sequence; once stopping, they
                // are taken from this reel's result stack.
                if (!isStoping)
                {
                    var t = Symbols[slotIndex];
                    Symbols[slotIndex][transform].SetSprite(symbols[random.Get(isDown)]);
                }
                else
                {
                    var t = result;
                    Symbols[slotIndex][transform].SetSprite(symbols[random.Get(isDown, result[slotIndex])]);
                }
            };
        }
        return slotMachine.Spin(curve, setSymbol, onEnd);
    }

    public void Spin(Action onEnd, out Action<Stack<int>[]> setResult, out Action allStop)
    {
        AudioManager.instance.EffectSound_Play(240007, 0.8f);
        foreach (var slot in slotsSpin(onEnd, out setResult, out allStop))
        {
            StartCoroutine(slot);
        }
    }
    /// <summary>
    /// Produces symbol ids for one reel as a small state machine. Down means the next id repeats
    /// the current one, Up means a fresh id is drawn, and Wild means the next id is a fresh
    /// non-wild one.
    /// </summary>
    public class SymbolRandom
    {
        class Symbol
        {
            public enum SymbolType
            {
                Up,
                Down,
                Wild
            }
            public SymbolType type;
            public int symbolId;
        }
        int min, max;
        Symbol last = new Symbol();
        int wild = 1;
        /// <summary>
        /// The starting state comes from the two visible symbols. A wild on top gives Wild, a
        /// matching pair gives Up, and anything else gives Down, so the top symbol gets its partner
        /// next.
        /// </summary>
        public SymbolRandom(int min, int max, int[] nowSymbol)
        {
            this.min = min;
            this.max = max;
            last.symbolId = nowSymbol[0];
            if (nowSymbol[0] == wild)
            {
                last.type = Symbol.SymbolType.Wild;
            }
            else if (nowSymbol[0] == nowSymbol[1])
            {
                last.type = Symbol.SymbolType.Up;
            }
            else
            {
                last.type = Symbol.SymbolType.Down;
            }
        }

        public int Get(bool isDown = false, Stack<int> result = null)
        {
            if (!isDown) return 0;
            if(result == null)
            {
                // Example from state Down with id 5: calls return 5 (now Up), then a fresh draw
                // such as 7 (now Down), then 7 again.
                if (last.type == Symbol.SymbolType.Down)
                {
                    last.type = Symbol.SymbolType.Up;
                }
                else if (last.type == Symbol.SymbolType.Up)
                {
                    // Integer Range excludes max, so min 2 and max 11 draw 2 to 10. A draw equal
                    // to the last id is bumped by one, so a new id never repeats the previous
                    // pair.
                    var symbolType = UnityEngine.Random.Range(min, max);
                    if (symbolType == last.symbolId) symbolType += 1;
                    if (symbolType == wild)
                    {
                        last.type = Symbol.SymbolType.Wild;
                    }
                    else
                    {
                        last.type = Symbol.SymbolType.Down;
                    }
                    last.symbolId = symbolType;
                }
                else if (last.type == Symbol.SymbolType.Wild)
                {
                    last.type = Symbol.SymbolType.Down;
                    // After a wild, the next id is drawn from 2 to max inclusive, so a wild is
                    // never followed by another wild and fills a single cell.
                    last.symbolId = UnityEngine.Random.Range(wild + 1, max + 1);
                }
            }
            else
            {
                if (result.Count > 0)
                {
                    var nowResult = result.Pop();
                    if (nowResult == wild)
                    {
                        last.type = Symbol.SymbolType.Wild;
                    }
                    else if (nowResult == last.symbolId)
                    {
                        last.type = Symbol.SymbolType.Up;
                    }
                    else
                    {
                        last.type = Symbol.SymbolType.Down;
                    }
                    last.symbolId = nowResult;
                }
                else
                {
                    last.symbolId = Get(isDown);
                }
            }
            return last.symbolId;
        }
    }
}
