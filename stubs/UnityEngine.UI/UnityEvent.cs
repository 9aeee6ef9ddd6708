// Stand-in for UnityEngine.Events (the Unity engine can't be had here): UnityAction delegates and UnityEvent with
// listeners added and removed at run time; Invoke calls the persistent (Inspector) calls that a prefab's data gives
// (with the event's arguments, or the fixed argument the call was given), then the listeners present when it starts.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine.Events
{
    public delegate void UnityAction();
    public delegate void UnityAction<T0>(T0 arg0);
    public delegate void UnityAction<T0, T1>(T0 arg0, T1 arg1);
    public delegate void UnityAction<T0, T1, T2>(T0 arg0, T1 arg1, T2 arg2);
    public delegate void UnityAction<T0, T1, T2, T3>(T0 arg0, T1 arg1, T2 arg2, T3 arg3);

    [Serializable]
    public class PersistentCall
    {
        public Object target;
        public string method;
        public object argument;
    }

    [Serializable]
    public abstract class UnityEventBase
    {
        [NonSerialized] readonly List<Delegate> m_Calls = new();
        [SerializeField] List<PersistentCall> m_PersistentCalls = new();

        internal void AddPersistent(Object target, string method, object argument = null) => m_PersistentCalls.Add(new PersistentCall { target = target, method = method, argument = argument });
        protected void InvokePersistent(params object[] args)
        {
            foreach (var p in m_PersistentCalls.ToArray())
            {
                if (!p.target) continue;
                // The method of that name taking the fixed argument (text converted to its parameter's type), or the
                // event's arguments, or none; one that returns nothing, as the inspector lists them (not a coroutine).
                int n = p.argument != null ? 1 : args.Length;
                var m = p.target.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                    .Where(x => x.Name == p.method && x.ReturnType == typeof(void) && x.GetParameters().Length <= n).OrderByDescending(x => x.GetParameters().Length).First();
                var ps = m.GetParameters();
                object argument = p.argument is string text ? Convert.ChangeType(text, ps[0].ParameterType, System.Globalization.CultureInfo.InvariantCulture) : p.argument;
                // An object argument is that GameObject's component of the parameter's type where the method takes one.
                if (argument is GameObject g && typeof(Component).IsAssignableFrom(ps[0].ParameterType)) argument = g.GetComponent(ps[0].ParameterType);
                m.Invoke(p.target, ps.Length == 0 ? null : p.argument == null ? args : new[] { argument });
            }
        }

        protected void Add(Delegate d) { if (d != null) m_Calls.Add(d); }
        protected void Remove(Delegate d) => m_Calls.RemoveAll(c => c.Equals(d));
        protected IEnumerable<T> Calls<T>() where T : Delegate { foreach (var d in m_Calls.ToArray()) yield return (T)d; }
        public void RemoveAllListeners() => m_Calls.Clear();
        public int GetPersistentEventCount() => m_PersistentCalls.Count;
    }

    [Serializable]
    public class UnityEvent : UnityEventBase
    {
        public void AddListener(UnityAction call) => Add(call);
        public void RemoveListener(UnityAction call) => Remove(call);
        public void Invoke() { InvokePersistent(); foreach (var c in Calls<UnityAction>()) c(); }
    }

    [Serializable]
    public class UnityEvent<T0> : UnityEventBase
    {
        public void AddListener(UnityAction<T0> call) => Add(call);
        public void RemoveListener(UnityAction<T0> call) => Remove(call);
        public void Invoke(T0 arg0) { InvokePersistent(arg0); foreach (var c in Calls<UnityAction<T0>>()) c(arg0); }
    }

    [Serializable]
    public class UnityEvent<T0, T1> : UnityEventBase
    {
        public void AddListener(UnityAction<T0, T1> call) => Add(call);
        public void RemoveListener(UnityAction<T0, T1> call) => Remove(call);
        public void Invoke(T0 arg0, T1 arg1) { InvokePersistent(arg0, arg1); foreach (var c in Calls<UnityAction<T0, T1>>()) c(arg0, arg1); }
    }

    [Serializable]
    public class UnityEvent<T0, T1, T2> : UnityEventBase
    {
        public void AddListener(UnityAction<T0, T1, T2> call) => Add(call);
        public void RemoveListener(UnityAction<T0, T1, T2> call) => Remove(call);
        public void Invoke(T0 arg0, T1 arg1, T2 arg2) { InvokePersistent(arg0, arg1, arg2); foreach (var c in Calls<UnityAction<T0, T1, T2>>()) c(arg0, arg1, arg2); }
    }

    [Serializable]
    public class UnityEvent<T0, T1, T2, T3> : UnityEventBase
    {
        public void AddListener(UnityAction<T0, T1, T2, T3> call) => Add(call);
        public void RemoveListener(UnityAction<T0, T1, T2, T3> call) => Remove(call);
        public void Invoke(T0 arg0, T1 arg1, T2 arg2, T3 arg3) { InvokePersistent(arg0, arg1, arg2, arg3); foreach (var c in Calls<UnityAction<T0, T1, T2, T3>>()) c(arg0, arg1, arg2, arg3); }
    }
}
