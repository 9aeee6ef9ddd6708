// Stand-in for a prefab's serialized data (prefabs are not written here): src/Resources/<path>.prefab.json holds, for a
// prefab whose wiring lives only in its data, its objects by path with their active state, components and fields.
// A field names an object of the prefab by path (its component of the field's type), an array or list field a list
// of paths; a UnityEvent field names
// "path:Method" (or "path:Method:argumentPath"), a persistent call as the engine's inspector sets it; a struct field
// an object of its fields named the same way; an asset field (a sprite, a texture) the name of a blank asset.
// Everything else stays a blank placeholder.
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
                SetFields(root, c, fields);
                EngineLoop.Fill(c);
            }
            return root;
        }

        static void SetFields(GameObject root, object c, JObject fields)
        {
            foreach (var (fieldName, value) in fields)
            {
                FieldInfo f = null;
                for (var t = c.GetType(); f == null; t = t.BaseType) f = t.GetField(fieldName, Fields | BindingFlags.DeclaredOnly);
                if (value is JObject members)
                {
                    var boxed = f.GetValue(c);
                    SetFields(root, boxed, members);
                    f.SetValue(c, boxed);
                    continue;
                }
                if (value is JArray paths)
                {
                    var element = f.FieldType.IsArray ? f.FieldType.GetElementType() : f.FieldType.GetGenericArguments()[0];
                    var items = paths.Select(p => Find(root, (string)p, element)).ToArray();
                    var array = Array.CreateInstance(element, items.Length);
                    Array.Copy(items, array, items.Length);
                    f.SetValue(c, f.FieldType.IsArray ? array : Activator.CreateInstance(f.FieldType, array));
                    continue;
                }
                string[] target = ((string)value).Split(':');
                if (typeof(UnityEventBase).IsAssignableFrom(f.FieldType))
                {
                    var go = (GameObject)Find(root, target[0], typeof(GameObject));
                    var e = (UnityEventBase)(f.GetValue(c) ?? Activator.CreateInstance(f.FieldType));
                    e.AddPersistent(go.m_comps.First(x => x.GetType().GetMethod(target[1], Fields) != null), target[1], target.Length > 2 ? (Object)Find(root, target[2], typeof(GameObject)) : null);
                    f.SetValue(c, e);
                }
                else
                {
                    f.SetValue(c, Find(root, target[0], f.FieldType));
                }
            }
        }

        // The object at path in the prefab, or its component of type t.
        static object Find(GameObject root, string path, Type t)
        {
            if (t != typeof(GameObject) && !typeof(Component).IsAssignableFrom(t)) return Resources.BlankAsset(t, path);
            var go = path.Length == 0 ? root : root.transform.Find(path).gameObject;
            return t == typeof(GameObject) ? go : go.GetComponent(t);
        }
    }
}
