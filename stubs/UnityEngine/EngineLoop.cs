// Stand-in for the Unity engine's player loop (the Unity engine can't be had here): one frame per Step(dt) -
// pending Starts, FixedUpdate, Update, coroutines, Tick listeners (tweens, animations, clips), LateUpdate, Invoke
// timers, end-of-frame coroutines, then the destroys due. Messages are found by reflection (private ones too);
// an exception thrown by a script is written to standard error and the loop goes on.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class EngineLoop
    {
        public static event Action Tick;
        public static bool QuitRequested { get; internal set; }

        internal static readonly List<Transform> s_roots = new();
        static readonly List<Component> s_live = new(), s_starts = new();
        static readonly List<Coroutine> s_routines = new();
        static readonly List<(MonoBehaviour o, string n, float due, float rate)> s_invokes = new();
        static readonly List<(Object o, float at)> s_destroys = new();
        static readonly Dictionary<(Type, string, int), MethodInfo> s_methods = new();
        static readonly string[] s_frameMsgs = { "Update", "LateUpdate", "FixedUpdate" };
        static bool s_inEof;
        static float s_fixed;
        static int s_fill;

        public static void Step(float dt)
        {
            Time.Advance(dt);
            Input.BeginFrame();
            SceneManagement.SceneManager.LoadPending();
            RunStarts();
            s_fixed += Time.deltaTime;
            // At most 20 FixedUpdate passes run per frame, and any backlog still over one fixed
            // step is then dropped (next line); Unity limits catch-up through
            // Time.maximumDeltaTime instead.
            for (int n = 0; s_fixed >= Time.fixedDeltaTime && n < 20; n++) { s_fixed -= Time.fixedDeltaTime; Each(2); }
            if (s_fixed > Time.fixedDeltaTime) s_fixed = 0;
            Each(0);
            RunRoutines();
            if (Tick != null)
                foreach (Action a in Tick.GetInvocationList())
                    try { a(); } catch (Exception e) { LogException(e); }
            Each(1);
            RunInvokes();
            s_inEof = true;
            RunRoutines();
            s_inEof = false;
            for (int i = 0; i < s_destroys.Count; i++)
                if (s_destroys[i].at <= Time.time) { var o = s_destroys[i].o; s_destroys.RemoveAt(i--); DestroyNow(o); }
            s_live.RemoveAll(c => c.m_destroyed);
            s_routines.RemoveAll(c => c.m_done);
        }

        // Destroys every object and clears the loop's state (tests start fresh).
        public static void Reset()
        {
            foreach (var t in s_roots.ToArray()) DestroyNow(t.gameObject);
            s_roots.Clear(); s_live.Clear(); s_starts.Clear(); s_routines.Clear(); s_invokes.Clear(); s_destroys.Clear();
            s_fixed = 0; s_inEof = false; QuitRequested = false;
            Time.Reset(); Input.Reset(); Resources.Reset(); PlayerPrefs.Reset(); SceneManagement.SceneManager.Reset();
        }

        // A blank placeholder object in the scene: Find(path) makes missing children, GetComponent<T>() adds a T.
        public static GameObject NewPlaceholder(string name) => Blank(name, null);

        // Sends OnApplicationPause(paused) and OnApplicationFocus(!paused) to every script.
        public static void SendPause(bool paused)
        {
            foreach (var c in AllComponents()) { Call(c, "OnApplicationPause", paused); Call(c, "OnApplicationFocus", !paused); }
        }

        internal static void Quit(Func<bool> go)
        {
            foreach (var c in AllComponents()) Message(c, "OnApplicationQuit");
            if (go()) QuitRequested = true;
        }

        internal static void LogException(Exception e) => Console.Error.WriteLine(e is TargetInvocationException t && t.InnerException != null ? t.InnerException : e);

        // ---- scene ----
        internal static void AddRoot(GameObject g) { g.m_scene = true; if (!s_roots.Contains(g.transform)) s_roots.Add(g.transform); }
        internal static void RemoveRoot(GameObject g) { s_roots.Remove(g.transform); }
        internal static IEnumerable<GameObject> All()
        {
            var stack = new Stack<Transform>(s_roots.AsEnumerable().Reverse());
            while (stack.Count > 0)
            {
                var t = stack.Pop();
                yield return t.gameObject;
                for (int i = t.m_children.Count - 1; i >= 0; i--) stack.Push(t.m_children[i]);
            }
        }
        static List<Component> AllComponents() => All().SelectMany(g => g.m_comps).ToList();

        internal static GameObject Blank(string name, Transform parent)
        {
            var g = new GameObject(name, true, false) { m_placeholder = true };
            g.transform.Attach(parent, false);
            return g;
        }

        // Fills the null serialized engine-object fields of a component added on a placeholder with blank placeholders.
        internal static void Fill(Component c)
        {
            if (s_fill >= 4) return;
            s_fill++;
            try
            {
                foreach (var f in Object.SerializedFields(c.GetType()))
                    if ((f.IsPublic || f.IsDefined(typeof(SerializeField))) && f.GetValue(c) == null && BlankFor(f.FieldType, f.Name, c.gameObject) is object v)
                        f.SetValue(c, v);
            }
            finally { s_fill--; }
        }

        // A game script of this type that the object or one above it holds (a part's "main" controller is its owner's,
        // not a new one), looked up without adding anything to a placeholder.
        static Component Above(Type t, GameObject owner)
        {
            if (t.Assembly == typeof(Object).Assembly) return null;
            for (var tr = owner.transform; tr != null; tr = tr.parent)
                foreach (var c in tr.gameObject.m_comps) if (t.IsInstanceOfType(c)) return c;
            return null;
        }

        static object BlankFor(Type t, string name, GameObject owner)
        {
            if (t.IsArray) return typeof(Object).IsAssignableFrom(t.GetElementType()) ? Array.CreateInstance(t.GetElementType(), 0) : null;
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) return typeof(Object).IsAssignableFrom(t.GetGenericArguments()[0]) ? Activator.CreateInstance(t) : null;
            if (t == typeof(GameObject)) return Blank(name, owner.transform);
            if (typeof(Component).IsAssignableFrom(t)) return Above(t, owner) ?? (t.IsAbstract ? null : Blank(name, owner.transform).GetComponent(t));
            if (!typeof(Object).IsAssignableFrom(t) || t.IsAbstract || t == typeof(Object)) return null;
            return typeof(ScriptableObject).IsAssignableFrom(t) ? Resources.Load(t.Name, t) : Resources.BlankAsset(t, name);
        }

        // ---- life cycle ----
        internal static void Register(Component c) { if (Frame(c.GetType()).Any(m => m != null)) s_live.Add(c); }
        static MethodInfo[] Frame(Type t) => s_frameMsgs.Select(n => Method(t, n, 0)).ToArray();

        internal static void Activate(GameObject g)
        {
            foreach (var c in g.m_comps.ToArray()) { if (!g.activeInHierarchy) return; if (!c.m_destroyed) Wake(c); }
            foreach (var ch in g.transform.m_children.ToArray()) if (ch.gameObject.m_self && g.activeInHierarchy) Activate(ch.gameObject);
        }

        internal static void Deactivate(GameObject g)
        {
            foreach (var c in g.m_comps.ToArray()) { Disable(c); if (c is MonoBehaviour m) StopRoutines(m, _ => true); }
            foreach (var ch in g.transform.m_children.ToArray()) if (ch.gameObject.m_self) Deactivate(ch.gameObject);
        }

        internal static void Wake(Component c)
        {
            if (!c.m_awake) { c.m_awake = true; Message(c, "Awake"); }
            if (!c.m_destroyed && (c is not Behaviour b || b.m_enabled) && c.m_go.activeInHierarchy) Enable(c);
        }

        internal static void Enable(Component c)
        {
            if (c.m_on) return;
            c.m_on = true;
            Message(c, "OnEnable");
            if (!c.m_started) s_starts.Add(c);
        }

        internal static void Disable(Component c)
        {
            if (!c.m_on) return;
            c.m_on = false;
            Message(c, "OnDisable");
        }

        static void RunStarts()
        {
            while (s_starts.Count > 0)
            {
                var list = s_starts.ToArray();
                s_starts.Clear();
                foreach (var c in list)
                    if (!c.m_destroyed && !c.m_started && c.m_on)
                    {
                        c.m_started = true;
                        if (Message(c, "Start") is IEnumerator e && c is MonoBehaviour m) StartRoutine(m, e, null);
                    }
            }
        }

        static void Each(int msg)
        {
            for (int i = 0, n = s_live.Count; i < n; i++)
            {
                var c = s_live[i];
                if (!c.m_destroyed && c.m_started && c.m_on && Method(c.GetType(), s_frameMsgs[msg], 0) is MethodInfo m) Run(m, c, null);
            }
        }

        internal static void DestroyLater(Object o, float t)
        {
            // With no delay, an object that is neither a GameObject nor a Component is destroyed
            // at once here, whereas Unity always defers destruction until after the current Update
            // loop.
            if (t <= 0 && o is not GameObject && o is not Component) { DestroyNow(o); return; }
            s_destroys.Add((o, Time.time + t));
        }

        internal static void DestroyNow(Object o)
        {
            if (o.m_destroyed) return;
            switch (o)
            {
                case GameObject g:
                    if (g.activeInHierarchy) Deactivate(g);
                    var tr = g.transform;
                    if (tr.m_parent != null) tr.m_parent.m_children.Remove(tr); else RemoveRoot(g);
                    Kill(g);
                    break;
                case Transform:
                    Console.Error.WriteLine("Destroying the transform component is not permitted. Destroy the GameObject instead.");
                    break;
                case Component c:
                    Disable(c);
                    Kill(c);
                    c.m_go.m_comps.Remove(c);
                    break;
                default:
                    o.m_destroyed = true;
                    break;
            }
        }

        static void Kill(GameObject g)
        {
            foreach (var c in g.m_comps.ToArray()) Kill(c);
            foreach (var ch in g.transform.m_children.ToArray()) Kill(ch.gameObject);
            g.m_destroyed = true;
        }

        static void Kill(Component c)
        {
            if (c is MonoBehaviour m) { StopRoutines(m, _ => true); CancelInvokes(m, null); }
            if (c.m_awake && !c.m_destroyed) Message(c, "OnDestroy");
            c.m_destroyed = true;
        }

        // ---- messages ----
        internal static MethodInfo Method(Type type, string name, int argc)
        {
            if (s_methods.TryGetValue((type, name, argc), out var r)) return r;
            for (var t = type; r == null && t != null && t != typeof(Object); t = t.BaseType)
                r = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(m => m.Name == name && (argc < 0 ? m.GetParameters().Length <= 1 : m.GetParameters().Length == argc));
            return s_methods[(type, name, argc)] = r;
        }

        static object Run(MethodInfo m, object target, object[] args)
        {
            try { return m.Invoke(target, args); }
            catch (Exception e) { LogException(e); return null; }
        }

        static object Message(object target, string name) => Method(target.GetType(), name, 0) is MethodInfo m ? Run(m, target, null) : null;

        // Calls a method by name with no argument or with value; false when there is none.
        internal static bool Call(object target, string name, object value)
        {
            var m = Method(target.GetType(), name, -1);
            if (m == null) return false;
            Run(m, target, m.GetParameters().Length == 1 ? new[] { value } : null);
            return true;
        }

        // ---- coroutines ----
        internal static Coroutine StartRoutine(MonoBehaviour owner, IEnumerator routine, string method)
        {
            if (routine == null) return null;
            if (!owner.gameObject.activeInHierarchy)
            {
                Console.Error.WriteLine("Coroutine couldn't be started because the the game object '" + owner.name + "' is inactive!");
                return null;
            }
            var c = new Coroutine { m_owner = owner, m_root = routine, m_method = method };
            c.m_stack.Push(routine);
            s_routines.Add(c);
            Advance(c);
            return c;
        }

        internal static void StopRoutines(MonoBehaviour owner, Func<Coroutine, bool> which)
        {
            foreach (var c in s_routines) if (c.m_owner == (object)owner && !c.m_done && which(c)) c.m_done = true;
        }

        static void Advance(Coroutine c)
        {
            while (!c.m_done)
            {
                var e = c.m_stack.Peek();
                bool more;
                try { more = e.MoveNext(); }
                catch (Exception x) { LogException(x); c.m_done = true; return; }
                if (c.m_done) return;
                if (!more)
                {
                    c.m_stack.Pop();
                    if (c.m_stack.Count == 0) c.m_done = true;
                    continue;
                }
                object y = e.Current;
                if (y is IEnumerator n) { c.m_stack.Push(n); continue; }
                c.m_wait = y;
                c.m_frame = Time.frameCount + (y is WaitForEndOfFrame && s_inEof ? 1 : 0);
                if (y is WaitForSeconds w) c.m_until = Time.time + w.m_seconds;
                return;
            }
        }

        static bool Ready(Coroutine c) => c.m_wait switch
        {
            WaitForEndOfFrame => s_inEof && Time.frameCount >= c.m_frame,
            _ when s_inEof => false,
            WaitForSeconds => Time.frameCount > c.m_frame && Time.time >= c.m_until,
            Coroutine k => k.m_done,
            AsyncOperation a => a.isDone,
            _ => Time.frameCount > c.m_frame,
        };

        static void RunRoutines()
        {
            for (int i = 0; i < s_routines.Count; i++)
            {
                var c = s_routines[i];
                if (!c.m_done && Ready(c)) Advance(c);
            }
        }

        // ---- Invoke timers ----
        internal static void AddInvoke(MonoBehaviour o, string name, float time, float rate) => s_invokes.Add((o, name, Time.time + time, rate));
        internal static void CancelInvokes(MonoBehaviour o, string name) => s_invokes.RemoveAll(v => v.o == (object)o && (name == null || v.n == name));
        internal static bool IsInvoking(MonoBehaviour o, string name) => s_invokes.Any(v => v.o == (object)o && (name == null || v.n == name));

        static void RunInvokes()
        {
            foreach (var v in s_invokes.ToArray())
            {
                if (v.due > Time.time) continue;
                int i = s_invokes.IndexOf(v);
                if (i < 0) continue;
                if (v.rate > 0 && v.o) s_invokes[i] = (v.o, v.n, v.due + v.rate, v.rate); else s_invokes.RemoveAt(i);
                // Call also accepts a method with one parameter and passes it null, whereas
                // Unity's Invoke calls only parameterless methods.
                if (v.o && !Call(v.o, v.n, null)) Console.Error.WriteLine("Trying to Invoke method: " + v.o.GetType().Name + "." + v.n + " couldn't be called.");
            }
        }
    }
}
