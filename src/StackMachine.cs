/*
 * Curve-driven reel spinning. CurvesTween.To plays AnimationCurves one after another, each fetched
 * from a getter, and adds their end values into one continuous position. CurveSlot maps that
 * position onto a GridLayoutGroup column: the fractional part becomes a vertical offset in cell
 * steps. Each whole-step change moves a child from one end of the column to the other and calls
 * onCreateSymbol, so a new symbol can be set. CurveSlotMachine builds one such coroutine per slot
 * and returns them unstarted for the caller to run.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using static CurveSlotMachine;
using DG.Tweening;
using DG.Tweening.Core;
using DG.Tweening.Plugins.Options;

public static class AnimationCurveExpansion
{
    /// <summary>
    /// Appends curve after the target's last key, shifting each key by that key's time and value so
    /// the result continues from the same point. Example: target ends at (1, 2), so a key at (0.5,
    /// 1) becomes (1.5, 3). An empty target gives offsets of 0.
    /// </summary>
    public static void AddCurve(this AnimationCurve target, AnimationCurve curve)
    {
        List<Keyframe> list = new List<Keyframe>(target.keys);
        float keyTimeOffset = list.Count>0?list[list.Count - 1].time:0;
        float keyValueOffset = list.Count>0?list[list.Count - 1].value:0;
        foreach (var item in curve.keys)
        {
            list.Add(new Keyframe(item.time + keyTimeOffset, item.value + keyValueOffset, item.inTangent, item.outTangent));
        }
        target.keys = list.ToArray();
    }
}

/// <summary>
/// Lazily maps each child of a Transform to the first T found on that child or its descendants,
/// caching the result per child. Only indexing and Count work; the other IList members throw
/// NotSupportedException. Count is the number of cached children, not the child count.
/// </summary>
public class ChildList<T> : IList where T : Component
{
    Transform transform;
    public Dictionary<Transform, T> dic = new Dictionary<Transform, T>();
    public ChildList(Transform transform)
    {
        this.transform = transform;
    }

    bool IList.IsFixedSize => false;
    bool IList.IsReadOnly => false;
    public int Count => dic.Count;
    bool ICollection.IsSynchronized => false;
    object ICollection.SyncRoot => false;

    object IList.this[int index] { get=>this[index]; set=>this[index]=(T)value; }

    public T this[int i]
    {
        get
        {
            var child = transform.GetChild(i);
            if (dic.ContainsKey(child))
                return dic[child];
            // A null lookup is cached too, so a child without T keeps returning null.
            var value = child.GetComponentInChildren<T>();
            dic[child] = value;
            return value;
        }
        // Replaces the cached component for child i without any lookup.
        set=>dic[transform.GetChild(i)]=value;
    }

    public T this[Transform child]
    {
        get
        {
            if (dic.ContainsKey(child))
                return dic[child];
            var value = child.GetComponentInChildren<T>();
            dic[child] = value;
            return value;
        }
    }

    int IList.Add(object value)
    {
        throw new System.NotSupportedException();
    }

    void IList.Clear()
    {
        throw new System.NotSupportedException();
    }

    bool IList.Contains(object value)
    {
        throw new System.NotSupportedException();
    }

    int IList.IndexOf(object value)
    {
        throw new System.NotSupportedException();
    }

    void IList.Insert(int index, object value)
    {
        throw new System.NotSupportedException();
    }

    void IList.Remove(object value)
    {
        throw new System.NotSupportedException();
    }

    void IList.RemoveAt(int index)
    {
        throw new System.NotSupportedException();
    }

    void ICollection.CopyTo(System.Array array, int index)
    {
        throw new System.NotSupportedException();
    }

    IEnumerator IEnumerable.GetEnumerator()
    {
        throw new System.NotSupportedException();
    }
}
[System.Serializable]
public class CurveSlotMachine
{
    [System.Serializable]
    public class CurveSlot
    {
        public float speed = 1;
        public UnityEngine.UI.GridLayoutGroup gridLayoutGroup;
        /// <summary>
        /// Last position given to SetValue; changes in its whole part drive the moving of children.
        /// </summary>
        private float value;
        public System.Action<bool, Transform> onCreateSymbol;

        public RectTransform rectTransform => (RectTransform)gridLayoutGroup.transform;

        public bool isSpining { get; private set; }

        /// <summary>
        /// Example with cell height 100 and spacing 10. Going from 0.8 to 2.3 gives diff 2, so the
        /// first child is moved to the end twice, and the offset is 0.3 × 110 = 33. Going from -0.2
        /// to -1.4 moves down with diff -1; the fraction -0.4 becomes 0.6, giving an offset of 66.
        /// </summary>
        void SetValue(float value)
        {
            bool isDown = value - this.value < 0;
            // A target of exactly 0 forces diff to 0, so resetting never moves children.
            int diff = value == 0 ? 0 : Mathf.FloorToInt(value) - Mathf.FloorToInt(this.value);
            this.value = this.value = value;
            value %= 1;
            value += value < 0 ? 1 : 0;
            value *= gridLayoutGroup.cellSize.y + gridLayoutGroup.spacing.y;

            for (int i = 0; i < Mathf.Abs(diff); i++)
            {
                Transform transform = rectTransform.GetChild(isDown ? rectTransform.childCount - 1 : 0);
                if (onCreateSymbol != null)
                {
                    onCreateSymbol(isDown, transform);
                }
                if (isDown)
                {
                    transform.SetAsFirstSibling();
                }
                else
                {
                    transform.SetAsLastSibling();
                }
            }
            rectTransform.anchoredPosition = new Vector2(rectTransform.anchoredPosition.x, value);
        }

        /// <summary>
        /// Does nothing if this slot is already spinning. The curve tween reads speed only when the
        /// coroutine reaches it, then the slot snaps to 0, clears isSpining and calls onEnd.
        /// </summary>
        public IEnumerator Spin(System.Func<AnimationCurve> curveGetter, System.Action<bool, Transform> onCreateSymbol, System.Action onEnd = null)
        {
            if (isSpining)
                yield break;
            isSpining = true;
            this.onCreateSymbol = onCreateSymbol;
            yield return CurvesTween.To(curveGetter, SetValue, speed);
            // Resets both the offset and the stored position, so the next spin counts whole steps
            // from 0.
            SetValue(0);
            isSpining = false;
            if(onEnd != null)
            {
                onEnd();
            }
        }
    }

    public CurveSlot[] slots;
    public float speed = 1;

    public bool IsSpining
    {
        get
        {
            foreach (var item in slots)
            {
                if (item.isSpining)
                    return true;
            }
            return false;
        }
    }

    public int SlotCount => slots.Length;

    /// <summary>
    /// Returns null if any slot is spinning; otherwise returns one unstarted coroutine per slot.
    /// curveGetters and symbolSetters need at least SlotCount entries.
    /// </summary>
    public IEnumerator[] Spin(Func<AnimationCurve>[] curveGetters, Action<bool, Transform>[] symbolSetters, Action onEnd)
    {
        if (IsSpining)
            return null;
        // Each slot calls this after clearing its own flag. It returns early while any slot still
        // spins, so onEnd normally runs once, from the last slot to finish.
        System.Action onEndHandler = () => {
            if (IsSpining || onEnd == null)
                return;
            onEnd();
        };
        IEnumerator[] enumerators = new IEnumerator[SlotCount];
        for (int i = 0; i < SlotCount; i++)
        {
            enumerators[i] = slots[i].Spin(curveGetters[i], symbolSetters[i], onEndHandler);
            // Set after the coroutine is created, but it is read only once the coroutine runs, so
            // the machine's speed applies.
            slots[i].speed = speed;
        }
        return enumerators;
    }

    /// <summary>
    /// Variant where the getter returns each curve and also hands back, through an out parameter,
    /// the setter for moved children. The direction flag is dropped and no end callback is passed.
    /// </summary>
    public IEnumerator[] Spin(CurveSlotShowGetter showGetter)
    {
        if (IsSpining)
            return null;
        IEnumerator[] enumerators = new IEnumerator[SlotCount];
        for (int i = 0; i < SlotCount; i++)
        {
            var index = i;
            // Shared by both lambdas: each curve fetch replaces it, so moved children use the
            // setter from the latest curve.
            System.Action<Transform> symbolSetter = null;
            enumerators[i] = slots[i].Spin(() => showGetter(index, out symbolSetter), (isDown, transform) => symbolSetter(transform),null);
            slots[i].speed = speed;
        }
        return enumerators;
    }
}

public class CurvesTween
{
    /// <summary>
    /// Plays curves until the getter returns null or an empty curve. Each curve's values are offset
    /// by the sum of earlier curves' last values, so the position is continuous. Example: a first
    /// curve ending at (2 s, 3) and a second ending at (1 s, 1) produce 0 to 3, then 3 to 4.
    /// </summary>
    public static IEnumerator To(Func<AnimationCurve> curveGetter, Action<float> valueSetter, float speed = 1)
    {
        float time = 0;
        float value = 0;
        AnimationCurve curve = null;
        while ((curve = curveGetter()) != null && curve.keys.Length > 0)
        {
            Keyframe last = curve.keys[curve.keys.Length - 1];
            // Time advances by deltaTime × speed. Once it passes the last key, the exact end value
            // is set instead of an evaluated one.
            while ((time += Time.deltaTime * speed) < last.time)
            {
                valueSetter(curve.Evaluate(time) + value);
                yield return null;
            }
            valueSetter(value += last.value);
            // The time past the curve's end carries into the next curve. Subtracting this frame's
            // step cancels the step the inner loop adds first, so the next curve starts at that
            // leftover time in the same frame.
            time -= last.time;
            time -= Time.deltaTime * speed;
        }
    }
}
