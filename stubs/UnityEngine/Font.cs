// Stand-in for UnityEngine's Font, FontStyle, TextAnchor and UIVertex (the Unity engine can't be had here): text
// settings and mesh vertices are kept; nothing is drawn.
namespace UnityEngine
{
    public class Font : Object { }

    public enum FontStyle { Normal, Bold, Italic, BoldAndItalic }

    public enum TextAnchor { UpperLeft, UpperCenter, UpperRight, MiddleLeft, MiddleCenter, MiddleRight, LowerLeft, LowerCenter, LowerRight }

    public struct UIVertex
    {
        public Vector3 position;
        public Color32 color;
        public Vector2 uv0;
    }
}
