// Stand-in for UnityEngine's Sprite (the Unity engine can't be had here): a texture and the rectangle cut from it;
// a blank sprite covers the whole of a blank texture.
namespace UnityEngine
{
    public sealed class Sprite : Object
    {
        Texture2D m_texture;
        Rect? m_rect;

        public Texture2D texture => m_texture ??= new Texture2D();
        public Rect rect => m_rect ?? new Rect(0, 0, texture.width, texture.height);
        public Rect textureRect => rect;

        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot, float pixelsPerUnit = 100f) =>
            new Sprite { m_texture = texture, m_rect = rect };
    }
}
