using System;
using UnityEngine;

/// <summary>
/// The game's logger: forwards to the engine log while enable is on (GameSetting.Debuglog).
/// </summary>
public static class Debuger
{
    public static bool enable = true;

    public static void Log(object message)
    {
        if (enable) Debug.Log(message);
    }

    public static void LogWarning(object message)
    {
        if (enable) Debug.LogWarning(message);
    }

    public static void LogError(object message)
    {
        if (enable) Debug.LogError(message);
    }

    public static void LogException(Exception e)
    {
        if (enable) Debug.LogException(e);
    }
}
