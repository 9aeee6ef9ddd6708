/*
 * Builds the game hall lobby with one button per hall type. Each button is rewired from the
 * server's hall options to request a seat, the tiered halls are locked by level, and the activity
 * hall opens only during listed sessions. setInfo walks the options and, for the activity hall,
 * stores the fixed and extra session lists that setActivityTime turns into time lines, button
 * state and a countdown. CountDown runs once a second through InvokeRepeating, sharing mSec and
 * CountDownToOpen with setActivityTime, and at zero it restores the base info text and re-runs
 * setActivityTime for both lists. OnEnable and OnDisable send a seat-update page request, page 1
 * when shown and page 0 when hidden.
 */
using DG.Tweening;
using Sirenix.OdinInspector;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

//FNBO大廳
public class Quanotra_Gamehall : MonoBehaviour
{
    /// <summary>
    /// Serialized per-hall widgets. setInfo writes HallType and NeddLV straight into these fields,
    /// which persists because they are fields of this class and not local copies of the struct.
    /// </summary>
    [SerializeField]
    Quanotra_GamegHallBtn HALL_GM, HALL_ACTIVITY, HALL_100, HALL_500, HALL_1000, HALL_2000, HALL_5000;
    /// <summary>
    /// Shows the remaining time while a session is open and the closed text (string 6010015)
    /// otherwise.
    /// </summary>
    public Text mTimer;
    /// <summary>
    /// Timer icon, visible only while counting down to a session's close.
    /// </summary>
    public Image mTimer_Image;

    /// <summary>
    /// Filled in Awake with copies of the hall structs, because Quanotra_GamegHallBtn is a value
    /// type, so later writes to the fields above do not show up in this list.
    /// </summary>
    private List<Quanotra_GamegHallBtn> HallBtnList;
    private List<QuanotraHallOption> m_hallOptions;

    // 活動時間段(固定的時段)
    private List<GameActivityTimeContainer> m_ActivityTimes;

    // 額外活動時間段(server返回的時間)
    private List<GameActivityTimeContainer> m_ExtraActivityTimes;
    // true: count down to opening, false: count down to closing
    bool CountDownToOpen;

    /// <summary>
    /// Seconds left in the current countdown, decremented by one per CountDown tick;
    /// CountDownToOpen says whether it counts to an opening or a closing.
    /// </summary>
    double mSec;

    // Activity hall text before any session lines are appended.
    string m_ActivityInfoBase = string.Empty;

    void Awake()
    {
        HallBtnList = new List<Quanotra_GamegHallBtn> { HALL_GM, HALL_ACTIVITY, HALL_100, HALL_500, HALL_1000, HALL_2000, HALL_5000 };
        HALL_GM.mbtn.gameObject.SetActive(false);//FNBO目前沒有GM場，先隱藏
    }

    public void setInfo(List<QuanotraHallOption> hallOptions)
    {
        // Stops any countdown left from an earlier call so the activity case below rebuilds the
        // session state from scratch.
        if (IsInvoking()) CancelInvoke();

        // The GM button stays hidden unless an option of type HALL_GM is present.
        HALL_GM.mbtn.gameObject.SetActive(false);

        int grandPrixAmount = 0;
        ItemData currencyType;
        string ItemDataName = string.Empty;

        for (int i = 0; i < hallOptions.Count; i++)
        {
            switch (hallOptions[i].getHalltype())
            {
                case "HALL_GM":
                    HALL_GM.mbtn.gameObject.SetActive(true);
                    // Listeners are cleared first so calling setInfo again does not stack handlers
                    // and send several seat requests per click.
                    HALL_GM.mbtn.onClick.RemoveAllListeners();
                    HALL_GM.HallType = hallOptions[i].getHalltype();
                    // The handler reads HALL_GM.HallType from the field at click time, so it sees
                    // whatever value the field holds then.
                    HALL_GM.mbtn.onClick.AddListener(() =>
                    {
                        DoSeat(HALL_GM.HallType);
                        AudioManager.instance.EffectSound_Play(140005);
                    });
                    break;
                case "HALL_ACTIVITY":
                    // Starts in the closed state; setActivityTime switches the hall on if a
                    // session is running now.
                    mTimer_Image.gameObject.SetActive(false);
                    mTimer.text = StringTable_AMFConfig.instance.GetString(6010015);
                    HALL_ACTIVITY.mbtn.interactable = false;
                    HALL_ACTIVITY.mImage.gameObject.transform.DOKill();
                    HALL_ACTIVITY.mImage.GetComponent<ButtonEx>().interactable = false;
                    // Overwriting Info also drops session lines appended by an earlier call, and
                    // this text is kept as the base that CountDown restores before rebuilding the
                    // lines.
                    HALL_ACTIVITY.Info.text = string.Format(StringTable_AMFConfig.instance.GetString(6010010), hallOptions[i].getBiggestPrizeGoldCoin().ToString("N0"));
                    m_ActivityInfoBase = HALL_ACTIVITY.Info.text;
                    HALL_ACTIVITY.mbtn.onClick.RemoveAllListeners();
                    HALL_ACTIVITY.HallType = hallOptions[i].getHalltype();
                    HALL_ACTIVITY.mbtn.onClick.AddListener(() =>
                    {
                        DoSeat(HALL_ACTIVITY.HallType);
                        AudioManager.instance.EffectSound_Play(140005);

                    });
                    var tmp_getGameActivitySettings = hallOptions[i].getGameActivitySettings();
                    // Without settings, the lists from a previous call are kept and reused.
                    if (tmp_getGameActivitySettings != null)
                    {
                        m_ActivityTimes = hallOptions[i].getGameActivitySettings().getActivityTimes();
                        m_ExtraActivityTimes = hallOptions[i].getGameActivitySettings().getExtraActivityTimes();
                    }

                    // Fixed sessions are evaluated first. If one is running, its countdown makes
                    // the extra call skip its closed-state reset and start no countdown to an
                    // opening, though an extra session running now still replaces it.
                    setActivityTime(
                        m_ActivityTimes
                    );

                    setActivityTime(
                        m_ExtraActivityTimes, true
                    );
                    break;

                case "HALL_100":
                    // The level must be stored before CheckIsOpen reads it to lock or unlock the
                    // button.
                    HALL_100.NeddLV = hallOptions[i].getEnterHallLevel();
                    CheckIsOpen(HALL_100.mbtn, HALL_100.mImage, HALL_100.mImage_Text, HALL_100.NeddLV, HALL_100.m_Farm);
                    HALL_100.mbtn.onClick.RemoveAllListeners();
                    HALL_100.HallType = hallOptions[i].getHalltype();
                    HALL_100.mbtn.onClick.AddListener(() =>
                    {
                        DoSeat(HALL_100.HallType);
                        AudioManager.instance.EffectSound_Play(140005);
                    });
                    grandPrixAmount = 100;
                    currencyType = ItemBoxController.Instance.GetItem("QUANOTRA_VOUCHER_100");
                    ItemDataName = currencyType.getItemName();
                    HALL_100.Info.text = string.Format(StringTable_AMFConfig.instance.GetString(6010014), hallOptions[i].getBiggestPrizeGoldCoin().ToString("N0"));

                    break;

                case "HALL_500":
                    HALL_500.NeddLV = hallOptions[i].getEnterHallLevel();
                    CheckIsOpen(HALL_500.mbtn, HALL_500.mImage, HALL_500.mImage_Text, HALL_500.NeddLV, HALL_500.m_Farm);
                    HALL_500.mbtn.onClick.RemoveAllListeners();
                    HALL_500.HallType = hallOptions[i].getHalltype();
                    HALL_500.mbtn.onClick.AddListener(() =>
                    {
                        DoSeat(HALL_500.HallType);
                        AudioManager.instance.EffectSound_Play(140005);

                    });
                    grandPrixAmount = 500;
                    currencyType = ItemBoxController.Instance.GetItem("QUANOTRA_VOUCHER_500");
                    ItemDataName = currencyType.getItemName();
                    HALL_500.Info.text = string.Format(StringTable_AMFConfig.instance.GetString(6010014), hallOptions[i].getBiggestPrizeGoldCoin().ToString("N0"));

                    break;

                case "HALL_1000":
                    HALL_1000.NeddLV = hallOptions[i].getEnterHallLevel();
                    CheckIsOpen(HALL_1000.mbtn, HALL_1000.mImage, HALL_1000.mImage_Text, HALL_1000.NeddLV, HALL_1000.m_Farm);
                    HALL_1000.mbtn.onClick.RemoveAllListeners();
                    HALL_1000.HallType = hallOptions[i].getHalltype();
                    HALL_1000.mbtn.onClick.AddListener(() =>
                    {
                        DoSeat(HALL_1000.HallType);
                        AudioManager.instance.EffectSound_Play(140005);
                    });
                    grandPrixAmount = 1000;
                    currencyType = ItemBoxController.Instance.GetItem("QUANOTRA_VOUCHER_1000");
                    ItemDataName = currencyType.getItemName();
                    HALL_1000.Info.text = string.Format(StringTable_AMFConfig.instance.GetString(6010014), hallOptions[i].getBiggestPrizeGoldCoin().ToString("N0"));

                    break;

                case "HALL_2000":
                    HALL_2000.NeddLV = hallOptions[i].getEnterHallLevel();
                    CheckIsOpen(HALL_2000.mbtn, HALL_2000.mImage, HALL_2000.mImage_Text, HALL_2000.NeddLV, HALL_2000.m_Farm);
                    HALL_2000.mbtn.onClick.RemoveAllListeners();
                    HALL_2000.HallType = hallOptions[i].getHalltype();
                    HALL_2000.mbtn.onClick.AddListener(() =>
                    {
                        DoSeat(HALL_2000.HallType);
                        AudioManager.instance.EffectSound_Play(140005);
                    });
                    grandPrixAmount = 2000;
                    currencyType = ItemBoxController.Instance.GetItem("QUANOTRA_VOUCHER_2000");
                    ItemDataName = currencyType.getItemName();
                    HALL_2000.Info.text = string.Format(StringTable_AMFConfig.instance.GetString(6010014), hallOptions[i].getBiggestPrizeGoldCoin().ToString("N0"));

                    break;

                case "HALL_5000":
                    HALL_5000.NeddLV = hallOptions[i].getEnterHallLevel();
                    CheckIsOpen(HALL_5000.mbtn, HALL_5000.mImage, HALL_5000.mImage_Text, HALL_5000.NeddLV, HALL_5000.m_Farm);
                    HALL_5000.mbtn.onClick.RemoveAllListeners();
                    HALL_5000.HallType = hallOptions[i].getHalltype();
                    HALL_5000.mbtn.onClick.AddListener(() =>
                    {
                        DoSeat(HALL_5000.HallType);
                        AudioManager.instance.EffectSound_Play(140005);
                    });
                    grandPrixAmount = 5000;
                    currencyType = ItemBoxController.Instance.GetItem("QUANOTRA_VOUCHER_5000");
                    ItemDataName = currencyType.getItemName();
                    HALL_5000.Info.text = string.Format(StringTable_AMFConfig.instance.GetString(6010014), hallOptions[i].getBiggestPrizeGoldCoin().ToString("N0"));

                    break;
            }
        }
    }

    /// <summary>
    /// DoSeat
    /// </summary>
    public void DoSeat(string halltype, string seatID = null)
    {
        // Hot keys are blocked for the seat attempt; only the free-player path clears the flag
        // again here.
        HotKeyManager.CloseSystemHotKey = true;
        // Free players get a message box (string 6010016) and no seat request.
        if (User.instance.userData.IsFreePlayer())
        {
            var box = UIManager.instance.GetUI<MessageBoxUI>(true);
            box.ShowSystemWindow(StringTable_AMFConfig.instance.GetString(6010016), MessageBoxType.BOX_OK, null, null, null, null, false, null, true);
            HotKeyManager.CloseSystemHotKey = false;
            return;
        }
        // The hall type is recorded in User.GameType before the request, and OnDisable later sends
        // this same value.
        UIManager.instance.SetWaitingUIshow(true, 0);
        User.instance.GameType = halltype;
        InstanceMaker<DoSeatManager>.Instance.DoSeat<QuanotraUI, SDMFNBODoSeatResponse>(MessageTypeID.SDM_QUANOTRA_DOSEAT_BACK, -1, seatID);
    }

    /// <summary>
    /// Appends one time-range line per session in list to the activity info and sets the button
    /// state and CountDown from the sessions it finds. Started and unended sessions enable the
    /// button and count down to the close. Future sessions count down to the opening only when no
    /// countdown is running. Ended sessions just get a plain line, and a null or empty list changes
    /// nothing.
    /// </summary>
    private void setActivityTime(List<GameActivityTimeContainer> list, bool isExtraActivity = false)
    {
        if (list == null || list.Count == 0)
            return;

        // The reset runs only when nothing is counting down, so the second call for extra sessions
        // does not undo an open state set by the first call.
        if (!IsInvoking())
        {
            mTimer_Image.gameObject.SetActive(false);
            HALL_ACTIVITY.mbtn.interactable = false;
            HALL_ACTIVITY.mImage.gameObject.transform.DOKill();
            HALL_ACTIVITY.mImage.GetComponent<ButtonEx>().interactable = false;
            mTimer.text = StringTable_AMFConfig.instance.GetString(6010015);
        }

        DateTime showFromTime = DateTime.Now;
        DateTime showToTime = DateTime.Now;
        string showStr_H_m_From = string.Empty;
        string showStr_H_m_To = string.Empty;

        for (int i = 0; i < list.Count; i++)
        {
            var bActive = false;
            double FromSecond = 0, ToSecond = 0;
            if (!isExtraActivity)
            {
                // Fixed times are hhmm numbers and the custom format inserts the colon, e.g. 930
                // becomes "09:30" and 1400 becomes "14:00".
                showStr_H_m_From = string.Format("{0:00:00}", list[i].getFrom());

                // The end is stepped back one minute so it stays a valid time: 1500 gives 1500 -
                // 41 = 1459 ("14:59"), 1430 gives 1429 ("14:29"), while 1500 - 1 would give the
                // invalid 1499.
                long localFrom = list[i].getTo();

                // on a full hour step back to the previous hour's last minute, else one minute back
                showStr_H_m_To = string.Format("{0:00:00}", (localFrom % 100 == 0) ? localFrom - 41 : localFrom - 1);

                // Sessions are placed on the current server calendar day; the "year/month/day "
                // prefix is parsed together with the hh:mm part.
                string DateTimeHeader = string.Format("{0}/{1}/{2} ", User.instance.Game2ServerTime.Year, User.instance.Game2ServerTime.Month, User.instance.Game2ServerTime.Day);

                string stringDateTimeFrom = DateTimeHeader + showStr_H_m_From;
                string stringDateTimeTo = DateTimeHeader + showStr_H_m_To;

                DateTime serverFrom = DateTime.Parse(stringDateTimeFrom);
                DateTime serverTo = DateTime.Parse(stringDateTimeTo);

                // Converts server-zone times to local-zone times for display only; the seconds
                // below are still measured against server time.
                long localTimeFrom = TimerManager.instance.transLongTime(serverFrom, LoginConfig.serverTimeZone);
                long localTimeTo = TimerManager.instance.transLongTime(serverTo, LoginConfig.serverTimeZone);

                showFromTime = TimerManager.instance.transDateTime(localTimeFrom, LoginConfig.localTimeZone);
                showToTime = TimerManager.instance.transDateTime(localTimeTo, LoginConfig.localTimeZone);
                // Adds back the minute removed above so the shown end is the full boundary, e.g.
                // 14:59 is shown as 15:00.
                showToTime = showToTime.AddMinutes(1);

                // Seconds from the server clock to the start and to the one-minute-early end: with
                // server time 13:00 and a 1400-1500 session these are 3600 and 7140.
                FromSecond = (serverFrom - User.instance.Game2ServerTime).TotalSeconds;
                ToSecond = (serverTo - User.instance.Game2ServerTime).TotalSeconds;
            }
            else
            {
                // Extra sessions come as absolute values converted straight to local time.
                showFromTime = TimerManager.instance.transDateTime(list[i].getFrom(), LoginConfig.localTimeZone, 10000000);
                showToTime = TimerManager.instance.transDateTime(list[i].getTo(), LoginConfig.localTimeZone, 10000000);

                // Only extra sessions starting on today's local date are listed or counted.
                if (showFromTime.Date != DateTime.Now.Date)
                    continue;

                // Subtracting and later re-adding a minute leaves showToTime unchanged; only the
                // hh:mm strings see the earlier end.
                showToTime = showToTime.AddMinutes(-1);

                showStr_H_m_From = string.Format("{0}:{1}",
                        string.Format("{0:00}", showFromTime.Hour),
                        string.Format("{0:00}", showFromTime.Minute)
                    );

                showStr_H_m_To = string.Format("{0}:{1}",
                        string.Format("{0:00}", showToTime.Hour),
                        string.Format("{0:00}", showToTime.Minute)
                    );

                showToTime = showToTime.AddMinutes(1);

                // Extra sessions are measured against local game time rather than server time.
                FromSecond = (showFromTime - User.instance.Game2LocalTime).TotalSeconds;
                ToSecond = (showToTime - User.instance.Game2LocalTime).TotalSeconds;
            }

            // Started and not ended, so count down to closing. For the 1400-1500 example at server
            // time 14:30, FromSecond is -1800 and ToSecond is 1740, so the timer starts at
            // 00:29:00.
            if (FromSecond < 0 && ToSecond > 0)
            {
                mSec = ToSecond;
                HALL_ACTIVITY.mbtn.interactable = true;
                HALL_ACTIVITY.mImage.GetComponent<ButtonEx>().interactable = true;
                HALL_ACTIVITY.mImage.gameObject.transform.localScale = Vector3.one;
                // Pulses the button between scale 1 and 1.1 every half second, looping until
                // DOKill stops it.
                HALL_ACTIVITY.mImage.gameObject.transform.DOScale(new Vector3(1.1f, 1.1f, 1f), 0.5f).SetLoops(-1, LoopType.Yoyo);

                CountDownToOpen = false;

                mTimer_Image.gameObject.SetActive(true);
                // Only hours, minutes and seconds are shown, so spans of a day or more lose the
                // day part.
                TimeSpan ts = TimeSpan.FromSeconds(mSec);

                string H_m_s = string.Format("{0}:{1}:{2}",
                        string.Format("{0:00}", ts.Hours),
                        string.Format("{0:00}", ts.Minutes),
                        string.Format("{0:00}", ts.Seconds)
                     );

                // String 6010009 is shown with the remaining time filled in.
                mTimer.text = string.Format(StringTable_AMFConfig.instance.GetString(6010009), H_m_s);
                if (IsInvoking())
                {
                    // An open session replaces any countdown already running, including one
                    // counting to an opening.
                    CancelInvoke();
                }
                // First tick one second from now, then every second.
                InvokeRepeating("CountDown", 1, 1);
            }
            else if (FromSecond > 0 && ToSecond > 0)
            {
                // Upcoming session: this check keeps only the first one met in list order and
                // leaves any running countdown in place.
                if (!IsInvoking())
                {
                    bActive = true;
                    // Appends the 6010055 line above the highlighted time range of the next
                    // session.
                    HALL_ACTIVITY.Info.text += string.Format("\n<color=#CDFF00>{0}</color>", StringTable_AMFConfig.instance.GetString(6010055));

                    HALL_ACTIVITY.mbtn.interactable = false;
                    HALL_ACTIVITY.mImage.gameObject.transform.DOKill();
                    HALL_ACTIVITY.mImage.GetComponent<ButtonEx>().interactable = false;
                    CountDownToOpen = true;

                    mSec = FromSecond;
                    InvokeRepeating("CountDown", 1, 1);
                }
            }

            // Only the upcoming session that started the countdown gets the highlight colour;
            // running and ended sessions use the plain line.
            if (bActive)
            {
                var showStrFromTo = string.Format(
                    "<size=20>{0}-{1}</size>",
                    showFromTime.ToString("HH:mm"),
                    showToTime.ToString("HH:mm")
                );

                HALL_ACTIVITY.Info.text += string.Format("\n<color=#CDFF00>{0}</color>", showStrFromTo);
            }
            else
            {
                HALL_ACTIVITY.Info.text += string.Format("\n<size=20>{0}-{1}</size>", showFromTime.ToString("HH:mm"), showToTime.ToString("HH:mm"));
            }
        }



    }

    /// <summary>
    /// Ticks once per second from InvokeRepeating, updates the label, and when mSec reaches zero
    /// re-evaluates all sessions.
    /// </summary>
    private void CountDown()
    {
        // Skips a tick that arrives after the invoke was cancelled.
        if (!IsInvoking("CountDown"))
        {
            return;
        }
        mSec -= 1;
        TimeSpan ts = TimeSpan.FromSeconds(mSec);
        string H_m_s = string.Format("{0}:{1}:{2}",
                string.Format("{0:00}", ts.Hours),
                string.Format("{0:00}", ts.Minutes),
                string.Format("{0:00}", ts.Seconds)
             );
        // While counting to an opening, the label keeps the closed text; the remaining time shows
        // only while a session is open.
        if (!CountDownToOpen)
        {
            mTimer_Image.gameObject.SetActive(true);
            mTimer.text = string.Format(StringTable_AMFConfig.instance.GetString(6010009), H_m_s);
        }
        else
        {
            mTimer_Image.gameObject.SetActive(false);
            mTimer.text = StringTable_AMFConfig.instance.GetString(6010015);
        }
        // At zero the info text goes back to the base before both lists are re-run, so session
        // lines are rebuilt rather than duplicated and the next state (open, upcoming or none) is
        // chosen afresh.
        if (mSec <= 0)
        {
            CancelInvoke();
            HALL_ACTIVITY.Info.text = m_ActivityInfoBase;
            setActivityTime(m_ActivityTimes);
            setActivityTime(m_ExtraActivityTimes, true);
        }
    }

    /// <summary>
    /// Locks a hall when the player's level is below its entry level by showing the lock image with
    /// string 6010054 and disabling the button. With level 8 and entry level 10 the hall is locked;
    /// at level 10 it opens.
    /// </summary>
    private void CheckIsOpen(ButtonEx btn, Image image, Text text, int neeedLevel, ButtonEx farm)
    {
        if (User.instance.userData.Level < neeedLevel)
        {
            image.gameObject.SetActive(true);
            text.text = string.Format(StringTable_AMFConfig.instance.GetString(6010054), neeedLevel);
            btn.interactable = false;
        }
        else
        {
            image.gameObject.SetActive(false);
            btn.interactable = true;
        }
    }

    /// <summary>
    /// Cancels any countdown and sends seat-update page 0 for the current hall type and game name.
    /// </summary>
    private void OnDisable()
    {
        if (IsInvoking())
            CancelInvoke();

        CSlotCommonDmSetRecvSeatUpdatePageRequest request = new CSlotCommonDmSetRecvSeatUpdatePageRequest();
        request.setPage(0);
        request.setHalltype(User.instance.GameType);
        request.setGamename(User.instance.GameName);

        Debuger.LogWarning("送了:" + 0);
        MessageHandler.instance.send(MessageTypeID.C_SLOT_COMMON_DM_SET_RECV_SEAT_UPDATE_PAGE_REQUEST, request);
    }
    /// <summary>
    /// Sends the same request with page 1 when the hall is shown.
    /// </summary>
    private void OnEnable()
    {
        CSlotCommonDmSetRecvSeatUpdatePageRequest request = new CSlotCommonDmSetRecvSeatUpdatePageRequest();
        request.setPage(1);
        request.setHalltype(User.instance.GameType);
        request.setGamename(User.instance.GameName);
        Debuger.LogWarning("送了:" + 1);

        MessageHandler.instance.send(MessageTypeID.C_SLOT_COMMON_DM_SET_RECV_SEAT_UPDATE_PAGE_REQUEST, request);

    }
    /// <summary>
    /// Inspector-editable widgets and data for one hall button: NeddLV is the entry level checked
    /// by CheckIsOpen, and HallType is the value passed to DoSeat.
    /// </summary>
    [Serializable]
    public struct Quanotra_GamegHallBtn
    {
        public string HallType;
        public Text HallName;
        public ButtonEx mbtn;
        public Text Info;

        public Image mImage;
        public Text mImage_Text;
        public ButtonEx m_Farm;

        public int NeddLV;
    }
}
