/*
 * Coroutine helpers plus a controller that spins a curve slot machine and addresses its symbols by
 * one flat index. Slot columns are walked in order, and in each column every child of its grid
 * layout except the last counts as a symbol position. SetScreen, SetSymbol and GetSymbol all share
 * this numbering, and CurveSlotShow supplies the spin show and maps symbol ids to and from those
 * transforms.
 */
using System;
using System.Linq;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Sirenix.OdinInspector;

public static class WaitCoroutinesExtension
{
    /// <summary>
    /// Wraps a YieldInstruction in an IEnumerator, so it can be passed where iterators are
    /// expected, such as StartCoroutineAndWait.
    /// </summary>
    public static IEnumerator ToIEnumerator(this YieldInstruction yieldInstruction)
    {
        return Coroutine(yieldInstruction);
    }

    public static IEnumerator StartCoroutineAndWait(this MonoBehaviour monoBehaviour, params IEnumerator[] ienumerators)
    {
        // Shared counter: each wrapped coroutine increments it once when its iterator finishes,
        // and the wait below ends when it reaches the number of iterators. With no iterators
        // passed, the wait ends at once.
        int count = 0;
        foreach (var ienumerator in ienumerators)
        {
            monoBehaviour.StartCoroutine(Coroutine(ienumerator, () => ++count));
        }
        yield return new WaitWhile(() => count < ienumerators.Length);
    }

    static IEnumerator Coroutine(IEnumerator ienumerator, Action callback = null)
    {
        yield return ienumerator;
        callback?.Invoke();
    }

    static IEnumerator Coroutine(YieldInstruction yieldInstruction, Action callback = null)
    {
        yield return yieldInstruction;
        callback?.Invoke();
    }

    /// <summary>
    /// Starts the coroutine and hands back a WaitWhile that keeps waiting until the iterator has
    /// run to its end.
    /// </summary>
    public static Coroutine StartCoroutine(this MonoBehaviour monoBehaviour, IEnumerator ienumerator, out WaitWhile wait)
    {
        bool end = false;
        wait = new WaitWhile(() => !end);
        return monoBehaviour.StartCoroutine(StartCoroutineWait(ienumerator, () => end = true));
    }
    static IEnumerator StartCoroutineWait(IEnumerator ienumerator, Action callback)
    {
        yield return ienumerator;
        callback();
    }
}

public class SlotMachineController : MonoBehaviour
{
    [SerializeField]
    private CurveSlotMachineComponent slotMachineComponent;
    [SerializeField]
    private CurveSlotShow slotShow;

    public CurveSlotMachine slotMachine { get { return slotMachineComponent.slotMachine; } }
    public bool isSpining { get { return slotMachine.IsSpining; } }
    public IEnumerator Spin()
    {
        // Yields until the machine's Spin iterator, fed with the current show, has finished.
        yield return this.StartCoroutineAndWait(slotMachine.Spin(slotShow.GetShow()));
    }


    public void SetScreen(IEnumerable<int> screen)
        {
            // Values are consumed in column order, and the sequence must hold at least as many
            // values as there are symbol positions, or Dequeue throws InvalidOperationException.
            // Five columns of four children need 15 values.
            var symbs = new Queue<int>(screen);

            foreach (var c in slotMachine.slots)
            {
                for (int i = 0; i < c.gridLayoutGroup.transform.childCount - 1; i++)
                {
                    slotShow.SetSymbol(c.gridLayoutGroup.transform.GetChild(i), symbs.Dequeue(), true);
                }
            }
        }
    public void SetSymbol(int idx, int id)
    {
        int count1 = 0;
        int count2 = 0;
        foreach (var c in slotMachine.slots.Select((count) => count.gridLayoutGroup.transform.childCount - 1))
        {
            // Example: with three positions per column and idx 7, the checks 3 > 7 and 6 > 7 fail,
            // then 9 > 7 holds, which selects column 2, child 1. An idx past the last position
            // changes nothing.
            if (count1 + c > idx)
            {
                slotShow.SetSymbol(slotMachine.slots[count2].gridLayoutGroup.transform.GetChild(idx - count1), id, false);
                break;
            }
            else
            {
                count2++;
                count1 += c;
            }
        }
    }

    public Transform GetSymbol(int idx)
    {
        int count1 = 0;
        int count2 = 0;

        foreach (var c in slotMachine.slots.Select((count) => count.gridLayoutGroup.transform.childCount - 1))
        {

            // Same walk as SetSymbol; an idx past the last position falls through to null.
            if (count1 + c > idx)
            {
                return slotMachine.slots[count2].gridLayoutGroup.transform.GetChild(idx - count1);

            }
            else
            {
                count2++;
                count1 += c;
            }
        }
        return null;
    }

    public void TestSpin()
    {
        StartCoroutine(Spin());
    }
}

/// <summary>
/// Contract used by the controller: GetShow supplies the spin show, and SetSymbol puts an id on a
/// symbol transform, with isSetStart true from SetScreen and false from SetSymbol. GetSymbol reads
/// the id back.
/// </summary>
public abstract class CurveSlotShow : SerializedMonoBehaviour
{
    public abstract CurveSlotShowGetter GetShow();
    public abstract void SetSymbol(Transform transforem, int id, bool isSetStart);
    public abstract int GetSymbol(Transform transform);
}
