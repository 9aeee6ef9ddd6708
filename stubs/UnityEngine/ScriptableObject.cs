// Stand-in for UnityEngine.ScriptableObject and TextAsset (the Unity engine can't be had here): data assets;
// Resources.Load fills them from the JSON or text files shipped in src/Resources.
using System;
using System.Text;

namespace UnityEngine
{
    public class ScriptableObject : Object
    {
        public static ScriptableObject CreateInstance(Type type) => (ScriptableObject)Activator.CreateInstance(type, true);
    }

    public class TextAsset : Object
    {
        byte[] m_bytes = Array.Empty<byte>();
        public TextAsset() { }
        internal TextAsset(byte[] bytes) { m_bytes = bytes; }
        public string text => Encoding.UTF8.GetString(m_bytes);
        public byte[] bytes => m_bytes;
        public override string ToString() => text;
    }
}
