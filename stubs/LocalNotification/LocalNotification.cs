// Stand-in for the Android local-notification plug-in (native, not to be had here): with no device there is
// nothing to schedule, so sending and cancelling do nothing.
using UnityEngine;

public static class LocalNotification
{
    public static void SendNotification(int id, long delayMs, string title, string message, Color32 bgColor, bool sound = true, bool vibrate = true, bool lights = true)
    {
    }

    public static void CancelNotification(int id)
    {
    }
}
