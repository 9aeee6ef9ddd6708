/*
 * Drives slot reels by handing each reel a sequence of animation curves and a function that yields
 * the next symbol. SpinShow holds one reel's state: it loops until a result arrives and that
 * reel's staggered stop time passes, then plays out the result symbols and a stop curve, and after
 * that yields only null. Spin starts whatever coroutines _slotsSpinShow returns; the base version
 * only builds the setResult and allStop callbacks and returns null.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;

public class OLD_SlotMachineNormal : MonoBehaviour
{
    public CurveSlotMachine slotMachine;
    [UnityEngine.SerializeField]
    public Sprite[] symbols;
    public AnimationCurve start, loop, stop, delay, listenCurve;
    public float startRate = 0.5f,stopDelay = 2,stopRate = 0.5f, listenDelay = 2;

    public List<int> SymbolesIDs;

    public class SpinShow
    {
        public AnimationCurve loopcurve, stopcurve, delaycurve;
        public Stack<int> result;
        public float delay;

        /// <summary>
        /// At float.MaxValue, Time.time minus starttime is negative, so no stop check passes until
        /// starttime is set.
        /// </summary>
        public float starttime = float.MaxValue;

        public int slotidx = -1;

        public int ScatterNum = -1;
        public Queue<AnimationCurve> tempCurves = new Queue<AnimationCurve>();
        public AnimationCurve Get(out Func<int> symbolgetter)
        {
            // Once past delay with a result set, the queue is dropped on every call, so Gets
            // re-checks the per-reel stop time instead of playing out queued loops.
            if (Time.time - starttime > delay &&
                result != null &&
                !isend)
            {
                tempCurves.Clear();
            }

            if (tempCurves.Count == 0)
            {
                tempCurves = new Queue<AnimationCurve>(Gets(out Symbolgetter));
            }

            // The getter handed out is the one stored by the last refill from Gets.
            symbolgetter = Symbolgetter;
            if (tempCurves.Count > 0)
                return tempCurves.Dequeue();
            return null;
        }

        bool isend;
        public float startdelay;
        public AnimationCurve[] Gets(out Func<int> symbolgetter)
        {
            List<AnimationCurve> returnCurve = new List<AnimationCurve>();
            // A reel's stop time is delay + startdelay * slotidx after starttime; with delay 2,
            // startdelay 0.5 and slotidx 3 it is 3.5 s. At that point one loopcurve per remaining
            // result symbol is queued, then the stop curve, and isend is set so later calls return
            // a lone null.
            if (isend)
            {
                returnCurve.Add(null);
                symbolgetter = () =>
                {
                    return SymbolRandomGet();
                };
            }
            else if (Time.time - starttime > delay + startdelay * slotidx
                && result != null)
            {
                //stop goes
                for (int i = 0; i < result.Count; i++)
                {
                    returnCurve.Add(loopcurve);
                }
                returnCurve.Add(stopcurve);

                symbolgetter = () =>
                {
                    return result.Count > 0 ? result.Pop() : SymbolRandomGet();
                };
                isend = true;
            }
            else
            {
                returnCurve.Add(loopcurve);
                symbolgetter = () =>
                {
                    return SymbolRandomGet();
                };
            }

            return returnCurve.ToArray();
        }
        private int random;
        public int count;

        Func<int> Symbolgetter;
        public delegate int RandomGet();
        public RandomGet SymbolRandomGet;
    }

    IEnumerator[] slotsSpin(Action onEnd, out Action<Stack<int>[]> setResult, out Action allStop, bool isFreeGame = false)
    {
        return _slotsSpinShow(onEnd, out setResult,out  allStop, isFreeGame);
    }

    public void Spin(Action onEnd, out Action<Stack<int>[]> setResult, out Action allStop, bool isFreeGame = false)
    {
        foreach (var spin in slotsSpin(onEnd, out setResult, out allStop, isFreeGame))
        {
            StartCoroutine(spin);
        }
    }

    public virtual IEnumerator[] _slotsSpinShow(Action onEnd, out Action<Stack<int>[]> setResult, out Action allStop, bool isFreeGame = false)
    {
        Stack<int>[] result = null;
        setResult = (Stack<int>[] r) =>
        {
            result = r;
        };
        allStop = () =>
        {
            stopDelay = stopRate = 0;
        };
        return null;
    }

    public virtual int SymbolRandomGet()
    {
        // Random.Range with ints excludes the upper bound, so index 0 is never chosen; with five
        // IDs it picks index 1 to 4.
        return SymbolesIDs[UnityEngine.Random.Range(1, SymbolesIDs.Count)];
    }
}
