using DG.Tweening;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Runs the top marquee bar: queues announcement and broadcast messages, slides each through a
/// mask, and ticks a clock and a ping-based connection gauge from Update. Messages come from the
/// announcement dictionary at init, from SetMarqueeText, and from S_ZONE_MARQUEE_TEXT broadcasts.
/// Playback is driven by the text being empty: UpdateScrollingTextBar starts a message, the in, out
/// and end steps are chained through TimerManager events, and PlayMarqueeEnd clears the text so the
/// next message can start.
/// </summary>
public class MarqueeUI : UIBase
{
    #region constant var.
    private const float m_ScrollingTextBarMoveTime = 15;
    private const float m_MoveTime = 0.1875f;
    private const float m_WaitTime = 1.5f;
    private const float m_NextTime = 0.5f;
    private const int m_RepeatCount = 0;
    #endregion

    #region 在UI腳本處理
    private Text m_ScrollingText;
    private GameObject m_Exp;
    #endregion
    private List<string> m_ScrollingTextList_system = new List<string>();//系統消息需重播3次 
    private List<string> m_ScrollingTextList = new List<string>();
    private int m_maxRepeatCount = 3;

    /// <summary>
    /// Accumulators for the one-second clock and the heartbeat; subtracting the period keeps the
    /// remainder, so 1.03 s leaves 0.03 s toward the next tick.
    /// </summary>
    private float m_updateDuration;
    private float m_HeartBeatDuration;
    /// <summary>
    /// Millisecond timestamp of the last ping, read by GetPeriodSync to compute the round trip.
    /// </summary>
    private long reqPingTime;

    private MarqueeModule m_cpMarqueeModule;

    /// <summary>
    /// Index of the next message to show; it wraps to 0 after the last one.
    /// </summary>
    private int turn_Num = 0;
    public MarqueeUI()
        : base(Layer.Fifth)
    {
    }

    public override void init()
    {
        m_cpMarqueeModule = UIGameObject.GetComponent<MarqueeModule>();
        MessageHandler.instance.AddBoradcastListener(MessageTypeID.S_ZONE_MARQUEE_TEXT, Receive_S_ZONE_MARQUEE_TEXT);
        //----------  跑馬燈 --------------
        if (GameMain.instance.announcement_Dic.Count != 0)
        {
            // Only the list for the current language is copied; a missing key is logged and leaves
            // the queue empty.
            if (GameMain.instance.announcement_Dic.ContainsKey(UtilityConfig.NOW_LANGUAGE))
            {
                List<string> currentList = GameMain.instance.announcement_Dic[UtilityConfig.NOW_LANGUAGE];
                for (int i = 0; i < currentList.Count; i++)
                {
                    m_ScrollingTextList.Add(currentList[i]);
                }
            }
            else
            {
                Debuger.LogError("跑馬燈 語言: " + UtilityConfig.NOW_LANGUAGE + "讀取失敗");
            }
        }
        //----------  跑馬燈End --------------
    }

    public override void showUI()
    {
        base.showUI();
    }

    public override void Update(float dt)
    {
        m_updateDuration += dt;
        m_HeartBeatDuration += dt;

        if (m_updateDuration >= 1f)
        {
            m_updateDuration -= 1f;
            UpdateNowTime();
        }

        // A HeartBeatTime of 0 or less turns the ping off.
        if ((User.instance.HeartBeatTime > 0) && (m_HeartBeatDuration >= User.instance.HeartBeatTime))
        {
            m_HeartBeatDuration -= User.instance.HeartBeatTime;
            ReqPeriodSync();
        }

        UpdateScrollingTextBar(dt);
    }

    public void SetMobileNormalPos()
    {
        this.UIGameObject.transform.localPosition = new Vector3(0, 260, 0);
    }

    public void SetMobileMGDHPos()
    {
        this.UIGameObject.transform.localPosition = new Vector3(0, 340, 0);
    }

    public void SetMarqueeText(string txt)
    {
        // Null and empty strings are dropped so they never start a cycle.
        if (!string.IsNullOrEmpty(txt))
        {
            m_ScrollingTextList.Add(txt);

        }
    }

    public GameObject GetExpObj()
    {
        return m_Exp;
    }

    /// <summary>
    /// SERVER TIME
    /// </summary>
    private void UpdateNowTime()
    {
        DateTime localCurrentTime = User.instance.Game2LocalTime;
        m_cpMarqueeModule.ServerTime.text =
            localCurrentTime.ToString("HH:mm");
    }

    /// <summary>
    /// 發送ping包
    /// </summary>
    private void ReqPeriodSync()
    {
        bool NoSendSuccess = false;
        try
        {
            reqPingTime = System.DateTime.Now.Ticks / TimeSpan.TicksPerMillisecond;
            // The reply value and the round trip are handled in GetPeriodSync.
            NoSendSuccess = MessageHandler.instance.send(MessageTypeID.C_PERIOD_SYNC_REQUEST, MessageTypeID.S_PERIOD_SYNC_RESPONSE, reqPingTime, GetPeriodSync);
        }
        catch
        {
            if (!NoSendSuccess)
            {
                Debuger.LogError("MarqueeUI ReqPeriodSync fail.");
            }
        }
    }

	/// <summary>
    /// 收到Ping回應
    /// </summary>
    /// <param name="obj">上層伺服器時間</param>
    private void GetPeriodSync(object obj)
    {
        //取得server送來時間 (從Base送上層server時間)
        long gameTime = Convert.ToInt64(obj);
        // The server's game time is stored on User, which the clock reads through Game2LocalTime.
        User.instance.GameTime = gameTime;

        //ping來回時間
        long localTime = System.DateTime.Now.Ticks / TimeSpan.TicksPerMillisecond;
        long serverSpeed = localTime - reqPingTime;

        SetServerConnectQualityUI(serverSpeed);
    }

    /// <summary>
    /// 設定連線品質圖示
    /// </summary>
    /// <param name="ServerSpeed">連線速度</param>
    private void SetServerConnectQualityUI(long ServerSpeed)
    {
        if (IsHide() || m_cpMarqueeModule == null)
        {
            string showLog = IsHide() ? "跑馬燈介面關閉" : "跑馬燈介面為null";
            Debuger.LogError(showLog);
            return;
        }

        // The fill drops linearly with the round trip: 250 ms gives 0.75, and anything over 1000
        // ms gives 0.
        float slideAmount = ServerSpeed > 1000 ? 0 : 1 - ((float)ServerSpeed / 1000);
        m_cpMarqueeModule.ConnectQuality.fillAmount = slideAmount;
    }

    private void JPNotify_HoverTip(GameObject obj)
    {
        HoverTipUI poHoverTipUI = UIManager.instance.InitUIUnit<HoverTipUI>();
        poHoverTipUI.showUI(StringTable_AMFConfig.instance.GetString(21200), 260f, 225f);
    }

    private void CloseHoverTipUI(System.Object obj)
    {
        HoverTipUI poHoverTipUI = UIManager.instance.InitUIUnit<HoverTipUI>();
        poHoverTipUI.hideUI();
    }

    #region 跑馬燈
    private void UpdateScrollingTextBar(float dt)
    {
        if (m_ScrollingTextList.Count > 0)
        {
            // Empty text marks the bar as idle; a message in flight keeps it non-empty until
            // PlayMarqueeEnd.
            if (m_cpMarqueeModule.ScrollingText.text == String.Empty)
            {
                InitScrollingText();
            }
        }
    }
    /// <summary>
    /// 初始化跑馬燈
    /// </summary>
    private void InitScrollingText()
    {
        try
        {
            var targetMask = m_cpMarqueeModule.Mask;
            var targetText = m_cpMarqueeModule.ScrollingText;

            targetText.text = m_ScrollingTextList[turn_Num];
            // The rect is resized to the text's preferred width so the off-screen positions below
            // depend on the real text length.
            targetText.rectTransform.sizeDelta = new Vector2(LayoutUtility.GetPreferredWidth(targetText.rectTransform), targetText.rectTransform.sizeDelta.y);//自適應food
            // The start x puts the text just past the mask's right edge: a mask 800 wide and text
            // 300 wide give 400 + 150 = 550.
            targetText.transform.localPosition = new Vector3(targetMask.GetComponent<RectTransform>().sizeDelta.x / 2 + targetText.rectTransform.sizeDelta.x / 2, targetText.transform.localPosition.y, targetText.transform.localPosition.z);

            turn_Num++;
            if (turn_Num > m_ScrollingTextList.Count - 1)
            {
                turn_Num = 0;
            }

            PlayMarqueeIn();
        }
        catch (System.Exception)
        {
            Debuger.Log("跑馬燈序列超出範圍>> 將播放位置歸置第一筆");
            turn_Num = 0;
        }
    }
    /// <summary>
    /// 文字開始滑動時候
    /// </summary>
    private void PlayMarqueeIn()
    {
        //滑入
        DG.Tweening.Tween mTweenA = m_cpMarqueeModule.ScrollingText.transform.DOLocalMoveX(0, m_MoveTime, false);
        mTweenA.SetEase(Ease.OutQuart);
        // The slide-out starts after the slide-in plus a hold, 0.1875 + 1.5 = 1.6875 s later.
        TimerManager.instance.addEvent(m_MoveTime + m_WaitTime, PlayMarqueeOut, 1, true);
    }
    /// <summary>
    /// 動畫噴滑出
    /// </summary>
    /// <param name="obj"></param>
    private void PlayMarqueeOut(System.Object obj)
    {
        GameObject targetMask = m_cpMarqueeModule.Mask;
        Text targetText = m_cpMarqueeModule.ScrollingText;

        if (targetText == null)
        {
            return;
        }
        // The target mirrors the start position past the left edge, for example -550 for the sizes
        // above.
        DG.Tweening.Tween mTweenA = targetText.transform.DOLocalMoveX(((targetMask.GetComponent<RectTransform>().sizeDelta.x / 2) * -1) - (targetText.rectTransform.sizeDelta.x / 2), m_MoveTime, false);
        mTweenA.SetEase(Ease.OutQuart);
        // The message ends 0.5 s after the slide-out finishes, about 0.6875 s after it starts.
        TimerManager.instance.addEvent(m_MoveTime + 0.5f, PlayMarqueeEnd, 1, true);
    }
    /// <summary>
    /// 跑馬燈播放完時候
    /// </summary>
    private void PlayMarqueeEnd(System.Object obj)
    {
        Text targetText = m_cpMarqueeModule.ScrollingText;
        //列表內超過此數量清除
        if (m_ScrollingTextList.Count > 20)
        {
            // Only the oldest entry is dropped per cycle, so a list well over 20 shrinks
            // gradually.
            m_ScrollingTextList.RemoveAt(0);
        }

        if (targetText != null)
        {
            // Clearing the text is what lets UpdateScrollingTextBar start the next message.
            targetText.text = string.Empty;
        }
    }
    #endregion

    private void Receive_S_ZONE_MARQUEE_TEXT(System.Object obj)
    {
        SBroadcastMarqeeContainers mContainers = obj as SBroadcastMarqeeContainers;

        List<MarqueeTextContainer> containers = mContainers.getContainers();
        if (containers == null || containers.Count == 0)
        {
            return;
        }

        // Each return inside this lambda skips only the current container.
        containers.ForEach(container =>
        {
            String nickName = container.getName();//玩家暱稱
            String item = container.getScore();
            String gameName = String.Empty;
            int gameId = container.getGameId();
            // The game id and the marquee type are both string-table ids; an entry with either one
            // missing is skipped.
            if (!StringTable_AMFConfig.instance.TryGetString(gameId, out gameName))//世界排行跑馬燈遊戲
            {
                return;
            }

            String marqeeTypeText = String.Empty;//跑馬燈類型
            int marqeeType = container.getType();

            if (!StringTable_AMFConfig.instance.TryGetString(marqeeType, out marqeeTypeText))//跑馬燈類型
            {
                return;
            }
            String updateLevelText = String.Empty;
            String congratulationText = String.Empty;
            switch ((MarqueeType)marqeeType)
            {
                case MarqueeType.Medal:
                    int levelStringID = container.getMedalId();
                    updateLevelText = StringTable_AMFConfig.instance.GetString(levelStringID);
                    break;
                case MarqueeType.Combo:
                    updateLevelText = container.getCombo() + "";
                    break;
                case MarqueeType.Quanotra:
                    SSimpleItem mitem = container.getItem();
                    updateLevelText = String.Empty;
                    // For item rewards, the score text is replaced by the item name, and
                    // medal-class items get their count appended.
                    item = ItemBoxController.Instance.getItemName(mitem);
                    ItemData data = ItemBoxController.Instance.GetItem(mitem.getItemId());
                    if (data.classId == (int)ItemClassId.MEDAL)
                    {//特殊道具：勳章CLASSID定義7
                        item += "X" + mitem.getCount();
                    }
                    break;
                case MarqueeType.PachinSlot:
                    levelStringID = container.getMedalId();
                    updateLevelText = StringTable_AMFConfig.instance.GetString(levelStringID);
                    break;
            }

            // Every type except item rewards needs non-empty level text to be shown.
            if (marqeeType != (int)MarqueeType.Quanotra && String.IsNullOrEmpty(updateLevelText))
            {
                return;
            }
            // Template slots: 0 nickname, 1 game name, 2 level or combo text, 3 item.
            congratulationText = String.Format(marqeeTypeText, nickName, gameName, updateLevelText, item);
            if (String.IsNullOrEmpty(congratulationText))
            {
                return;
            }
            SetMarqueeText(congratulationText);
        });
    }

    public override bool HandleEvent(GameEventArgs evt)
    {
        return true;
    }

    private class MarqueeText
    {
        public string sContent;
        public int iRepeatCount; //可重複播放預設0不重播

        public MarqueeText(string str, int count = 1)
        {
            this.sContent = str;
            this.iRepeatCount = count;
        }
    }

    /// <summary>
    /// Values double as string-table ids for the marquee templates, since the received type is
    /// looked up directly.
    /// </summary>
    enum MarqueeType
    {
        Medal = 6010001,//遊戲內等級
        Combo = 6010002,//combo數
        Quanotra = 6010005,//取得道具
        PachinSlot = 60200555,//問鼎金龍
    }
}
