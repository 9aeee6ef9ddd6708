// Stand-in for UnityEngine.UI's graphics (the Unity engine can't be had here): Graphic, Text, Image, RawImage,
// Mask, the mesh effects (BaseMeshEffect, Shadow, Outline), VertexHelper and CanvasScaler. Nothing is drawn: they keep the values the game sets and reads; a graphic without a material
// answers the shared default one, as in the engine; mesh members hold data.
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public abstract class Graphic : UIBehaviour
    {
        static Material s_DefaultMaterial;
        Material m_Material;
        Color m_Color = Color.white;

        public virtual Color color { get => m_Color; set => m_Color = value; }
        public virtual Material material { get => m_Material != null ? m_Material : s_DefaultMaterial ??= new Material(Shader.Find("UI/Default")); set => m_Material = value; }
        public bool raycastTarget { get; set; } = true;
        public RectTransform rectTransform => transform as RectTransform ?? gameObject.AddComponent<RectTransform>();
    }

    public abstract class MaskableGraphic : Graphic
    {
        public bool maskable { get; set; } = true;
    }

    public class Text : MaskableGraphic, ILayoutElement
    {
        static readonly Regex s_Tags = new("<[^>]*>");
        string m_Text = "";

        public virtual string text { get => m_Text; set => m_Text = value ?? ""; }
        public Font font { get; set; }
        public int fontSize { get; set; } = 14;
        public FontStyle fontStyle { get; set; }
        public float lineSpacing { get; set; } = 1;

        // No font is rendered: a character is half the font size wide (a full one for CJK), rich-text tags take no room.
        string[] Lines => s_Tags.Replace(m_Text, "").Split('\n');
        float Width(string line) { float w = 0; foreach (char c in line) w += c < 0x2E80 ? 0.5f : 1f; return w * fontSize; }
        public virtual float minWidth => 0;
        public virtual float minHeight => 0;
        public virtual int layoutPriority => 0;
        public virtual float preferredWidth { get { float w = 0; foreach (var l in Lines) w = Math.Max(w, Width(l)); return w; } }
        public virtual float preferredHeight
        {
            get
            {
                if (m_Text.Length == 0) return 0;
                float wrap = rectTransform.rect.width;
                int n = 0;
                foreach (var l in Lines) n += wrap > 0 ? Math.Max(1, (int)Math.Ceiling(Width(l) / wrap)) : 1;
                return n * fontSize * lineSpacing;
            }
        }
    }

    public class Image : MaskableGraphic
    {
        public enum Type { Simple, Sliced, Tiled, Filled }

        [SerializeField] Sprite m_Sprite;
        Sprite m_OverrideSprite;
        float m_FillAmount = 1;

        public Sprite sprite { get => m_Sprite; set => m_Sprite = value; }
        public Sprite overrideSprite { get => m_OverrideSprite != null ? m_OverrideSprite : m_Sprite; set => m_OverrideSprite = value; }
        public Type type { get; set; }
        public float fillAmount { get => m_FillAmount; set => m_FillAmount = Mathf.Clamp01(value); }

        public void SetNativeSize()
        {
            var s = overrideSprite;
            if (s == null) return;
            rectTransform.anchorMax = rectTransform.anchorMin;
            rectTransform.sizeDelta = new Vector2(s.rect.width, s.rect.height);
        }
    }

    public class RawImage : MaskableGraphic
    {
        public Texture texture { get; set; }
    }

    public class Mask : UIBehaviour { }

    public class CanvasScaler : UIBehaviour
    {
        public Vector2 referenceResolution { get; set; } = new Vector2(800, 600);
        public float matchWidthOrHeight { get; set; }
    }

    public abstract class BaseMeshEffect : UIBehaviour
    {
        public abstract void ModifyMesh(VertexHelper vh);
    }

    public class Shadow : BaseMeshEffect
    {
        public Color effectColor { get; set; } = new Color(0, 0, 0, 0.5f);
        public Vector2 effectDistance { get; set; } = new Vector2(1, -1);
        public override void ModifyMesh(VertexHelper vh) { }
    }

    public class Outline : Shadow { }

    public class VertexHelper
    {
        readonly List<UIVertex> m_Verts = new();
        readonly List<int> m_Indices = new();

        public void Clear() { m_Verts.Clear(); m_Indices.Clear(); }
        public void AddTriangle(int idx0, int idx1, int idx2) { m_Indices.Add(idx0); m_Indices.Add(idx1); m_Indices.Add(idx2); }
        // Replaces the mesh with the stream, three vertices to a triangle.
        public void AddUIVertexTriangleStream(List<UIVertex> verts)
        {
            Clear();
            foreach (var v in verts) { m_Indices.Add(m_Verts.Count); m_Verts.Add(v); }
        }
    }
}
