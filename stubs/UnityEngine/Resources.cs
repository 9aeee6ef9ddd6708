// Stand-in for UnityEngine.Resources, AssetBundle and their requests (the Unity engine can't be had here).
// A ScriptableObject loads from src/Resources/<path>.json (its public and [SerializeField] fields; a .json that
// names its class in "m_Script", as the engine's .asset file names its script, is that ScriptableObject whatever
// type it is loaded as), then from the same path under GAME_RESOURCES if set (the fields a build of its own sets
// otherwise, as src/Resources.GoogleStore does for the Google store build), a TextAsset from
// src/Resources/<path>.txt/.json/.bytes/.xml, a prefab with data from <path>.prefab.json (PrefabData), an animator
// controller with its state graph from <path>.controller.json (see Animator); anything else is a blank placeholder
// (a GameObject placeholder is a prefab that makes the children and components asked of it).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json.Serialization;

namespace UnityEngine
{
    public static class Resources
    {
        static readonly Dictionary<(string, Type), Object> s_cache = new();
        static readonly string[] s_textExt = { ".txt", ".json", ".bytes", ".xml" };

        // Unity's serialization rules for JSON: public and [SerializeField] fields.
        sealed class FieldResolver : DefaultContractResolver
        {
            protected override List<MemberInfo> GetSerializableMembers(Type type)
            {
                var r = new List<MemberInfo>();
                for (var t = type; t != null && t != typeof(object) && t != typeof(Object); t = t.BaseType)
                    foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                        if (!f.IsDefined(typeof(NonSerializedAttribute)) && (f.IsPublic || f.IsDefined(typeof(SerializeField)))) r.Add(f);
                return r;
            }
            protected override JsonProperty CreateProperty(MemberInfo member, MemberSerialization ms)
            {
                var p = base.CreateProperty(member, ms);
                p.Readable = p.Writable = true;
                return p;
            }
        }
        internal static readonly JsonSerializerSettings Json = new() { ContractResolver = new FieldResolver(), ObjectCreationHandling = ObjectCreationHandling.Replace };

        internal static void Reset() => s_cache.Clear();

        public static Object Load(string path) => Load(path, typeof(Object));
        public static T Load<T>(string path) where T : Object => (T)Load(path, typeof(T));
        public static Object Load(string path, Type systemTypeInstance)
        {
            var key = (path, systemTypeInstance);
            if (!s_cache.TryGetValue(key, out var o)) s_cache[key] = o = Make(path, systemTypeInstance);
            return o;
        }

        static Object Make(string path, Type t)
        {
            string file = Path.Combine(Application.dataPath, "Resources", path);
            string name = Path.GetFileName(path);
            Type script = ScriptOf(file + ".json");
            if (script != null && t.IsAssignableFrom(script)) t = script;
            if (typeof(ScriptableObject).IsAssignableFrom(t))
            {
                var so = ScriptableObject.CreateInstance(t);
                if (File.Exists(file + ".json")) JsonConvert.PopulateObject(File.ReadAllText(file + ".json"), so, Json);
                string build = Environment.GetEnvironmentVariable("GAME_RESOURCES");
                if (!string.IsNullOrEmpty(build) && File.Exists(Path.Combine(build, path + ".json"))) JsonConvert.PopulateObject(File.ReadAllText(Path.Combine(build, path + ".json")), so, Json);
                so.name = name;
                return so;
            }
            if (t == typeof(TextAsset) || t == typeof(Object))
            {
                var ext = s_textExt.FirstOrDefault(e => File.Exists(file + e));
                if (ext != null) return new TextAsset(File.ReadAllBytes(file + ext)) { name = name };
                if (t == typeof(TextAsset)) return null;
            }
            if ((t == typeof(GameObject) || t == typeof(Object)) && File.Exists(file + ".prefab.json")) return PrefabData.Build(name, File.ReadAllText(file + ".prefab.json"));
            if (t == typeof(RuntimeAnimatorController) && File.Exists(file + ".controller.json")) return RuntimeAnimatorController.Load(name, File.ReadAllText(file + ".controller.json"));
            return BlankAsset(t == typeof(Object) ? typeof(GameObject) : t, name);
        }

        // The ScriptableObject class that the asset's data names in "m_Script", if any.
        static Type ScriptOf(string file)
        {
            string name = File.Exists(file) ? (JToken.Parse(File.ReadAllText(file)) as JObject)?.Value<string>("m_Script") : null;
            return name == null ? null : AppDomain.CurrentDomain.GetAssemblies().SelectMany(a => a.GetTypes()).First(x => x.Name == name && typeof(ScriptableObject).IsAssignableFrom(x));
        }

        // A blank asset of type t: a placeholder prefab for a GameObject or a component, else a new blank object.
        internal static Object BlankAsset(Type t, string name)
        {
            if (t == typeof(GameObject) || typeof(Component).IsAssignableFrom(t))
            {
                var g = new GameObject(name, true, false) { m_placeholder = true };
                return t == typeof(GameObject) ? g : g.GetComponent(t);
            }
            var o = typeof(ScriptableObject).IsAssignableFrom(t) ? ScriptableObject.CreateInstance(t) : (Object)Activator.CreateInstance(t, true);
            o.name = name;
            return o;
        }

        // Every asset of a folder of src/Resources (by file name, in name order; a blank art file stands for an asset the
        // game lists), else the one asset at path.
        public static T[] LoadAll<T>(string path) where T : Object
        {
            string dir = Path.Combine(Application.dataPath, "Resources", path);
            if (!Directory.Exists(dir)) return new[] { Load<T>(path) }.Where(o => o != null).ToArray();
            return Directory.GetFiles(dir).Select(f => Path.GetFileName(f).Split('.')[0]).Distinct().OrderBy(n => n, StringComparer.Ordinal)
                .Select(n => Load<T>(path + "/" + n)).Where(o => o != null).ToArray();
        }

        public static ResourceRequest LoadAsync(string path)
        {
            var r = new ResourceRequest { asset = Load(path) };
            r.Finish();
            return r;
        }

        public static AsyncOperation UnloadUnusedAssets()
        {
            var r = new AsyncOperation();
            r.Finish();
            return r;
        }
    }

    public class ResourceRequest : AsyncOperation
    {
        public Object asset { get; internal set; }
    }

    // A downloaded bundle holds no real assets here: LoadAsset gives blank placeholders named after the asset.
    public class AssetBundle : Object
    {
        public static AssetBundleCreateRequest LoadFromFileAsync(string path)
        {
            var r = new AssetBundleCreateRequest { assetBundle = File.Exists(path) ? new AssetBundle { name = Path.GetFileName(path) } : null };
            r.Finish();
            return r;
        }

        public Object LoadAsset(string name) =>
            name == "AssetBundleManifest" ? new AssetBundleManifest { name = name } : Resources.BlankAsset(typeof(GameObject), Path.GetFileNameWithoutExtension(name));

        public AssetBundleRequest LoadAssetAsync(string name)
        {
            var r = new AssetBundleRequest { asset = LoadAsset(name) };
            r.Finish();
            return r;
        }

        public void Unload(bool unloadAllLoadedObjects) => m_destroyed = true;
    }

    public class AssetBundleCreateRequest : AsyncOperation
    {
        public AssetBundle assetBundle { get; internal set; }
    }

    public class AssetBundleRequest : AsyncOperation
    {
        public Object asset { get; internal set; }
    }

    public class AssetBundleManifest : Object
    {
        public Hash128 GetAssetBundleHash(string assetBundleName) => new Hash128(assetBundleName);
    }

    public struct Hash128
    {
        readonly string m_hex;
        internal Hash128(string of) { m_hex = Convert.ToHexString(MD5.HashData(Encoding.UTF8.GetBytes(of))).ToLowerInvariant(); }
        public override string ToString() => m_hex ?? new string('0', 32);
    }
}
