// Stand-in for UnityEngine's device-only services (the Unity engine can't be had here): this is not an Android
// device, so AndroidJavaClass/AndroidJavaObject throw as the engine does off Android; the on-screen keyboard keeps
// its text; the asset cache reports its disk space and clears nothing; immediate-mode GUI draws nothing.
using System;
using System.IO;

namespace UnityEngine
{
    public class AndroidJavaObject : IDisposable
    {
        public AndroidJavaObject(string className, params object[] args) => throw new Exception("JNI: Init'd AndroidJavaObject with null ptr!");
        internal AndroidJavaObject() { }
        public T Call<T>(string methodName, params object[] args) => default;
        public void Call(string methodName, params object[] args) { }
        public T CallStatic<T>(string methodName, params object[] args) => default;
        public T GetStatic<T>(string fieldName) => default;
        public void Dispose() { }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) => throw new Exception("JNI: Init'd AndroidJavaClass with null ptr!");
    }

    public sealed class TouchScreenKeyboard
    {
        public string text { get; set; }
        public static TouchScreenKeyboard Open(string text) => new TouchScreenKeyboard { text = text };
    }

    public static class Caching
    {
        static DriveInfo Drive => new DriveInfo(Path.GetPathRoot(Path.GetFullPath(Application.persistentDataPath)));
        public static long maximumAvailableDiskSpace => Drive.TotalSize;
        public static long spaceFree => Drive.AvailableFreeSpace;
        public static long spaceOccupied => 0;
        public static bool ClearCache() => true;
    }

    public static class GUILayout
    {
        public static void Label(string text) { }
        public static bool Button(string text) => false;
        public static void BeginVertical() { }
    }
}
