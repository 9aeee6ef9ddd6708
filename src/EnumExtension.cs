/*
 * Steps an enum value to the next declared one, wrapping round, so GameMode.WIN32.Next() gives
 * APK.
 */
using System;

public static class EnumExtension
{
    public static T Next<T>(this T src) where T : struct, Enum
    {
        T[] values = (T[])Enum.GetValues(typeof(T));
        int i = Array.IndexOf(values, src) + 1;
        return i == values.Length ? values[0] : values[i];
    }
}
