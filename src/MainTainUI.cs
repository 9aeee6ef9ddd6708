/*
 * Shows a maintenance notice during a time window fetched from a remote JSON file. Enabling the
 * component starts a fetch whose callback decides one of three cases: the window is ahead, so a
 * check is scheduled for its start; the window is open, so the page and a countdown are shown; or
 * the window is over, so the page is closed. Closing hands control back through
 * GameMain.instance.CheckVersion and the optional callback, and schedules another fetch in 30
 * seconds. While the page is shown, a fetch repeats every 180 seconds and CountDown ticks each
 * second. All scheduling uses Unity's string-named Invoke, so the method names must stay as they
 * are.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using System;

public class MainTainUI : MonoBehaviour
{
    public Button[] Btn;
    public Text mTitle;
    public Text mContent;
    public Text mTimer;
    public Text BtnText;

    public GameObject m_MaintainPage;
    
    /// <summary>
    /// Window bounds in local time, set by ChecekJson from the JSON's beginTime and endTime and
    /// used to fill the bulletin text.
    /// </summary>
    private System.DateTime m_beginTime;
    private System.DateTime m_endTime;

    /// <summary>
    /// Gates CountDown: true only after SetContent shows the page, reset by OpenMaintainPage and
    /// CloseMainTain so a running repeat just clears the timer text.
    /// </summary>
    bool countdownTimer = false;

    /// <summary>
    /// Handle returned by Methods.StartCoroutineWWW, kept so CloseMainTain and the buttons can stop
    /// the pending request.
    /// </summary>
    public int HandleID;
    private mJSON m_json = new mJSON();

    private object[] JsonValue = new object[6];

    public GameObject CloseBtn;

    private void Awake()
    {
        mTitle.text = string.Empty;
        mContent.text = string.Empty;
        mTimer.text = string.Empty;
    }

    void OnEnable()
    {
        // Runs on every enable, so each activation starts a fresh fetch with no callback.
        CheckDebug();
    }

    public void CheckDebug()
    {
        if (UtilityConfig.GetGameSetting().Debuglog)
        {
            CloseBtn.gameObject.SetActive(true);
        }
        else
        {
            CloseBtn.gameObject.SetActive(false);
        }
        OpenMaintainPage(null);
    }

    /// <summary>
    /// Seconds left until the window ends; CountDown decrements it by one each tick.
    /// </summary>
    private double mSec;
    /// <summary>
    /// Callback that CloseMainTain runs once and clears. SetContent also runs it in debug builds
    /// but leaves it set.
    /// </summary>
    private Action m_Action;

    public void OpenMaintainPage(Action action)
    {
        m_Action = action;

        countdownTimer = false;

        // Any CountDownOpenMainTain already scheduled is cancelled inside LoadJson before the new
        // request goes out.
        LoadJson();

        Debuger.Log("Check LoadJson is work");
    }

    public void LoadJson()
    {
        if (IsInvoking("CountDownOpenMainTain"))
        {
            Debuger.Log("Close CountDownOpenMainTain");
            CancelInvoke("CountDownOpenMainTain");
        }

        string Url = null;
        // The current file time is added as a query value so every request uses a distinct URL.
        Url = UtilityConfig.getAssetBundleLink(true) + "maintain.json?p=" + System.DateTime.Now.ToFileTimeUtc();
        HandleID = Methods.StartCoroutineWWW(Url, ChecekJson);
    }

    void ChecekJson(WWW newURLWWW)
    {
        try
        {
            if (newURLWWW.error != null)
            {
                Debuger.LogError(newURLWWW.url + "error message" + newURLWWW.error);
                CloseMainTain();
            }
            else
            {
                // An empty body returns without closing the page or scheduling a new fetch.
                if (string.IsNullOrEmpty(newURLWWW.text))
                {
                    Debuger.LogError(newURLWWW.url + "maintain.json沒有內容");
                    return;
                }

                m_json = Newtonsoft.Json.JsonConvert.DeserializeObject<mJSON>(newURLWWW.text);

                // The local UTC offset is passed to transDateTime so the stored epoch values come
                // out as local DateTime values comparable with DateTime.Now.
                var timeSpan = TimeZone.CurrentTimeZone.GetUtcOffset(System.DateTime.Now);
                m_beginTime = TimerManager.instance.transDateTime(m_json.beginTime, timeSpan, 10000000);
                m_endTime = TimerManager.instance.transDateTime(m_json.endTime, timeSpan, 10000000);
                Debuger.Log("NowTime: " + DateTime.Now);
                Debuger.Log("m_beginTime: " + m_beginTime + ", m_endTime: " + m_endTime);
                
                // Both offsets are measured from now. For example, if begin is 600 s away and end
                // is 4200 s away, mStartSec is 600 and the first branch waits 600 s.
                double mStartSec = m_beginTime.Subtract(System.DateTime.Now).TotalSeconds;
                mSec = m_endTime.Subtract(System.DateTime.Now).TotalSeconds;
                Debuger.Log("m_beginTime: " + m_beginTime + " mStartSec: " + mStartSec);
                Debuger.Log("m_endTime: " + m_endTime + " mSec: " + mSec);

                if (mStartSec > 0)
                {
                    if (IsInvoking("CountDownOpenMainTain"))
                    {
                        CancelInvoke("CountDownOpenMainTain");
                    }
                    // The timer reloads the JSON at the window start instead of opening the page
                    // directly. CloseMainTain below also re-polls every 30 s, and each poll
                    // cancels and reschedules this invoke.
                    Invoke("CountDownOpenMainTain", (float)mStartSec);
                    Debuger.Log("Start CountDown OpenMainTain in "+ mStartSec + " sec");
                    CloseMainTain();
                }
                else if (mSec > 0)
                {
                    SetContent();
                }
                else
                {
                    CloseMainTain();
                }
            }
        }
        catch (Exception e)
        {
            Debuger.LogError(e.ToString());
            Debuger.LogError(e.Message);
            CloseMainTain();
        }
    }

    #region 公告內容
    public void SetContent()
    {
        if (!string.IsNullOrEmpty(mTitle.text))
        {
            if (!mTitle.text.Equals(m_json.title))
                mTitle.text = m_json.title; ;
        }
        else
            mTitle.text = m_json.title;

        // The bulletin is used as a format string: indices 1 and 3 receive the begin and end
        // times, and 0 and 2 receive null.
        string mContentEX = string.Format(m_json.bulletin, null, m_beginTime, null, m_endTime);
        if (!string.IsNullOrEmpty(mContent.text))
        {
            if (!mContent.text.Equals(mContentEX))
                mContent.text = mContentEX;
        }
        else
        {
            mContent.text = mContentEX;
        }
        m_MaintainPage.SetActive(true);
        TimeSpan Date_time = TimeSpan.FromSeconds(mSec);
        // Hours, minutes and seconds are zero-padded into the localized template; for example,
        // mSec 3725 gives 01, 02, 05.
        mTimer.text = string.Format(StringTable_AMFConfig.instance.GetString(6010003), string.Format("{0:00}", Date_time.Hours).ToString(), string.Format("{0:00}", Date_time.Minutes).ToString(), string.Format("{0:00}", Date_time.Seconds).ToString());

        // Both pending work items are replaced: a new fetch in 180 s re-checks the window while
        // the page is shown, and CountDown starts only if it is not already repeating.
        StopAllCoroutines();
        if (IsInvoking("LoadJson"))
        {
            CancelInvoke("LoadJson");
        }
        Invoke("LoadJson", 180);

        if (!IsInvoking("CountDown"))
        {
            InvokeRepeating("CountDown", 0, 1);
        }
        countdownTimer = true;

        // When the link title matches this fixed string, the first button is shown; otherwise the
        // second button is shown with the title as its label.
        if (m_json.customlinkTitle == "錢街粉絲團")
        {
            Btn[0].gameObject.SetActive(true);
            Btn[1].gameObject.SetActive(false);
        }
        else
        {
            Btn[1].gameObject.SetActive(true);
            Btn[0].gameObject.SetActive(false);

            BtnText.text = m_json.customlinkTitle;
        }

        if (UtilityConfig.GetGameSetting().Debuglog)
        {
            if (m_Action != null)
            {
                m_Action.Invoke();
            }
        }
    }
    #endregion

    private void CloseMainTain()
    {
        // Closing the page hands off to the version check before hiding it.
        GameMain.instance.CheckVersion();

        m_MaintainPage.SetActive(false);

        Methods.StopCoroutineWWW(HandleID);
        StopAllCoroutines();
        if (IsInvoking("LoadJson"))
        {
            CancelInvoke("LoadJson");
        }
        // Polling continues while the page is closed, so a newly published window is picked up
        // within about 30 s.
        Invoke("LoadJson", 30);
        countdownTimer = false;
        mTimer.text = string.Empty;

        if (m_Action != null)
        {
            m_Action.Invoke();
            m_Action = null;
        }
    }

    private void CountDownOpenMainTain()
    {
        Debuger.Log("CountDown and LoadJson to open Maintain");
        LoadJson();
    }

    private void CountDown()
    {
        if (countdownTimer)
        {
            // After the decrement, a value at or below 0 triggers a new fetch, whose result
            // normally falls into the window-over branch and closes the page.
            mSec--;
            TimeSpan Date_time = TimeSpan.FromSeconds(mSec);
            mTimer.text = string.Format(StringTable_AMFConfig.instance.GetString(6010003), string.Format("{0:00}", Date_time.Hours).ToString(), string.Format("{0:00}", Date_time.Minutes).ToString(), string.Format("{0:00}", Date_time.Seconds).ToString());

            if(mSec <= 0)
            {
                LoadJson();
            }
        }
        else
        {
            mTimer.text = string.Empty;
        }
    }

    public void FBClivk()
    {
        Application.OpenURL(UtilityConfig.URL_FB);
    }

    public void NormalBtn()
    {
        // With no custom link, the button acts like closeBtn; otherwise it opens the link and
        // leaves the page up.
        if (m_json.customlink == null)
        {
            m_MaintainPage.SetActive(false);
            Methods.StopCoroutineWWW(HandleID);
            StopAllCoroutines();
        }
        else
        {
            Application.OpenURL(m_json.customlink);
        }
    }

    public void closeBtn()
    {
        m_MaintainPage.SetActive(false);
        Methods.StopCoroutineWWW(HandleID);
        StopAllCoroutines();
    }

    /// <summary>
    /// Filled by Newtonsoft.Json by property name. timeZone is deserialized but not read here; the
    /// local offset is used instead.
    /// </summary>
    private struct mJSON
    {
        public string title { get; set; }
        public string bulletin { get; set; }
        public string customlinkTitle { get; set; }
        public string customlink { get; set; }
        public long beginTime { get; set; }
        public long endTime { get; set; }
        public string timeZone { get; set; }
    }
}
