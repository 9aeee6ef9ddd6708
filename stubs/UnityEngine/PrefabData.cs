// Stand-in for a prefab's serialized data (prefabs are not written here): src/Resources/<path>.prefab.json holds, for a
// prefab whose wiring lives only in its data, its objects by path with their active state, components and fields.
// A field names an object of the prefab by path (its component of the field's type), an asset (a sprite...) by its
// name, an array or list field a list of those; a UnityEvent field names "path:Method" (or "path:Method:argPath"), a
// persistent call as the engine's inspector sets it; a serializable class field gives its fields, and a field of
// another type (a string, a number) takes its value as written. Everything else stays a blank placeholder.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Newtonsoft.Json.Linq;
using UnityEngine.Events;

namespace UnityEngine
{
    static class PrefabData
    {
        const BindingFlags Fields = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

        internal static GameObject Build(string name, string json)
        {
            var root = new GameObject(name, true, false) { m_placeholder = true };
            var made = new List<(Component, JObject)>();
            foreach (var (path, entry) in JObject.Parse(json))
            {
                var go = path.Length == 0 ? root : root.transform.Find(path).gameObject;
                foreach (var (key, value) in (JObject)entry)
                {
                    if (key == "active") { go.m_self = (bool)value; continue; }
                    var type = AppDomain.CurrentDomain.GetAssemblies().SelectMany(a => a.GetTypes()).First(t => t.Name == key && typeof(Component).IsAssignableFrom(t));
                    go.m_placeholder = false;
                    made.Add((go.AddComponent(type), (JObject)value));
                    go.m_placeholder = true;
                }
            }
            foreach (var (c, fields) in made)
            {
                foreach (var (fieldName, value) in fields)
                {
                    FieldInfo f = Field(c.GetType(), fieldName);
                    f.SetValue(c, Value(root, f.FieldType, value, f.GetValue(c)));
                }
                EngineLoop.Fill(c);
            }
            return root;
        }

        static FieldInfo Field(Type t, string name)
        {
            FieldInfo f = null;
            for (; f == null && t != null; t = t.BaseType) f = t.GetField(name, Fields | BindingFlags.DeclaredOnly);
            return f;
        }

        // What a field of type t holds by its data v: a persistent call "path:Method" (or "path:Method:argPath", the
        // call's object argument), a list, an object of the prefab by path (its component of type t), an asset by
        // name, a serializable class by its fields (or properties), or a plain value.
        static object Value(GameObject root, Type t, JToken v, object current)
        {
            if (typeof(UnityEventBase).IsAssignableFrom(t))
            {
                var e = (UnityEventBase)(current ?? Activator.CreateInstance(t));
                if (v.Type != JTokenType.String) return e;
                string[] target = ((string)v).Split(':');
                var go = (GameObject)Find(root, target[0], typeof(GameObject));
                var c = go.m_comps.First(x => x.GetType().GetMethod(target[1], Fields) != null);
                var arg = target.Length > 2 ? Find(root, target[2], c.GetType().GetMethod(target[1], Fields).GetParameters()[0].ParameterType) : null;
                e.AddPersistent(c, target[1], (Object)arg);
                return e;
            }
            if (v is JArray items)
            {
                var element = t.IsArray ? t.GetElementType() : t.GetGenericArguments()[0];
                var array = Array.CreateInstance(element, items.Count);
                for (int i = 0; i < items.Count; i++) array.SetValue(Value(root, element, items[i], null), i);
                return t.IsArray ? array : Activator.CreateInstance(t, array);
            }
            if (typeof(Object).IsAssignableFrom(t))
                return t == typeof(GameObject) || typeof(Component).IsAssignableFrom(t) ? Find(root, (string)v, t) : Resources.BlankAsset(t, (string)v);
            if (v is JObject members)
            {
                var o = current ?? Activator.CreateInstance(t, true);
                foreach (var (name, m) in members)
                {
                    var f = Field(t, name);
                    if (f != null) f.SetValue(o, Value(root, f.FieldType, m, f.GetValue(o)));
                    else t.GetProperty(name).SetValue(o, m.ToObject(t.GetProperty(name).PropertyType));
                }
                return o;
            }
            return v.ToObject(t);
        }

        // The object at path in the prefab, or its component of type t.
        static object Find(GameObject root, string path, Type t)
        {
            var go = path.Length == 0 ? root : root.transform.Find(path).gameObject;
            return t == typeof(GameObject) ? go : go.GetComponent(t);
        }
    }
}
