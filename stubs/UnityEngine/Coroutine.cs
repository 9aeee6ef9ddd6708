// Stand-in for UnityEngine's coroutine yields (the Unity engine can't be had here): YieldInstruction, Coroutine,
// WaitForSeconds(Realtime), WaitForEndOfFrame, CustomYieldInstruction, WaitUntil, WaitWhile, AsyncOperation.
// EngineLoop resumes a coroutine when what it yielded is over; a yielded IEnumerator runs nested.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// Coroutine yields: a Coroutine holds a run's state, and each CustomYieldInstruction subclass
    /// says through keepWaiting whether to keep waiting.
    /// </summary>
    public class YieldInstruction { }

    public sealed class Coroutine : YieldInstruction
    {
        internal MonoBehaviour m_owner;
        internal IEnumerator m_root;
        internal string m_method;
        internal readonly Stack<IEnumerator> m_stack = new();
        internal object m_wait;
        internal int m_frame;
        internal float m_until;
        internal bool m_done;
    }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float m_seconds;
        public WaitForSeconds(float seconds) { m_seconds = seconds; }
    }

    public sealed class WaitForEndOfFrame : YieldInstruction { }

    public abstract class CustomYieldInstruction : IEnumerator
    {
        public abstract bool keepWaiting { get; }
        public object Current => null;
        public bool MoveNext() => keepWaiting;
        public virtual void Reset() { }
    }

    public sealed class WaitForSecondsRealtime : CustomYieldInstruction
    {
        float m_end = -1;
        public float waitTime { get; set; }
        public WaitForSecondsRealtime(float time) { waitTime = time; }
        public override bool keepWaiting
        {
            get
            {
                if (m_end < 0) m_end = Time.realtimeSinceStartup + waitTime;
                if (Time.realtimeSinceStartup < m_end) return true;
                m_end = -1;
                return false;
            }
        }
    }

    public sealed class WaitUntil : CustomYieldInstruction
    {
        readonly Func<bool> m_f;
        public WaitUntil(Func<bool> predicate) { m_f = predicate; }
        public override bool keepWaiting => !m_f();
    }

    public sealed class WaitWhile : CustomYieldInstruction
    {
        readonly Func<bool> m_f;
        public WaitWhile(Func<bool> predicate) { m_f = predicate; }
        public override bool keepWaiting => m_f();
    }

    // An operation that ends by itself; subclasses say when (isDone) or call Finish().
    public class AsyncOperation : YieldInstruction
    {
        bool m_done;
        public virtual bool isDone => m_done;
        /// <summary>
        /// Progress jumps from 0 to 1 here, unlike Unity, where it climbs gradually and stops at
        /// 0.9 while allowSceneActivation is false.
        /// </summary>
        public virtual float progress => m_done ? 1f : 0f;
        public bool allowSceneActivation { get; set; } = true;
        internal void Finish() => m_done = true;
    }
}
