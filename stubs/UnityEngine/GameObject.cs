// Stand-in for UnityEngine.GameObject (the Unity engine can't be had here): components, active state driving
// Awake/OnEnable/OnDisable, GetComponent(s)/InChildren/InParent, AddComponent, Find by path, SendMessage by name.
// A placeholder object (a blank prefab and its copies) answers GetComponent<T>() with a new T.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        internal readonly List<Component> m_comps = new();
        internal Transform m_tr;
        internal bool m_self = true, m_placeholder, m_keep, m_scene;

        public GameObject() : this("New Game Object") { }
        public GameObject(string name) : this(name, false, true) { }
        public GameObject(string name, params Type[] components) : this(name) { foreach (var t in components) AddComponent(t); }
        internal GameObject(string name, bool rect, bool inScene)
        {
            this.name = name;
            m_tr = rect ? new RectTransform() : new Transform();
            m_tr.m_go = this;
            m_comps.Add(m_tr);
            if (inScene) EngineLoop.AddRoot(this);
        }

        public Transform transform => m_tr;
        public GameObject gameObject => this;
        /// <summary>
        /// Any string is accepted as a tag here, unlike Unity, which throws when the tag is not
        /// defined in the project.
        /// </summary>
        public string tag { get; set; } = "Untagged";
        public bool activeSelf => m_self;
        public bool activeInHierarchy => m_self && (m_tr.m_parent != null ? m_tr.m_parent.gameObject.activeInHierarchy : m_scene);
        internal bool InScene => m_tr.root.gameObject.m_scene;

        public void SetActive(bool value)
        {
            if (m_self == value || m_destroyed) return;
            bool was = activeInHierarchy;
            m_self = value;
            bool now = activeInHierarchy;
            if (now && !was) EngineLoop.Activate(this);
            else if (was && !now) EngineLoop.Deactivate(this);
        }

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));
        public Component AddComponent(Type type)
        {
            if (type == typeof(Transform)) return m_tr;
            if (type == typeof(RectTransform)) return m_tr as RectTransform ?? ToRect();
            var c = (Component)Activator.CreateInstance(type, true);
            c.m_go = this;
            m_comps.Add(c);
            if (InScene) EngineLoop.Register(c);
            if (m_placeholder) EngineLoop.Fill(c);
            if (activeInHierarchy) EngineLoop.Wake(c);
            return c;
        }

        RectTransform ToRect()
        {
            var r = new RectTransform { m_go = this };
            r.CopyFrom(m_tr);
            r.m_parent = m_tr.m_parent;
            var sib = m_tr.Siblings;
            sib[sib.IndexOf(m_tr)] = r;
            foreach (var c in m_tr.m_children) { r.m_children.Add(c); c.m_parent = r; }
            m_comps[0] = m_tr = r;
            return r;
        }

        // What a placeholder answers when the component asked for is missing: its own, else a new one.
        Component Make(Type t) => m_placeholder && !m_destroyed && typeof(Component).IsAssignableFrom(t) && !t.IsAbstract
            ? m_comps.FirstOrDefault(t.IsInstanceOfType) ?? AddComponent(t) : null;

        public T GetComponent<T>() => (T)(object)GetComponent(typeof(T));
        /// <summary>
        /// Unity gives null when no component matches; here a placeholder object instead hands back
        /// one of its own or a newly added one through Make, so a null test on a placeholder's
        /// result does not see null.
        /// </summary>
        public Component GetComponent(Type type) => m_comps.FirstOrDefault(type.IsInstanceOfType) ?? Make(type);
        public T[] GetComponents<T>() => m_comps.OfType<T>().ToArray();

        IEnumerable<GameObject> Tree(bool inactive)
        {
            if (!inactive && !activeInHierarchy) yield break;
            yield return this;
            foreach (var c in m_tr.m_children.ToList())
                foreach (var g in c.gameObject.Tree(inactive)) yield return g;
        }

        public T GetComponentInChildren<T>() => GetComponentInChildren<T>(false);
        public T GetComponentInChildren<T>(bool includeInactive) => (T)(object)GetComponentInChildren(typeof(T), includeInactive);
        public Component GetComponentInChildren(Type type, bool includeInactive = false) =>
            Tree(includeInactive).SelectMany(g => g.m_comps).FirstOrDefault(type.IsInstanceOfType) ?? Make(type);
        public T[] GetComponentsInChildren<T>() => GetComponentsInChildren<T>(false);
        public T[] GetComponentsInChildren<T>(bool includeInactive) => Tree(includeInactive).SelectMany(g => g.m_comps).OfType<T>().ToArray();
        public T GetComponentInParent<T>() => (T)(object)GetComponentInParent(typeof(T));
        public Component GetComponentInParent(Type type)
        {
            for (var t = m_tr; t != null; t = t.m_parent)
                if (t.gameObject.activeInHierarchy && t.gameObject.m_comps.FirstOrDefault(type.IsInstanceOfType) is Component c) return c;
            return Make(type);
        }

        // As in the engine, an inactive object gets no message.
        public void SendMessage(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
        {
            bool any = false;
            if (activeInHierarchy) foreach (var c in m_comps.OfType<MonoBehaviour>().ToList()) any |= EngineLoop.Call(c, methodName, value);
            if (!any && options == SendMessageOptions.RequireReceiver)
                Console.Error.WriteLine("SendMessage " + methodName + " has no receiver!");
        }

        // Finds an active object by name or by a path of names ("Root/Child"; a leading '/' anchors at a root).
        public static GameObject Find(string name)
        {
            var parts = name.Split('/');
            bool anchored = name.StartsWith("/");
            var segs = parts.Where(p => p.Length > 0).ToArray();
            if (segs.Length == 0) return null;
            foreach (var g in EngineLoop.All())
            {
                if (g.name != segs[^1] || !g.activeInHierarchy) continue;
                var t = g.m_tr;
                int i = segs.Length - 2;
                for (; i >= 0; i--) { t = t.m_parent; if (t == null || t.name != segs[i]) break; }
                if (i < 0 && (!anchored || t.m_parent == null)) return g;
            }
            return null;
        }
    }
}
