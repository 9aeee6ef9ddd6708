// Stand-in for UnityEngine's Texture, Texture2D, RenderTexture and ImageConversion (the Unity engine can't be had
// here). Nothing is drawn: a texture keeps its size and the pixels set on it; LoadImage reads the size from the
// PNG or JPEG header (pixels stay blank). A blank texture is 2 by 2.
using System;

namespace UnityEngine
{
    public enum TextureFormat { RGB24 = 3, RGBA32 = 4, DXT5 = 12 }

    public class Texture : Object
    {
        internal int m_width = 2, m_height = 2;
        public int width => m_width;
        public int height => m_height;
    }

    public class Texture2D : Texture
    {
        Color32[] m_pixels;
        internal Texture2D() { }
        public Texture2D(int width, int height, TextureFormat textureFormat, bool mipChain) { m_width = width; m_height = height; }

        public bool Resize(int width, int height) { m_width = width; m_height = height; m_pixels = null; return true; }
        public Color32[] GetPixels32() => (Color32[])(m_pixels ??= new Color32[m_width * m_height]).Clone();
        public void SetPixels32(Color32[] colors)
        {
            if (colors.Length != m_width * m_height) throw new ArgumentException("Array size must be at least width*height");
            m_pixels = (Color32[])colors.Clone();
        }
        public void SetPixels(Color[] colors) => SetPixels32(Array.ConvertAll(colors, c => (Color32)c));
        /// <summary>
        /// Apply does nothing here, since there is no GPU copy to upload to; Unity uploads the
        /// pixels set on the texture.
        /// </summary>
        public void Apply() { }
        /// <summary>
        /// ReadPixels ignores its arguments and leaves the pixels as they were; Unity copies the
        /// area from the active render target into the texture.
        /// </summary>
        public void ReadPixels(Rect source, int destX, int destY, bool recalculateMipMaps) { }
        /// <summary>
        /// EncodeToJPG always throws here; Unity returns the texture encoded as JPG bytes.
        /// </summary>
        public byte[] EncodeToJPG() => throw new NotSupportedException("Nothing is drawn here, so there is no image to encode.");

        internal bool LoadImage(byte[] data)
        {
            if (data == null || data.Length < 24) return false;
            if (data[0] == 0x89 && data[1] == 'P' && data[2] == 'N' && data[3] == 'G')
                return SetSize(BigEndian(data, 16), BigEndian(data, 20));
            if (data[0] != 0xFF || data[1] != 0xD8) return false;
            for (int i = 2; i + 9 < data.Length;)
            {
                if (data[i] != 0xFF) return false;
                byte m = data[i + 1];
                if (m >= 0xC0 && m <= 0xCF && m != 0xC4 && m != 0xC8 && m != 0xCC)
                    return SetSize((data[i + 7] << 8) | data[i + 8], (data[i + 5] << 8) | data[i + 6]);
                i += 2 + ((data[i + 2] << 8) | data[i + 3]);
            }
            return false;
        }

        static int BigEndian(byte[] d, int i) => (d[i] << 24) | (d[i + 1] << 16) | (d[i + 2] << 8) | d[i + 3];
        bool SetSize(int w, int h) { m_width = w; m_height = h; m_pixels = null; return true; }
    }

    public class RenderTexture : Texture
    {
        internal RenderTexture() { }
        public RenderTexture(int width, int height, int depth) { m_width = width; m_height = height; }
    }

    public static class ImageConversion
    {
        public static bool LoadImage(Texture2D tex, byte[] data) => tex.LoadImage(data);
    }
}
