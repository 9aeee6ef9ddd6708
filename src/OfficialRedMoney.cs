/*
 * A clickable red-envelope popup that appears at a random spot and counts its amount down to zero.
 * showUI skips an id equal to the last collected one, which PlayerPrefs keeps across sessions, and
 * also skips when the popup is already visible. Each showUI builds a RedMoneyShowData timeline.
 * Update polls it every frame to update the count label and pulse the animation, and hides the
 * popup when the timeline ends. Clicking sends a draw request unless the label reads "0" or a
 * limit applies. Every close goes through hideUI, which saves the current id so that id is not
 * shown again.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class OfficialRedMoney : UIBase
{
    /// <summary>
    /// Phase lengths in seconds (wait, countdown, hold at zero), copied into each new
    /// RedMoneyShowData.
    /// </summary>
    public float m_waitTime = 1.5f;
    public float m_jumpTime = 2.5f;
    public float m_zeroTime = 3.5f;
    
    const string m_OfficialRedMoneyGetID = "OfficialRedMoneyGetID";
    
    float m_intervalTime;
    string m_ID = string.Empty;
    string m_HaveGetID = string.Empty;

    Animator m_RedMoneyAnim;
    RedMoneyShowData m_showData;
    
    public OfficialRedMoney()
        : base(global::Layer.RedMoney)
    {
    }


    public override void init()
    {
        // Restores the last collected id so a popup dismissed in an earlier session stays
        // suppressed.
        m_HaveGetID = PlayerPrefs.GetString(m_OfficialRedMoneyGetID);
        m_RedMoneyAnim = UIGameObject.GetComponent<Animator>();

        EventTriggerListener.Get(UIGameObject).onClick += GetOfficialRedMoney;
        ButtonEffectSoundListener.SetButtonSound(UIGameObject, EffectSound.UI_Pick, EffectSound.None);

        // The popup starts hidden; showUI's activeSelf check relies on this.
        UIGameObject.SetActive(false);
    }


    public static void ShowRedMoney(string id, float time, int count)
    {
        UIManager.instance.ShowUI<OfficialRedMoney>(id, time, count);
        AudioManager.instance.EffectSound_Play(EffectSound.Play_event_hongbao_appear);
    }

    public override void showUI(params object[] args)
    {
        // The argument order is id, run-count time, count.
        string id = args[0].ToString();
        double runCountTime = System.Convert.ToDouble(args[1]);
        int count = System.Convert.ToInt32(args[2]);
        if (m_HaveGetID != id && !UIGameObject.activeSelf)
        {
            // The random range keeps the whole popup inside a ±640 by ±280 area. For example, a
            // width of 200 gives x in [-540, 540].
            float randomX = Random.Range(-640f + UIGameObject.GetComponent<RectTransform>().sizeDelta.x / 2, 640f - UIGameObject.GetComponent<RectTransform>().sizeDelta.x / 2);
            float randomY = Random.Range(-280f + UIGameObject.GetComponent<RectTransform>().sizeDelta.y / 2, 280f - UIGameObject.GetComponent<RectTransform>().sizeDelta.y / 2);
            UIGameObject.transform.localPosition = new Vector3(randomX, randomY);

            SetInfo(id, (float)runCountTime, count);
            base.showUI();
        }
    }

    public override void hideUI()
    {
        base.hideUI();

        //關閉即紀錄
        PlayerPrefs.SetString(m_OfficialRedMoneyGetID, m_ID);
        m_HaveGetID = m_ID;
    }

    public bool isZeroAndWaitSomeTime()
    {
        // Returns true with no timeline, or until 0.8 s into the zero hold. With the defaults that
        // cutoff is 1.5 + 2.5 + 0.8 = 4.8 s.
        return m_showData == null || !(m_showData.ElapsedTime() > m_showData.m_waitTime + m_showData.m_jumpTime + 0.8f);
    }

    public override void Update(float dt)
    {
        int count = 0;
        bool hide = false;
        // A false result means the timeline is inside a pause, so the label and animation are left
        // alone for that frame.
        if (m_showData != null && m_showData.TryGetCountChange(out count, out hide))
        {
            if (hide)
            {
                hideUI();
            }
            else
            {
                GetUIComponent<Text>("Text").text = count.ToString();
                m_intervalTime += dt;
                // Frame time is accumulated so the animation restarts about once per second while
                // the count is shown.
                if (m_intervalTime > 1)
                {
                    m_intervalTime = 0;
                    m_RedMoneyAnim.Play(0);
                }
            }
        }
    }

    public void SetInfo(string id, float runCountTime, int count)
    {
        m_ID = id;
        // A new object is created each time so its start time is now, restarting the timeline.
        m_showData = new RedMoneyShowData(m_waitTime, m_jumpTime, m_zeroTime, count);

    }

    void GetOfficialRedMoney(GameObject obj)
    {
        // The decision is based on the displayed text, so a click during the hold phase shows the
        // zero message and sends nothing.
        if (GetUIComponent<Text>("Text").text == "0")
        {
            //顯示轉換為0元訊息
            UIManager.instance.GetUI<OfficialRedMoney>(true).ShowRedMoneyIsZero();

            hideUI();
            return;
        }

        // Whether the request is blocked or sent, the popup is then hidden, which records the id.
        if (GameLimitInfo.Instance.IsLimit(GameLimitInfo_AMFConfig.Instance.dataMap.CHAT_HOBON_DRAW))
        {
            GameLimitInfo.Instance.ShowLimitMsg(GameLimitInfo_AMFConfig.Instance.dataMap.CHAT_HOBON_DRAW);
        }
        else
        {
            MessageHandler.instance.send(MessageTypeID.C_OFFICIALDRAW_REQUEST, new HonboOfficialDrawRequest(m_ID), null, false, ModuleIDType.HONBO);
        }

        hideUI();
    }

    public void ShowRedMoneyIsZero()
    {
        hideUI();
        // Shows string 6001015 through the coin pool, anchored at the popup's transform.
        UIManager.instance.GetUI<MainStageUI>(true).Coinpool.GetComponent<Coinpool>().moneypopout(StringTable_AMFConfig.instance.GetString(6001015), UIManager.instance.GetUI<OfficialRedMoney>(true).UIGameObject.transform);
    }

    public override bool HandleEvent(GameEventArgs evt)
    {
        // Returns true for every event without handling it.
        return true;
    }
}

/// <summary>
/// Time-based countdown for one popup, measured from construction: it waits, decreases linearly
/// with a few short random pauses, holds at zero, then reports hide.
/// </summary>
public class RedMoneyShowData
{
    public float m_waitTime;
    public float m_jumpTime;
    public float m_zeroTime;
    public int m_count;
    /// <summary>
    /// Set once at construction; every phase is measured from here.
    /// </summary>
    public System.DateTime m_startTime = System.DateTime.Now;

    float m_sleepTime = 0.3f;
    List<float> m_sleepKeyTimeList = new List<float>();

    public RedMoneyShowData(float waitTime, float jumpTime, float zeroTime, int count)
    {
        m_waitTime = waitTime;
        m_jumpTime = jumpTime;
        m_zeroTime = zeroTime;
        m_count = count;

        // Random.Range with ints excludes the maximum, so this gives 1 or 2, plus 1, meaning 2 or
        // 3 pauses.
        int range = Random.Range(1, 3) + 1;
        m_sleepKeyTimeList = GetRandomList(6, range, count);
    }

    List<float> GetRandomList(int spacing, int spacingCount, int redMoneyCount, int maxLoopCount = 100)
    {
        List<float> list = new List<float>();
        // Spacing is the time the count takes to drop by 6. For example, jump 2.5 and count 50
        // give 0.3 s, so pause offsets are drawn from [0.3, 2.2].
        float spacingTime = (float)spacing * (m_jumpTime / (float)m_count);
        return GetRandomList(list, m_sleepTime, spacingTime, spacingCount, spacingTime, m_jumpTime - spacingTime, maxLoopCount);
    }

    List<float> GetRandomList(List<float> list, float sleepTime, float spacingTime, int spacingCount, float minTime, float maxTime, int maxLoopCount = 100)
    {
        // The budget counts both rejected and accepted draws; when it runs out, the list is
        // returned with fewer pauses than asked.
        if ((--maxLoopCount) <= 0)
        {
            return list;
        }

        float randomTime = 0;
        try
        {
            randomTime = Random.Range(minTime, maxTime);
        }
        catch
        {
            
        }

        foreach (float prevTime in list)
        {
            // A draw is rejected when it lies within spacing plus pause length of an earlier one.
            // With the example above, pauses must start at least 0.6 s apart.
            if (Mathf.Abs(prevTime - randomTime) < spacingTime + sleepTime)
            {
                return GetRandomList(list, sleepTime, spacingTime, spacingCount, minTime, maxTime, maxLoopCount);
            }
        }

        list.Add(randomTime);

        if (list.Count == spacingCount)
        {
            return list;
        }
        else
        {
            return GetRandomList(list, sleepTime, spacingTime, spacingCount, minTime, maxTime, maxLoopCount);
        }
    }

    public bool TryGetCountChange(out int count, out bool hide)
    {
        count = m_count;
        hide = false;
        float elapsedTime = ElapsedTime();

        //等待
        if (elapsedTime < m_waitTime)
        {
            return true;
        }

        count = 0;
        hide = true;

        //已跑結束，隱藏
        if (elapsedTime > m_waitTime + m_jumpTime + m_zeroTime)
        {
            return true;
        }

        hide = false;

        //停等
        if (elapsedTime > m_waitTime + m_jumpTime)
        {
            return true;
        }

        // Linear countdown. For example, count 100, wait 1.5, jump 2.5 and elapsed 2.75 give 100 −
        // 100 × 1.25 / 2.5 = 50.
        count = (int)(m_count - (m_count * (elapsedTime - m_waitTime) / m_jumpTime));

        foreach (var value in m_sleepKeyTimeList)
        {
            // Pause windows are measured from the end of the wait phase and last m_sleepTime (0.3
            // s).
            if (elapsedTime - m_waitTime > value && elapsedTime - m_waitTime < value + m_sleepTime)
            {
                return false;
            }
        }

        return true;
    }

    public float ElapsedTime()
    {
        // Uses wall-clock time, so the timeline ignores Unity's time scale and frame rate.
        return (float)(System.DateTime.Now - m_startTime).TotalSeconds;
    }
}
