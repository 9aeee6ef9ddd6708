// Stand-in for UnityEngine's JsonUtility (the Unity engine can't be had here): handed on to Newtonsoft.Json,
// with Unity's rules: public and [SerializeField] fields only, no properties.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;

namespace UnityEngine
{
    public static class JsonUtility
    {
        sealed class Fields : DefaultContractResolver
        {
            protected override List<MemberInfo> GetSerializableMembers(Type t)
            {
                var r = new List<MemberInfo>();
                for (; t != null && t != typeof(object) && t != typeof(Object); t = t.BaseType)
                    r.AddRange(t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                        .Where(f => !f.IsNotSerialized && (f.IsPublic || f.IsDefined(typeof(SerializeField)))));
                return r;
            }

            protected override JsonProperty CreateProperty(MemberInfo m, MemberSerialization ms)
            {
                var p = base.CreateProperty(m, ms);
                p.Readable = p.Writable = true;
                return p;
            }
        }

        static readonly JsonSerializerSettings s_Settings = new JsonSerializerSettings { ContractResolver = new Fields(), ObjectCreationHandling = ObjectCreationHandling.Replace, ReferenceLoopHandling = ReferenceLoopHandling.Ignore };

        public static string ToJson(object obj) => obj == null ? "" : JsonConvert.SerializeObject(obj, s_Settings);
        /// <summary>
        /// Newtonsoft here also reads a top-level JSON array or a dictionary field, where Unity's
        /// JsonUtility rejects a non-object top level and skips dictionaries.
        /// </summary>
        public static T FromJson<T>(string json) => JsonConvert.DeserializeObject<T>(json, s_Settings);
    }
}
