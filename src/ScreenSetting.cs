using System;
using UnityEngine;

/// <summary>
/// The layout size the UI is built for, and the screens (by size or aspect) that need another.
/// </summary>
public class ScreenSetting : ScriptableObject
{
    [Serializable]
    public class DeviceInfo
    {
        public Vector2 CheckSize;
        public Vector2 AspectRatio;
        public Vector2 ShowSize;
        public Vector2 Offset;
        public bool IsFull;
        public bool IsZoom;
        public float Match;
        public MaskType Type;
    }

    public Vector2 DefaultSize;
    public DeviceInfo[] Device;
}
