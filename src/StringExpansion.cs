using UnityEngine;

public static class StringExpansion
{
    /// <summary>
    /// "rrggbb" or "rrggbbaa" (hex, no '#') to a colour; without alpha it is opaque.
    /// </summary>
    public static Color ToColor(this string hex)
    {
        uint v = System.Convert.ToUInt32(hex, 16);
        if (hex.Length <= 6)
        {
            v = (v << 8) | 0xff;
        }
        return new Color((v >> 24) / 255f, (v >> 16 & 0xff) / 255f, (v >> 8 & 0xff) / 255f, (v & 0xff) / 255f);
    }
}
