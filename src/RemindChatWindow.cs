/*
 * Shows incoming chat messages as a fading overlay while the full chat panel is closed and
 * reminders are enabled. ReceiverMessage picks a listener label and colour for each talk type, and
 * GetRecentChatMsg turns the message into a rich-text line that is queued in receiverMsgList.
 * CheckShowCount and TimedDisplayMsg then reveal the queued lines one at a time. Once every line
 * is shown, DelayTimer counts down and starts FadeOut, which ends in ResetUI. showUI starts
 * FadeIn, and the state, isReset and isReceiveMsg fields are shared by the coroutines so each one
 * can exit early; init must run first because it resolves every component the other methods use.
 */
using System.Collections;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 全域提示聊天視窗
/// </summary>
public class RemindChatWindow : UIBase
{
    /// <summary>
    /// Cycle of the fade: showUI moves STANDBY to FADEIN, FadeIn sets FADEIN_DONE at full alpha,
    /// and ResetUI returns to STANDBY.
    /// </summary>
    enum FadeState
    {
        STANDBY,
        FADEIN,
        FADEIN_DONE,
        FADEOUT
    }

    /// <summary>
    /// Static, so shared by every instance; when false, showUI and GetRecentChatMsg return early
    /// and nothing is shown or queued.
    /// </summary>
    public static bool IsChatRemind = true;                                             // 全域提示聊天訊息是否開啟

    private GameObject m_gChatWindow;                                                   // 對話框 Prefab

    public CanvasGroup canvasGroup;                                                     // 對話框 Prefab (上面掛的元件) 
    public RectTransform transparentBG;                                                 // 對話框 Background (背板)
    public Text chatMsg;                                                                // 對話框 Background 上面的 Text
    /// <summary>
    /// Formatted lines, oldest first, capped at keepMsgCount by ReceiverMessage.
    /// </summary>
    public List<string> receiverMsgList = new List<string>();                           // 接收到聊天訊息的儲存列表

    private string showMsg = string.Empty;                                              // 顯示訊息
    /// <summary>
    /// Holds how many entries of receiverMsgList are currently revealed: CheckShowCount raises it
    /// and trimming the oldest line lowers it, so it stays a valid count into the list.
    /// </summary>
    private int showCount;                                                              // 剩餘顯示訊息
    /// <summary>
    /// Seconds DelayTimer has accumulated toward waitingFadeOutTime; writing 0 restarts the
    /// countdown.
    /// </summary>
    private float delayTime;                                                            // 延遲自動淡化顯示
    /// <summary>
    /// Set by ResetUI so FadeIn, FadeOut and DelayTimer quit on their next frame; showUI clears it.
    /// </summary>
    private bool isReset;                                                               // 是否重置視窗
    /// <summary>
    /// True while unrevealed lines remain; DelayTimer and FadeOut stop when they see it set.
    /// </summary>
    private bool isReceiveMsg;                                                          // 是否有資料等待顯示

    private RemindChatWindowData data;                                                  // 抓取 Prefab 上的資料介面 
    private FadeState state;                                                            // 淡化狀態
    /// <summary>
    /// Kept so CheckShowCount can stop the previous countdown before starting a new one.
    /// </summary>
    private Coroutine delayTimerRoutine;                                                // 倒數計時協程

    public RemindChatWindow() : base(Layer.First) { }

    /// <summary>
    /// 初始化 UI 物件，負責找出物件組成、UI 效果啟動時的初始設定等內容
    /// </summary>
    public override void init()
    {
        // 初始化 GameObject 並調整層級
        m_gChatWindow = UIGameObject;
        // Index 0 puts the window first among its siblings, so later siblings draw over it.
        m_gChatWindow.transform.SetSiblingIndex(0);
        // 初始化主要物件
        canvasGroup = m_gChatWindow.transform.GetComponent<CanvasGroup>();
        transparentBG = m_gChatWindow.transform.Find("Background").GetComponent<RectTransform>();
        // 初始化子物件
        chatMsg = m_gChatWindow.transform.Find("Background/Text").GetComponent<Text>();
        // 初始化資料
        data = m_gChatWindow.transform.GetComponent<RemindChatWindowData>();
    }

    /// <summary>
    /// 當 UI 顯示的時候，可能會執行到的一些 UI 特效，可以統一寫在這邊
    /// </summary>
    public override void showUI()
    {
        base.showUI();
        // 將層級拉到專屬 Grid 第 0 層
        m_gChatWindow.transform.SetSiblingIndex(0);
        // 如果聊天視窗被打開不顯示
        if (ChatMain.instance != null && ChatMain.instance.isOpen || !IsChatRemind) return;
        // 讓其重新開始運作
        isReset = false;
        // For FADEIN_DONE, zeroing delayTime makes a running DelayTimer start counting again, so
        // the window stays visible longer.
        switch (state)
        {
            case FadeState.STANDBY:                                                     // 淡化休息狀態，啟動淡化
                state = FadeState.FADEIN;
                // The coroutine runs on the chatMsg component, so it stops if that object is
                // disabled or destroyed.
                chatMsg.StartCoroutine(FadeIn(data.fadeDuring));
                break;
            case FadeState.FADEIN:                                                      // 淡化進行中，禁止淡化重播
                break;
            case FadeState.FADEIN_DONE:                                                 // 淡化完成，禁止淡化重播，並重設自動淡化倒數計時
                delayTime = 0;
                break;
            case FadeState.FADEOUT:                                                     // 淡化消失中，不處理
                break;
        }
    }

    /// <summary>
    /// 重置
    /// </summary>
    public void ResetUI()
    {
        // isReset makes the running coroutines exit; clearing the list and collapsing the
        // background height leaves the window empty and hidden.
        isReset = true;
        canvasGroup.alpha = 0;
        state = FadeState.STANDBY;
        delayTime = 0;
        showCount = 0;
        receiverMsgList.Clear();
        transparentBG.sizeDelta = new Vector2(transparentBG.sizeDelta.x, 0);
    }

    /// <summary>
    /// 取得最近的聊天訊息
    /// </summary>
    public string GetRecentChatMsg(string p_listener, string p_sender, string p_msg, string p_colorKey = "#ffffff", TalkType p_type= TalkType.Channel)
    {
        // An empty result tells ReceiverMessage there is nothing to queue.
        if (ChatMain.instance != null && ChatMain.instance.isOpen || !IsChatRemind) return string.Empty;
        
        // The sender must contain '#'. The text before it becomes the name and the rest, including
        // the mark, becomes the address; "abc#12" gives "abc" and "#12". A sender without '#'
        // drops the message.
        int markPos = p_sender.IndexOf('#');
        if (markPos < 0) return string.Empty;
        string sender = p_sender.Substring(0, markPos);
        string address = p_sender.Substring(markPos);
        // The address is drawn at 75% of the font size, e.g. font size 24 gives "18".
        string size = (chatMsg.fontSize * 0.75f).ToString();
        string retun_msg = string.Empty;
        /// Filter the tags.
        p_msg = Regex.Replace(p_msg, @"<b>|</b>|<i>|</i>|<size=.*?>|</size>|<size>|<color=.*?>|</color>|<color>|<material=.*?>|</material>|<quad.*?/>", string.Empty);
        // The regex removes whole bold, italic, size, colour, material and quad tags. These
        // replaces then strip any leftover opening fragments, so the message text cannot change
        // the formatting of the wrapper.
        p_msg = p_msg.Replace("<size=", string.Empty).Replace("<color=", string.Empty).Replace("<material=", string.Empty);

        // 依據聊天類型組字串
        if (p_type != TalkType.Private)
        {
            // The whole line is coloured with p_colorKey and shows the listener in brackets, then
            // the sender, then the address in cyan at the reduced size, and finally the message.
            retun_msg = string.Format("<color={0}>【{1}】{2}<color=#83fff1><size={3}>{4}</size></color>：{5}</color>", p_colorKey, p_listener, sender, size, address, p_msg);
        }
        else
        {
            // Private messages use a format string from the string table, filled with the same six
            // arguments in the same order.
            retun_msg = string.Format(StringTable_AMFConfig.instance.GetString(6010329), p_colorKey, p_listener, sender, size, address, p_msg);
        }
        return retun_msg;
    }

    /// <summary>
    /// 淡化顯示
    /// </summary>
    IEnumerator FadeIn(float during)
    {
        yield return new WaitForEndOfFrame();
        while (canvasGroup.alpha < 1)
        {
            // Alpha rises by deltaTime/during each frame, so with during 0.3 a full fade takes
            // about 0.3 seconds.
            canvasGroup.alpha += (1 / during * Time.deltaTime);
            yield return new WaitForEndOfFrame();
            // On reset the fade is abandoned without reaching FADEIN_DONE; ResetUI has already set
            // STANDBY.
            if (isReset)
            {
                yield break;
            }
        }
        // Reached only when the fade completes, after which showUI only restarts the countdown.
        canvasGroup.alpha = 1; state = FadeState.FADEIN_DONE;
    }

    /// <summary>
    /// 淡化消失
    /// </summary>
    IEnumerator FadeOut(float during)
    {
        yield return new WaitForEndOfFrame();
        while (canvasGroup.alpha > 0)
        {
            canvasGroup.alpha -= (1 / during * Time.deltaTime);
            yield return new WaitForEndOfFrame();
            // A new pending line or a reset ends the fade through ResetUI, which also clears the
            // queue.
            if (isReceiveMsg || isReset)
            {
                ResetUI();
                yield break;
            }
        }
        // After a complete fade the window is back in STANDBY with an empty queue.
        ResetUI();
    }

    /// <summary>
    /// 接收訊息
    /// </summary>
    public void ReceiverMessage(string p_listener, string p_senderName, string p_msg, TalkType p_type)
    {
        // Talk types not listed below keep white.
        string defaultColorKey = "#ffffff";
        switch (p_type)
        {
            case TalkType.Channel:
                defaultColorKey = data.publicColorKey;
                break;
            case TalkType.Private:
                // Private and service messages replace the listener with a string-table label.
                p_listener = StringTable_AMFConfig.instance.GetString(30100);
                defaultColorKey = data.privateColorKey;
                break;
            case TalkType.Group:
                defaultColorKey = data.groupColorKey;
                break;
            case TalkType.Service:
                p_listener = StringTable_AMFConfig.instance.GetString(30103);
                defaultColorKey = data.serviceColorKey;
                break;
            default:
                break;
        }

        // A sticker message is shown as placeholder text from the string table.
        if (StickerManager.IsSticker(p_msg))
        {
            p_msg = StringTable_AMFConfig.instance.GetString(6010316);
        }
        string recentChatMsg = GetRecentChatMsg(p_listener, p_senderName, p_msg, defaultColorKey, p_type);
        if (!string.IsNullOrEmpty(recentChatMsg))
        {
            receiverMsgList.Add(recentChatMsg);
        }
        // Past the cap (9 by default) the oldest line is dropped and showCount is lowered to
        // match. For example, with 10 lines and 9 shown, one is removed and showCount becomes 8,
        // so CheckShowCount then reveals the last remaining line.
        if (receiverMsgList.Count > data.keepMsgCount)
        {
            showCount--; receiverMsgList.RemoveAt(0);
        }
        CheckShowCount();
    }

    private void CheckShowCount()
    {
        // Reveals one more line and loops back here through TimedDisplayMsg, one line every
        // showNextDuring seconds. When every line is shown, the fade-out countdown restarts
        // instead.
        if (showCount < receiverMsgList.Count)
        {
            isReceiveMsg = true;
            delayTime = 0;
            showCount++;
            chatMsg.StartCoroutine(TimedDisplayMsg());
        }
        else
        {
            isReceiveMsg = false;
            if (delayTimerRoutine != null) chatMsg.StopCoroutine(delayTimerRoutine);
            delayTimerRoutine = chatMsg.StartCoroutine(DelayTimer());
        }
    }

    /// <summary>
    /// 計算時間更新顯示
    /// </summary>
    IEnumerator TimedDisplayMsg()
    {
        // 重整顯示內容
        string showText = string.Empty;
        // Joins the first showCount lines; a newline follows every line except the last entry of
        // the whole list.
        for (int i = 0; i < showCount; i++)
        {
            showText += receiverMsgList[i];
            if (i != receiverMsgList.Count - 1)
            {
                showText += "\n";
            }
        }
        // 指派顯示文字內容
        chatMsg.text = showText;
        // 等待新的訊息顯示
        yield return new WaitForSeconds(data.showNextDuring);
        // 重新設定背板高度
        transparentBG.sizeDelta = new Vector2(transparentBG.sizeDelta.x, chatMsg.rectTransform.sizeDelta.y < data.bgLimitHeight ? chatMsg.rectTransform.sizeDelta.y : data.bgLimitHeight);
        // The background was just sized to the text height, capped at bgLimitHeight (230 by
        // default): text 300 high gives 230, text 120 high gives 120.
        CheckShowCount();
    }

    /// <summary>
    /// 倒數計時
    /// </summary>
    IEnumerator DelayTimer()
    {
        // Counts frames' deltaTime up to waitingFadeOutTime (7 seconds by default); any write of 0
        // to delayTime extends the wait.
        while (delayTime < data.waitingFadeOutTime)
        {
            delayTime += Time.deltaTime;
            yield return new WaitForEndOfFrame();
            // Quits without fading if a new line arrived or the window was reset.
            if (isReceiveMsg || isReset)
            {
                yield break;
            }
        }
        // Starts the fade-out only after the full wait has passed uninterrupted.
        chatMsg.StartCoroutine(FadeOut(data.fadeDuring));
    }

    /// <summary>
    /// 不處理主介面的訊息
    /// </summary>
    public override bool HandleEvent(GameEventArgs evt) { return true; }
}

/// <summary>
/// Inspector settings read from the same prefab: timings in seconds, the background height cap, the
/// queue size, and a hex colour for each talk type.
/// </summary>
public class RemindChatWindowData : MonoBehaviour
{
    public float fadeDuring = 0.3f;                                                     // 淡化顯示的持續時間
    public float showNextDuring = 0.1f;                                                 // 繼續顯示下一則新訊息的持續時間
    public float bgLimitHeight = 230f;                                                  // 背板限制高度
    public float waitingFadeOutTime = 7f;                                               // 等待多久後淡化顯示
    public float keepMsgCount = 9;                                                      // 保留訊息數量
    public string publicColorKey = "#ffffff";                                           // 公頻特殊訊息顏色
    public string privateColorKey = "#ff7ef4";                                          // 私聊特殊訊息顏色
    public string groupColorKey = "#24ff00";                                            // 密語特殊訊息顏色
    public string serviceColorKey = "#ffff00";                                          // 公告特殊訊息顏色
}
