// Stand-in for UnityEngine's Material and Shader (the Unity engine can't be had here): a material keeps its shader,
// texture, render queue and the properties set on it; nothing is drawn.
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class Shader : Object
    {
        public static Shader Find(string name) => new Shader { name = name };
    }

    public class Material : Object
    {
        readonly Dictionary<string, object> m_props = new Dictionary<string, object>();
        internal Material() { }
        public Material(Shader shader) { this.shader = shader; }

        public Shader shader { get; set; }
        public Texture mainTexture { get; set; }
        public int renderQueue { get; set; } = 3000;
        public Color color { get => m_props.TryGetValue("_Color", out var c) ? (Color)c : Color.white; set => SetColor("_Color", value); }
        public void SetColor(string name, Color value) => m_props[name] = value;
        public void SetFloat(string name, float value) => m_props[name] = value;
        public void SetTexture(string name, Texture value) => m_props[name] = value;
        public void SetTextureOffset(string name, Vector2 value) => m_props[name + "_ST"] = value;
    }
}
