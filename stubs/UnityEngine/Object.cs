// Stand-in for UnityEngine.Object (the Unity engine can't be had here): names, Instantiate (tree copy with
// references inside the copy remapped), Destroy at frame end, DontDestroyOnLoad, FindObjectOfType(s);
// a destroyed object compares equal to null.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

    public class Object
    {
        static int s_ids;
        internal bool m_destroyed;
        readonly int m_id = ++s_ids;
        string m_name = "";

        public virtual string name { get => m_name; set => m_name = value; }
        public override string ToString() => this ? name + " (" + GetType().FullName + ")" : "null";
        public override bool Equals(object o) => o is Object x ? this == x : o == null && !this;
        public override int GetHashCode() => m_id;

        static bool Alive(Object o) => o is not null && !o.m_destroyed;
        public static implicit operator bool(Object o) => Alive(o);
        public static bool operator ==(Object a, Object b) => Alive(a) || Alive(b) ? ReferenceEquals(a, b) : true;
        public static bool operator !=(Object a, Object b) => !(a == b);

        public static void Destroy(Object obj, float t = 0f) { if (obj is not null) EngineLoop.DestroyLater(obj, t); }
        /// <summary>
        /// allowDestroyingAssets is ignored and any object is destroyed; Unity refuses to destroy
        /// an asset unless that argument is true.
        /// </summary>
        public static void DestroyImmediate(Object obj, bool allowDestroyingAssets = false) { if (obj is not null) EngineLoop.DestroyNow(obj); }
        public static void DontDestroyOnLoad(Object target)
        {
            GameObject g = target as GameObject ?? (target as Component)?.gameObject;
            // A child's call marks its root to be kept; Unity keeps only root GameObjects (or
            // components on them) and gives a warning for others.
            if (g != null) g.transform.root.gameObject.m_keep = true;
        }

        public static T FindObjectOfType<T>() where T : Object => (T)FindObjectOfType(typeof(T));
        public static Object FindObjectOfType(Type type) => Find(type).FirstOrDefault();
        public static T[] FindObjectsOfType<T>() where T : Object => Find(typeof(T)).Cast<T>().ToArray();
        public static Object[] FindObjectsOfType(Type type) => Find(type).ToArray();
        static IEnumerable<Object> Find(Type type) =>
            EngineLoop.All().Where(g => g.activeInHierarchy).SelectMany(g => type == typeof(GameObject) ? new Object[] { g } : g.m_comps.Where<Object>(type.IsInstanceOfType));

        public static Object Instantiate(Object original) => Clone(original, null, false, null);
        public static Object Instantiate(Object original, Transform parent) => Clone(original, parent, false, null);
        public static Object Instantiate(Object original, Transform parent, bool instantiateInWorldSpace) => Clone(original, parent, instantiateInWorldSpace, null);
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) => Clone(original, null, true, (position, rotation));
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation, Transform parent) => Clone(original, parent, true, (position, rotation));
        public static T Instantiate<T>(T original) where T : Object => (T)Clone(original, null, false, null);
        public static T Instantiate<T>(T original, Transform parent) where T : Object => (T)Clone(original, parent, false, null);
        public static T Instantiate<T>(T original, Transform parent, bool worldPositionStays) where T : Object => (T)Clone(original, parent, worldPositionStays, null);
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object => (T)Clone(original, null, true, (position, rotation));
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation, Transform parent) where T : Object => (T)Clone(original, parent, true, (position, rotation));

        // Copies a GameObject tree (or the tree holding a component) with its components; serialized fields are copied,
        // and references to objects inside the copied tree point at their copies.
        static Object Clone(Object original, Transform parent, bool world, (Vector3, Quaternion)? at)
        {
            if (!original) throw new ArgumentException("The Object you want to instantiate is null.");
            GameObject src = original as GameObject ?? (original as Component)?.gameObject;
            var map = new Dictionary<Object, Object>();
            if (src == null)
            {
                var o = (Object)Activator.CreateInstance(original.GetType(), true);
                map[original] = o;
                CopyFields(original, o, map);
                o.name = original.name + "(Clone)";
                return o;
            }
            GameObject copy = CopyTree(src, map);
            foreach (var pair in map.ToList())
                if (pair.Key is Component c && c is not Transform) CopyFields(c, pair.Value, map);
            copy.name = src.name + "(Clone)";
            Transform t = copy.transform;
            if (parent != null) t.Attach(parent, false, true);
            else EngineLoop.AddRoot(copy);
            if (at != null) { t.position = at.Value.Item1; t.rotation = at.Value.Item2; }
            else if (world && parent != null) { t.position = src.transform.position; t.rotation = src.transform.rotation; }
            foreach (var pair in map) if (pair.Value is Component c) EngineLoop.Register(c);
            if (copy.activeInHierarchy) EngineLoop.Activate(copy);
            return map[original];
        }

        static GameObject CopyTree(GameObject src, Dictionary<Object, Object> map)
        {
            var g = new GameObject(src.name, src.transform is RectTransform, false) { m_self = src.m_self, m_placeholder = src.m_placeholder, tag = src.tag };
            map[src] = g;
            Transform st = src.transform, gt = g.transform;
            map[st] = gt;
            gt.CopyFrom(st);
            foreach (var c in src.m_comps)
            {
                if (c is Transform) continue;
                var n = (Component)Activator.CreateInstance(c.GetType(), true);
                n.m_go = g;
                if (c is Behaviour b) ((Behaviour)n).m_enabled = b.m_enabled;
                g.m_comps.Add(n);
                map[c] = n;
            }
            foreach (var ch in st.m_children) CopyTree(ch.gameObject, map).transform.Attach(gt, false, true);
            return g;
        }

        static readonly Dictionary<Type, FieldInfo[]> s_fields = new();
        static readonly Assembly s_engine = typeof(Object).Assembly;

        // Serialized fields: public or [SerializeField] ones of game classes; every field of stand-in classes.
        internal static FieldInfo[] SerializedFields(Type type)
        {
            if (s_fields.TryGetValue(type, out var r)) return r;
            var list = new List<FieldInfo>();
            for (var t = type; t != null && t != typeof(Object) && t != typeof(Component) && t != typeof(Behaviour) && t != typeof(MonoBehaviour) && t != typeof(object); t = t.BaseType)
                foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (!f.IsDefined(typeof(NonSerializedAttribute)) && !f.IsInitOnly && !typeof(Delegate).IsAssignableFrom(f.FieldType)
                        && (f.IsPublic || f.IsDefined(typeof(SerializeField)) || t.Assembly == s_engine))
                        list.Add(f);
            return s_fields[type] = list.ToArray();
        }

        static void CopyFields(object from, object to, Dictionary<Object, Object> map, int depth = 0)
        {
            foreach (var f in SerializedFields(from.GetType()))
                // Only Odin's serialized components keep dictionaries.
                if ((from is Sirenix.OdinInspector.SerializedMonoBehaviour || !typeof(IDictionary).IsAssignableFrom(f.FieldType))
                    && CloneValue(f.GetValue(from), map, depth, out var v)) f.SetValue(to, v);
        }

        static bool CloneValue(object v, Dictionary<Object, Object> map, int depth, out object r)
        {
            r = v;
            switch (v)
            {
                // A null field stays null in the copy; Unity's serializer gives a null field of a
                // serializable class a new default instance.
                case null: return true;
                case Object o: r = map.TryGetValue(o, out var m) ? m : o; return true;
                case string: return true;
                case Delegate: return false;
                // An array of more dimensions (as Odin serializes one) is copied whole.
                case Array a when a.Rank > 1: r = a.Clone(); return true;
                case Array a:
                    var na = Array.CreateInstance(a.GetType().GetElementType(), a.Length);
                    for (int i = 0; i < a.Length; i++) if (CloneValue(a.GetValue(i), map, depth, out var e)) na.SetValue(e, i);
                    r = na; return true;
            }
            var t = v.GetType();
            // A serializable struct of the game's is copied member by member, so that its references are remapped too.
            if (t.IsValueType && (t.IsPrimitive || t.IsEnum || !t.IsDefined(typeof(SerializableAttribute), false)
                || t.Namespace?.StartsWith("System") == true || t.Namespace?.StartsWith("UnityEngine") == true)) return true;
            // Past this nesting the field is left at the copy's constructor value; Unity's
            // serializer allows a depth of 10 before it stops.
            if (depth > 8) return false;
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
            {
                var nl = (IList)Activator.CreateInstance(t);
                foreach (var e in (IList)v) if (CloneValue(e, map, depth, out var x)) nl.Add(x);
                r = nl; return true;
            }
            // A dictionary (of an Odin component) is copied entry by entry.
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(Dictionary<,>))
            {
                var nd = (IDictionary)Activator.CreateInstance(t);
                foreach (DictionaryEntry e in (IDictionary)v) if (CloneValue(e.Value, map, depth, out var x)) nd[e.Key] = x;
                r = nd; return true;
            }
            if (!t.IsDefined(typeof(SerializableAttribute), false) || t.Namespace?.StartsWith("System") == true || !t.IsValueType && t.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes) == null) return false;
            r = Activator.CreateInstance(t, true);
            CopyFields(v, r, map, depth + 1);
            return true;
        }
    }
}
