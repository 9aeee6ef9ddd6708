/*
 * Gives a static push-notification API whose methods do no work: void methods return at once, bool
 * methods report false, the activity lookup returns null and the group data is an empty string.
 */
using System;
using UnityEngine;


namespace Assets.Script
{
    class PushNotifyService
    {
        static string receiverName = "tw.push.PhoneStartReceiver";
        static string intentName = "tw.push.NotifyReceiveIntent";
        static string unityActivityName = "com.unity3d.player.UnityPlayer";
        static string iAIDLClientName = "tw.push.IAIDLClient";

        public static void startService()
        {
        }


        public static bool setPushOption(string playerid, string url, bool isblock, bool isCloseGroupAudio, string audioname)
        {
            // Reports false on every call, so callers always see the option as not applied.
            return false;
        }

        public static bool isServiceStart()
        {
            // Reports the service as not started on every call.
            return false;
        }

        public static void resetUniqueNumber()
        {
        }

        public static void destoryService()
        {
        }

        public static bool setAlertAudio(string name)
        {
            return false;
        }

        public static AndroidJavaObject getCurrnetActivity()
        {
            // Returns null, so any caller must cope with having no activity.
            return null;
        }


        public static bool saveGroupAudio(string groupid, bool isClose)
        {
            return false;
        }

        public static String getGroupData(bool refresh)
        {
            // Returns an empty string, not null.
            return string.Empty;
        }

        public static bool removeGroup(string groupid)
        {
            return false;
        }
    }
}
