/*
 * Cancels local notifications when the app starts or resumes, and when it pauses or quits
 * schedules fourteen daily repeats for every LocalNotificationType. Each enum value packs an id in
 * its millions and an HHMMSS time of day in the server's time zone. Server push is turned off on
 * pause or quit and back on when the app resumes.
 */
using System;
using UnityEngine;

public class Notification : MonoBehaviour
{
	private const string CLEAN_NOTIFICATION_KEY = "CLEAN_NOTIFICATION_KEY";
    private const string sServerTimeZone = "sServerTimeZone";
    private const string LocalNotificationTitle = "錢街Online";
	private const int ADayTotalSecond = 86400; 
	private bool tokenSent;

	private void Awake()
	{
        CleanNotification();
	}

	public static void NotificationMessage(LocalNotificationType type, bool isRepeatDay)
    {
        // The integer value 1083015 gives id 1. Its fourteen repeats use ids 1 through 14.
        int id = ((int)type) / 1000000;

        long repeatNotificationFirstDelayTime = GetRepeatNotificationFirstDelayTime(type);

        string strMessage = type.GetStringValue();

		DateTime firstDT = GetFirstDateTime(type);

		Debuger.Log("NotificationMessage() id:" + id + ", DateTime:" + firstDT.ToString() + ", message:" + strMessage + ", delayTime:" + repeatNotificationFirstDelayTime);
		// Each repeat comes one more day (86400 s) after the first delay and is converted to
		// milliseconds. A first delay of 3600 s puts the third repeat at (3600+172800)*1000.
		for (int day = 0; day < 14; ++day)
		{
			LocalNotification.SendNotification(id + day, (repeatNotificationFirstDelayTime + ADayTotalSecond * day) * 1000, LocalNotificationTitle, strMessage, new Color32(0xff, 0x44, 0x44, 255), true, true, true); 
		}
	}

	void OnApplicationPause(bool paused)
    {
		// Pausing schedules the notifications. Resuming clears them and re-enables server push.
		if (paused)
			ApplicationQuitAndPause();
		else
		{
			CleanNotification();
			NotifyCenter.ServerPushNotifySet(true);
		}
	}

	void OnApplicationQuit()
    {
        ApplicationQuitAndPause();
    }

    private void ApplicationQuitAndPause()
    {
		CleanNotification ();
		foreach (LocalNotificationType type in System.Enum.GetValues(typeof(LocalNotificationType)))
            NotificationMessage(type, true);
		NotifyCenter.ServerPushNotifySet (false);
	}

    private void CleanNotification()
    {
        // Only ids 0 through 299 are cancelled.
        for (int i = 0; i < 300; i++)
            LocalNotification.CancelNotification(i);
    }

	public static string GetDeviceToken()
	{
        string strDeviceToken = string.Empty;

		return strDeviceToken;
	}

    /// <summary>
    /// 每天的第一通通知
    /// </summary>
    /// <param name="type"></param>
    /// <returns></returns>
    static long GetRepeatNotificationFirstDelayTime(LocalNotificationType type)
    {
        // 1083015 % 1000000 = 83015, which gives hour 8, minute 30 and second 15.
        int time = ((int)type) % 1000000;

        int hour = (int)(time / 10000);
        int minute = (int)((time - hour * 10000) / 100);
        int second = (int)(time - hour * 10000 - minute * 100);

        DateTime utcDT = DateTime.UtcNow;
		DateTime localDT = DateTime.Now;

        TimeSpan remoteTimeZone = GetRemoteTimeZone();
        TimeSpan localTimeZone = TimeZone.CurrentTimeZone.GetUtcOffset(localDT);

		// Takes the UTC date, sets the server-local time of day, then subtracts the server offset
		// to get the UTC instant. With a server at +8 and 08:30, that gives 00:30.
		DateTime remoteDay = new DateTime(utcDT.Year, utcDT.Month, utcDT.Day, hour, minute, second).Subtract(remoteTimeZone);
        
		// Shifting by the device offset turns it into device-local time.
		DateTime localDay = remoteDay.Add(localTimeZone);

        if (localDay.CompareTo(localDT) < 0)
        {
            // Rounds up to whole days, so a time 2.3 days past moves 3 days ahead and lands at or
            // after now.
            int totalDays = Convert.ToInt32(Math.Ceiling(localDT.Subtract(localDay).TotalDays));

            localDay = localDay.AddDays(totalDays);
        }

        // Convert.ToInt64 rounds the fractional seconds to the nearest whole second.
        long nextSeconds = Convert.ToInt64(localDay.Subtract(localDT).TotalSeconds);

        return nextSeconds;
    }
	
	/// <summary>
	/// Repeats the computation of GetRepeatNotificationFirstDelayTime but returns the moment
	/// itself. Only the log line uses it.
	/// </summary>
	static DateTime GetFirstDateTime(LocalNotificationType type)
    {
		int time = ((int)type) % 1000000;
		
        int hour = (int)(time / 10000);
        int minute = (int)((time - hour * 10000) / 100);
        int second = (int)(time - hour * 10000 - minute * 100);

        DateTime utcDT = DateTime.UtcNow;
		DateTime localDT = DateTime.Now;

        TimeSpan remoteTimeZone = GetRemoteTimeZone();
        TimeSpan localTimeZone = TimeZone.CurrentTimeZone.GetUtcOffset(localDT);

		DateTime remoteDay = new DateTime(utcDT.Year, utcDT.Month, utcDT.Day, hour, minute, second).Subtract(remoteTimeZone);
        
		DateTime localDay = remoteDay.Add(localTimeZone);

        if (localDay.CompareTo(localDT) < 0)
        {
            int totalDays = Convert.ToInt32(Math.Ceiling(localDT.Subtract(localDay).TotalDays));

            localDay = localDay.AddDays(totalDays);
        }
        return localDay;
	}

    /// <summary>
    /// 取得伺服器時區
    /// </summary>
    /// <returns></returns>
    static TimeSpan GetRemoteTimeZone()
    {
        TimeSpan serverTimeZone = TimeSpan.Zero;
        // TimeSpan.Zero counts as unset, so a UTC+0 server falls back to the cached value or the
        // device offset. A known value is cached for later launches.
        if (LoginConfig.serverTimeZone != TimeSpan.Zero)
        {
            serverTimeZone = LoginConfig.serverTimeZone;
            PlayerPrefs.SetString(sServerTimeZone, serverTimeZone.ToString());
        }
        else if (PlayerPrefs.HasKey(sServerTimeZone))
            serverTimeZone = TimeSpan.Parse(PlayerPrefs.GetString(sServerTimeZone));
        else
            serverTimeZone = TimeZone.CurrentTimeZone.GetUtcOffset(DateTime.Now);
        return serverTimeZone;
    }
}
