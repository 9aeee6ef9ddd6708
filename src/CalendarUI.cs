/*
 * Runs a date picker built from three scrolling columns for year, month and day, each filled with
 * CalendarDateItem rows. InitCalendar looks up the child objects, wires the buttons and loads the
 * row prefab, so it must run before SetTimeToOpenUI opens the picker. Opening builds the year and
 * month columns once, rebuilds the day column for the selected month, and scrolls each column to
 * the selected date. While the picker is open, Update waits for scrolling to settle and then
 * rereads the centred rows, rebuilding the day column when the year or month changes. Confirm
 * parses the centred rows into a DateTime, hands it to PlayerInfoUI and to the optional callback,
 * then hides the picker.
 */
using System;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;


[SerializeField]
public class CalendarUI : MonoBehaviour
{
    private const int m_YearMinLimit = 2010;
    private DateTime m_SelectDateTime;
    private int m_Year;
    private int m_Month;
    private int m_Day;
    private GameObject m_YearContent;
    private GameObject m_MonthContent;
    private GameObject m_DayContent;
    private GameObject m_CalendarPrefab;
    private GameObject m_ConfirmBtn;
    private GameObject m_CancelBtn;
    private GameObject m_Mask;
    private InfiniteScroll m_YearScroll;
    private InfiniteScroll m_MonthScroll;
    private InfiniteScroll m_DayScroll;
    private Text m_YearScrollText;
    private Text m_MonthScrollText;
    private Text m_DayScrollText;

    /// <summary>
    /// Callback supplied by SetTimeToOpenUI; ConfirmBtn calls it once and then clears it, so each
    /// opening needs its own callback.
    /// </summary>
    private Action<DateTime> m_OK_BtnBackBunc;
    /// <summary>
    /// Set while any column is being dragged, and cleared once CheckNewDate has run, so the date is
    /// reread only once per drag.
    /// </summary>
    private bool m_CheckNewDate;

    public void InitCalendar()
    {
        // Closing through this button also removes the Esc handler that SetTimeToOpenUI
        // registered, matching HideCalendarUI.
        EventListener.Get(transform.Find("CloseBtn").gameObject).Add((e) => {
            gameObject.SetActive(false);
            HotKeyManager.Escmanger.Remove(gameObject.GetComponent<CalendarUI>().SwitchUI);
        }, EventTriggerType.PointerClick);

        this.m_YearContent = transform.Find("Date/Year/Viewport/Content").gameObject;
        this.m_MonthContent = transform.Find("Date/Month/Viewport/Content").gameObject;
        this.m_DayContent = transform.Find("Date/Day/Viewport/Content").gameObject;
        this.m_ConfirmBtn = transform.Find("ConfirmBtn").gameObject;
        this.m_CancelBtn = transform.Find("CancelBtn").gameObject;
        this.m_Mask = transform.Find("Mask").gameObject;
        this.m_YearScroll = transform.Find("Date/Year").GetComponent<InfiniteScroll>();
        this.m_MonthScroll = transform.Find("Date/Month").GetComponent<InfiniteScroll>();
        this.m_DayScroll = transform.Find("Date/Day").GetComponent<InfiniteScroll>();
        this.m_YearScrollText = this.m_YearScroll.GetComponent<Text>();
        this.m_MonthScrollText = this.m_MonthScroll.GetComponent<Text>();
        this.m_DayScrollText = this.m_DayScroll.GetComponent<Text>();
        // The picker starts on the game's local date until SetTimeToOpenUI supplies another one.
        this.m_SelectDateTime = User.instance.Game2LocalTime;
        this.m_Year = User.instance.Game2LocalTime.Year;
        this.m_Month = User.instance.Game2LocalTime.Month;
        this.m_Day = User.instance.Game2LocalTime.Day;
        EventTriggerListener.Get(this.m_ConfirmBtn).onClick += this.ConfirmBtn;
        ButtonEffectSoundListener.SetButtonSound(this.m_ConfirmBtn,EffectSound.UI_Close,EffectSound.None);
        EventTriggerListener.Get(this.m_CancelBtn).onClick += this.HideCalendarUI;
        ButtonEffectSoundListener.SetButtonSound(this.m_CancelBtn, EffectSound.UI_Close, EffectSound.None);
        EventTriggerListener.Get(this.m_Mask).onClick += this.HideCalendarUI;
        ButtonEffectSoundListener.SetButtonSound(this.m_Mask, EffectSound.UI_Close, EffectSound.None);
        this.m_CalendarPrefab = (ResourceCenter.instance.getResource("CalendarDate", ".prefab", "Prefabs/UI/") as GameObject);
    }

    private void Update()
    {
        if (this.m_YearScroll.isDraging || this.m_MonthScroll.isDraging || this.m_DayScroll.isDraging)
        {
            this.m_CheckNewDate = true;
        }
        else
        {
            // The check waits until no column is dragging and none is still snapping into place,
            // so the centred rows it reads are final.
            if (this.m_CheckNewDate && !this.m_YearScroll.isScrollFixing && !this.m_MonthScroll.isScrollFixing && !this.m_DayScroll.isScrollFixing)
            {
                this.m_CheckNewDate = false;
                this.CheckNewDate();
            }
        }
    }
    /// <summary>
    /// An empty centre text means a padding row is centred, so that column keeps its last value. A
    /// change of year or month rebuilds the day column because the number of days can change, for
    /// example February 2024 to February 2023.
    /// </summary>
    public void CheckNewDate()
    {
        if (this.m_YearScroll.centerItem.GetComponent<Text>().text != string.Empty && this.m_YearScroll.centerItem.GetComponent<Text>().text != this.m_Year.ToString())
        {
            this.m_Year = Convert.ToInt32(this.m_YearScroll.centerItem.GetComponent<Text>().text);
            this.UpdateDayCount();
        }
        if (this.m_MonthScroll.centerItem.GetComponent<Text>().text != string.Empty && this.m_MonthScroll.centerItem.GetComponent<Text>().text != this.m_Month.ToString())
        {
            this.m_Month = Convert.ToInt32(this.m_MonthScroll.centerItem.GetComponent<Text>().text);
            this.UpdateDayCount();
        }
        if (this.m_DayScroll.centerItem.GetComponent<Text>().text != string.Empty && this.m_DayScroll.centerItem.GetComponent<Text>().text != this.m_Day.ToString())
        {
            this.m_Day = Convert.ToInt32(this.m_DayScroll.centerItem.GetComponent<Text>().text);
        }
    }
    /// <summary>
    /// Rebuilds the day column for the current year and month, with two extra rows as blank
    /// padding. A day past the new month's end is clamped, so 31 March followed by a move to April
    /// becomes day 30 and index 29. Moving the scroll position has to wait for OnCalculationDone
    /// because the rebuilt column has not laid out its rows yet.
    /// </summary>
    private void UpdateDayCount()
    {
        this.m_DayScroll.ClearItems();
        int dayCount = this.GetDayCount();
        this.m_DayScroll.Init(this.m_CalendarPrefab.transform as RectTransform, 5, dayCount + 2);
        this.m_DayScroll.CreateItems();
        foreach (Transform transform in this.m_DayContent.transform)
        {
            transform.GetComponent<CalendarDateItem>().Init(0, dayCount, CalendarType.DAY);
        }
        this.m_DayScroll.ReloadAllItemData();
        if (this.m_Day > dayCount)
        {
            this.m_Day = dayCount;
        }
        int firstIndex = this.m_Day - 1;
        this.m_DayScroll.OnCalculationDone += delegate
        {
            this.SetDay(firstIndex);
        };
    }
    /// <summary>
    /// Day d is drawn by row index d in the column, so index d minus 1 is kept and m_Day is set
    /// back to index plus 1.
    /// </summary>
    private void SetDay(int firstIndex)
    {
        this.m_DayScroll.firstItemIndex = firstIndex;
        this.m_Day = firstIndex + 1;
    }
    /// <summary>
    /// Counts the days in the month by stepping one day at a time from the 1st until the month
    /// changes; February 2024 gives 29 and April gives 30.
    /// </summary>
    private int GetDayCount()
    {
        DateTime dateTime = new DateTime(this.m_Year, this.m_Month, 1);
        int num = 0;
        while (dateTime.Month == this.m_Month)
        {
            dateTime = dateTime.AddDays(1.0);
            num++;
        }
        return num;
    }
    /// <summary>
    /// Registered as the Esc handler; it hides the picker only when it is currently shown.
    /// </summary>
    private void SwitchUI()
    {
        if (!gameObject.activeSelf)
            return;
        this.HideCalendarUI(null);
    }

    /// <summary>
    /// Takes the date to preselect and an optional callback, builds and shows the columns, and
    /// registers the Esc handler that HideCalendarUI removes.
    /// </summary>
    public void SetTimeToOpenUI(DateTime dateTime, Action<DateTime> backFunc)
    {
        this.m_SelectDateTime = dateTime;
        this.m_OK_BtnBackBunc = backFunc;
        this.ShowCalendarUI();
        HotKeyManager.Escmanger.Add(this.SwitchUI);
    }
    private void ShowCalendarUI()
    {
        this.InitInfiniteScroll();
        this.gameObject.SetActive(true);
    }
    private void InitInfiniteScroll()
    {
        // The year and month columns keep their rows across openings, so they are built only on
        // first use. The year column has one row for each year after 2010 up to the current one,
        // plus two padding rows; with a current year of 2024 that makes 16 rows.
        if (!this.m_YearScroll.isInited)
        {
            int num = User.instance.Game2LocalTime.Year - 2010;
            this.m_YearScroll.Init(this.m_CalendarPrefab.transform as RectTransform, 5, num + 2);
            this.m_YearScroll.CreateItems();
        }
        if (!this.m_MonthScroll.isInited)
        {
            // Fourteen rows are twelve months plus one blank padding row at each end.
            this.m_MonthScroll.Init(this.m_CalendarPrefab.transform as RectTransform, 5, 14);
            this.m_MonthScroll.CreateItems();
        }
        // Day rows follow the month being opened, so they are rebuilt on every opening.
        this.m_Year = this.m_SelectDateTime.Year;
        this.m_Month = this.m_SelectDateTime.Month;
        this.m_Day = this.m_SelectDateTime.Day;
        // A day column left from an earlier opening is cleared before being built again for the
        // selected month.
        if (this.m_DayScroll.isInited)
        {
            this.m_DayScroll.ClearItems();
        }
        {
            int dayCount = this.GetDayCount();
            this.m_DayScroll.Init(this.m_CalendarPrefab.transform as RectTransform, 5, dayCount + 2);
            this.m_DayScroll.CreateItems();

        }
        this.InitCalendarItem();
    }
    /// <summary>
    /// Gives every row its offset and maximum, then reloads the labels and moves each column to the
    /// selected date. Year y is drawn by row y minus 2010, so with 2024 selected the first index is
    /// 13; month m is drawn by row m, so the first index is m minus 1. The day column is positioned
    /// only after its layout calculation finishes.
    /// </summary>
    private void InitCalendarItem()
    {
        int num = User.instance.Game2LocalTime.Year - 2010;
        foreach (Transform transform in this.m_YearContent.transform)
        {
            transform.GetComponent<CalendarDateItem>().Init(2010, num, CalendarType.YEAR);
        }
        foreach (Transform transform2 in this.m_MonthContent.transform)
        {
            transform2.GetComponent<CalendarDateItem>().Init(0, 12, CalendarType.MONTH);
        }
        foreach (Transform transform3 in this.m_DayContent.transform)
        {
            transform3.GetComponent<CalendarDateItem>().Init(0, this.GetDayCount(), CalendarType.DAY);
        }
        this.m_YearScroll.ReloadAllItemData();
        this.m_MonthScroll.ReloadAllItemData();
        this.m_DayScroll.ReloadAllItemData();
        this.m_YearScroll.firstItemIndex = this.m_SelectDateTime.Year - 2010 - 1;
        this.m_MonthScroll.firstItemIndex = this.m_SelectDateTime.Month - 1;
        this.m_DayScroll.OnCalculationDone += delegate
        {
            this.m_DayScroll.firstItemIndex = this.m_SelectDateTime.Day - 1;
        };
    }
    /// <summary>
    /// The GameObject parameter lets this method be used directly as a click handler for the cancel
    /// button and the mask.
    /// </summary>
    public void HideCalendarUI(GameObject obj = null)
    {
        this.gameObject.SetActive(false);
        HotKeyManager.Escmanger.Remove(this.SwitchUI);
    }
    /// <summary>
    /// Reads the number shown in each centred row, builds the DateTime, and passes it to
    /// PlayerInfoUI.SetSearchDay before calling the stored callback. The picker is hidden last,
    /// after both receivers have the date.
    /// </summary>
    public void ConfirmBtn(GameObject obj)
    {
        this.m_Year = Convert.ToInt32(this.m_YearScroll.centerItem.GetComponent<Text>().text);
        this.m_Month = Convert.ToInt32(this.m_MonthScroll.centerItem.GetComponent<Text>().text);
        this.m_Day = Convert.ToInt32(this.m_DayScroll.centerItem.GetComponent<Text>().text);
        this.m_SelectDateTime = new DateTime(this.m_Year, this.m_Month, this.m_Day);
        PlayerInfoUI playerInfoUI = UIManager.instance.GetUI<PlayerInfoUI>(true);
        playerInfoUI.SetSearchDay(this.m_SelectDateTime);
        if (this.m_OK_BtnBackBunc != null)
        {
            this.m_OK_BtnBackBunc(this.m_SelectDateTime);
            this.m_OK_BtnBackBunc = null;
        }
        this.HideCalendarUI(null);
    }

}
