/*
 * Base for a conversation entry in the talk list. Set shows the title, preview, time, unread badge
 * and focus state from ChatItemTalkData. The delete and focus actions change the local SQLite
 * store and then refresh the talk list through ChatTalk.OnEnable.
 */
using UnityEngine;
using UnityEngine.UI;

public abstract class ChatItemTalk : MonoBehaviour
{
    [SerializeField]
    protected ChatMain chatmain;
    [SerializeField]
    private Text title;
    [SerializeField]
    private Text content;
    [SerializeField]
    private Text time;
    [SerializeField]
    private Text count;
    [SerializeField]
    private GameObject focus;
    [SerializeField]
    private GameObject focusButton;
    [SerializeField]
    private GameObject unfocusButton;
    public ChatItemTalkData data { get; private set; }

    protected void Set(ChatItemTalkData data)
    {
        // The active toggle happens only when a different data object is bound, so re-setting the
        // same object leaves the row running.
        if (this.data != data)
        {
            this.gameObject.SetActive(false);
            this.gameObject.SetActive(true);
        }

        this.data = data;
        this.title.text = data.title;

        this.content.text = data.content;

        System.DateTime Time = TimerManager.instance.transDateTime(data.time, LoginConfig.localTimeZone);
        this.time.text = Time.ToString("HH:mm");

        // Counts above 99 show as 99+, so 150 gives 99+ and 7 gives 7; a count of 0 hides the
        // badge's parent.
        this.count.text = data.count > 99 ? ("99+") : (data.count.ToString());
        this.count.transform.parent.gameObject.SetActive(data.count > 0);
        // When focused, the marker and the unfocus button show; when not focused, only the focus
        // button shows.
        focus.SetActive(data.focus);
        focusButton.SetActive(!data.focus);
        unfocusButton.SetActive(data.focus);
        
    }

    public void DeleteTalk()
    {
        StartCoroutine(DeleteTalkCoroutine());
    }

    private System.Collections.IEnumerator DeleteTalkCoroutine()
    {
        // The list refresh waits until this talk's stored messages have been cleared.
        yield return chatmain.SQL.ClearMessage(data.talkID);
        chatmain.Talk.OnEnable();
    }

    public void OnFocus(bool focus)
    {
        if (focus)
        {
            // Focus is kept as a ChatTalkFocus row keyed by talkID, and unfocusing deletes that
            // row.
            SQLiteDynamic<ChatTalkFocus>.Insert(new ChatTalkFocus() { talkID = this.data.talkID });
        }
        else
        {
            SQLiteDynamic<ChatTalkFocus>.Delete(new ChatTalkFocus() { talkID = this.data.talkID });
        }
        chatmain.Talk.OnEnable();
    }
    
}
