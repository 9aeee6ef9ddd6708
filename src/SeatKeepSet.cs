/*
 * Shows one kept seat's machine number, rate and time left, and lets the player act on it. Open
 * fills the view and starts a repeating timer that hides the panel once the end time has passed.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class SeatKeepSet : MonoBehaviour
{
    public Text machineNum;
    public Text Time;
    public Text RatioText;
    public Button button;
    public SeatList seatList;
    /// <summary>
    /// Set by Open. OnClick and TimeUpdate both read it, so Open must run before either of them.
    /// </summary>
    private SimpleKeepData data;

    public void OnClick()
    {
        UIManager.instance.SetWaitingUIshow(true);
        seatList.seatListData.DoSeat(this.data.seatid, false);
    }

    /// <summary>
    /// Shows a kept seat and counts down to its end, once a second.
    /// </summary>
    public void Open(SimpleKeepData data)
    {
        this.data = data;
        machineNum.text = data.machineid.ToString();
        RatioText.text = data.gainRateID.ToString();
        gameObject.SetActive(true);
        // Cancelling first stops a second call to Open from stacking a second repeating timer.
        CancelInvoke("TimeUpdate");
        InvokeRepeating("TimeUpdate", 0f, 1f);
    }

    private void TimeUpdate()
    {
        DateTime overTime = TimerManager.instance.transDateTime(data.overtime, LoginConfig.localTimeZone, 10000);
        if(DateTime.Compare(overTime,User.instance.Game2LocalTime)>0)
        {
            TimeSpan timeSpan = overTime - User.instance.Game2LocalTime;
            // TimeSpan.Hours only runs from 0 to 23, so 26 hours left shows as 02.
            Time.text = timeSpan.Hours.ToString("00") + ":" + timeSpan.Minutes.ToString("00") + ":" + timeSpan.Seconds.ToString("00");
        }
        else
        {
            CancelInvoke("TimeUpdate");
            gameObject.SetActive(false);
        }
    }
}
