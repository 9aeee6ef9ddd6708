/*
 * Keeps slots spinning with random symbols until SetResult supplies the final symbol IDs. It then
 * feeds each slot its own IDs, one per GetCurve call, and returns null for a slot once that slot's
 * IDs are used up. Init clears the result so spinning is random again.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;

public class CurveShowStateWaitResult : CurveShowState
{
    public AnimationCurve curve;
    public int[] resultGroup;
    [Serializable]
    public class SymbolSetter : UnityEvent<Transform, int, bool> { }
    public SymbolSetter symbolResultSetter;
    [Serializable]
    public class SymbolRandomSetter : UnityEvent<Transform, int> { }
    public SymbolRandomSetter symbolRandomSetter;

    private List<Stack<int>> result;

    public override AnimationCurve GetCurve(int index, float time, out Action<Transform> symbolSetter)
    {
        symbolSetter = (t) => { symbolRandomSetter.Invoke(t, index); };
        // With no result yet, the state never ends and the random setter stays in place.
        if (result == null)
        {
            return curve;
        }
        if (result[index].Count > 0)
        {
            var id = result[index].Pop();
            symbolSetter = (t) => { symbolResultSetter.Invoke(t, id, false); };
            return curve;
        }

        return null;
    }
    /// <summary>
    /// Splits the flat result into one stack per slot, sized by resultGroup. Each stack pops in
    /// reverse order: with group 3 and IDs 1, 2, 3, the slot shows 3, then 2, then 1. IDs beyond
    /// the group total are ignored.
    /// </summary>
    public void SetResult(IEnumerable<int> result)
    {
        var queue = new Queue<int>(result);
        this.result = new List<Stack<int>>();
        foreach (var group in resultGroup)
        {
            var stack = new Stack<int>();
            this.result.Add(stack);
            for (int i = 0; i < group; i++)
            {
                stack.Push(queue.Dequeue());
            }
        }
    }

    public override void Init()
    {
        result = null;
    }
}
