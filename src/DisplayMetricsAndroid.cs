using UnityEngine;

/// <summary>
/// The display's size in pixels (Android's DisplayMetrics; elsewhere the screen's).
/// </summary>
public static class DisplayMetricsAndroid
{
    public static int WidthPixels
    {
        get { return Screen.width; }
    }

    public static int HeightPixels
    {
        get { return Screen.height; }
    }
}
