// Stand-in for a prefab's serialized data (prefabs are not written here): src/Resources/<path>.prefab.json holds, for a
// prefab whose wiring lives only in its data, its objects by path with their active state, components and fields.
// A field names an object of the prefab by path (its component of the field's type), an array or list field a list
// of paths (a list of assets such as sprites gets one blank asset a name, the same wherever the prefab names it, and
// none for null; a list of numbers is taken as it is); a
// UnityEvent field names "path:Method" or "path:Method:argument" (a number, true/false, or an object of the prefab by
// path), or a list of those, persistent calls as the engine's inspector sets them: on the first component of that
// object with the method, else on the GameObject (SetActive), with the event's own arguments or the fixed one; a string
// field takes its text, a number or true/false field its value; a field of a serializable class takes an object of
// its own fields, a list of such classes a list of such objects, a dictionary (as Odin serializes one) an object of its
// keys (a value as a field's). A path "@<path>" names another prefab (its Resources path), as a field that holds a
// prefab asset does (as a ResourcePrefab's). A stand-in component's property (a transform's localPosition or
// localScale, a RectTransform's sizeDelta) takes its value. An object given "blank": false holds only the components
// and children its data gives (no blank ones made on asking), as a prefab's object does. Everything else stays a blank
// placeholder.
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
            s_assets.Clear();
            var made = new List<(Component, JObject)>();
            var whole = new List<GameObject>();
            foreach (var (path, entry) in JObject.Parse(json))
            {
                var go = path.Length == 0 ? root : root.transform.Find(path).gameObject;
                foreach (var (key, value) in (JObject)entry)
                {
                    if (key == "active") { go.m_self = (bool)value; continue; }
                    if (key == "blank") { if (!(bool)value) whole.Add(go); continue; }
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
            foreach (var go in whole) go.m_placeholder = false;
            return root;
        }

        static void SetFields(GameObject root, object c, JObject fields)
        {
            foreach (var (fieldName, value) in fields)
            {
                FieldInfo f = null;
                // A stand-in's own property (a transform's localPosition, a RectTransform's sizeDelta) takes its value.
                if (c.GetType().Assembly == typeof(PrefabData).Assembly && c.GetType().GetProperty(fieldName) is PropertyInfo p && p.CanWrite)
                {
                    p.SetValue(c, value.ToObject(p.PropertyType));
                    continue;
                }
                for (var t = c.GetType(); f == null; t = t.BaseType) f = t.GetField(fieldName, Fields | BindingFlags.DeclaredOnly);
                if (typeof(UnityEventBase).IsAssignableFrom(f.FieldType))
                {
                    var e = (UnityEventBase)(f.GetValue(c) ?? Activator.CreateInstance(f.FieldType));
                    foreach (var call in value is JArray calls ? calls.Select(x => (string)x) : new[] { (string)value })
                    {
                        string[] t = call.Split(':', 3);
                        var go = (GameObject)Find(root, t[0], typeof(GameObject));
                        object argument = t.Length < 3 ? null : int.TryParse(t[2], out _) || bool.TryParse(t[2], out _) ? t[2] : Find(root, t[2], typeof(GameObject));
                        e.AddPersistent((Object)go.m_comps.FirstOrDefault(x => x.GetType().GetMethods(Fields).Any(m => m.Name == t[1])) ?? go, t[1], argument);
                    }
                    f.SetValue(c, e);
                    continue;
                }
                if (f.FieldType == typeof(string)) { f.SetValue(c, (string)value); continue; }
                if (value is JObject map && typeof(System.Collections.IDictionary).IsAssignableFrom(f.FieldType))
                {
                    var d = (System.Collections.IDictionary)(f.GetValue(c) ?? Activator.CreateInstance(f.FieldType));
                    Type[] kv = f.FieldType.GetGenericArguments();
                    foreach (var (key, item) in map)
                        d[Convert.ChangeType(key, kv[0], System.Globalization.CultureInfo.InvariantCulture)] = item.Type == JTokenType.String ? Find(root, (string)item, kv[1]) : item.ToObject(kv[1]);
                    f.SetValue(c, d);
                    continue;
                }
                if (value is JObject nested)
                {
                    var o = f.GetValue(c) ?? Activator.CreateInstance(f.FieldType);
                    SetFields(root, o, nested);
                    f.SetValue(c, o);
                    continue;
                }
                // (The game's own structs too, as a list of objects; the engine's, such as keyframes, are taken as values.)
                if (value is JArray objects && objects.Count > 0 && objects[0] is JObject && (!Element(f.FieldType).IsValueType || Element(f.FieldType).Assembly != typeof(Object).Assembly))
                {
                    var array = Array.CreateInstance(Element(f.FieldType), objects.Count);
                    for (int i = 0; i < objects.Count; i++)
                    {
                        var o = Activator.CreateInstance(Element(f.FieldType));
                        SetFields(root, o, (JObject)objects[i]);
                        array.SetValue(o, i);
                    }
                    f.SetValue(c, f.FieldType.IsArray ? array : Activator.CreateInstance(f.FieldType, array));
                    continue;
                }
                if (value is JArray values && values.Count > 0 && values[0].Type != JTokenType.String)
                {
                    f.SetValue(c, values.ToObject(f.FieldType));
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
                if (value.Type != JTokenType.String) { f.SetValue(c, value.ToObject(f.FieldType)); continue; }
                f.SetValue(c, Find(root, (string)value, f.FieldType));
            }
        }

        static Type Element(Type list) => list.IsArray ? list.GetElementType() : list.GetGenericArguments()[0];

        // The prefab's assets by name: one blank asset of a name wherever the prefab names it (a sprite of a list and of an image).
        static readonly Dictionary<(Type, string), Object> s_assets = new();

        // The object at path in the prefab, or its component of type t; an asset (a sprite...) is a blank one of that name;
        // null (a list's empty entry) is none.
        static object Find(GameObject root, string path, Type t)
        {
            if (path == null) return null;
            // "@<resource path>": another prefab (an asset the field refers to, as a ResourcePrefab's).
            if (path.StartsWith("@"))
            {
                var prefab = (GameObject)Resources.Load(path.Substring(1), typeof(GameObject));
                return t == typeof(GameObject) ? prefab : prefab.GetComponent(t);
            }
            if (t != typeof(GameObject) && !typeof(Component).IsAssignableFrom(t))
            {
                if (!s_assets.TryGetValue((t, path), out var asset)) s_assets[(t, path)] = asset = Resources.BlankAsset(t, path);
                return asset;
            }
            var go = path.Length == 0 ? root : root.transform.Find(path).gameObject;
            return t == typeof(GameObject) ? go : go.GetComponent(t);
        }
    }
}
