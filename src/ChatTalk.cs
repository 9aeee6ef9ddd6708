/*
 * Builds the talk list from the stored group and private lines, one entry per talkID, with its
 * last line, time, pin flag and count of unread lines from others. The badge total is updated on
 * every rebuild, but the list view only reloads while this object is active. Init must run first,
 * and each later non-channel line rebuilds the list.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// The list of stored group and private talks: pinned first, then the latest; each with its last line and
/// the lines not yet read, summed in the red count.
/// </summary>
public class ChatTalk : MonoBehaviour
{
    [SerializeField]
    private ChatMain chatmain;
    [SerializeField]
    private LoopListView listView;
    [SerializeField]
    private ChatRedCount redCount;

    private bool m_ready;

    public IEnumerator Init()
    {
        // Until this flag is set, OnEnable does nothing, including Unity's own call when the
        // object is enabled.
        m_ready = true;
        chatmain.Network.onMessage.AddListener(r =>
        {
            if (r.GetTalkType() != TalkType.Channel) { OnEnable(); }
        });
        OnEnable();
        yield break;
    }

    public void OnEnable()
    {
        if (!m_ready) { return; }
        string me = User.instance.userData.NickName;
        List<string> focus = chatmain.SQL.GetFocus();
        List<ChatItemTalkData> talks = new List<ChatItemTalkData>();
        // Stored lines come ordered by nowTime, so Last in each group is the most recent line.
        foreach (var talk in chatmain.SQL.LoadAllMessage().Where(r => r.GetTalkType() == TalkType.Group || r.GetTalkType() == TalkType.Private).GroupBy(r => r.talkID))
        {
            ChatMessageRecords last = talk.Last();
            long readTime = chatmain.SQL.GetReadTime(talk.Key);
            ChatItemTalkData data;
            if (last.GetTalkType() == TalkType.Group)
            {
                // A group without a known name falls back to the listeners text of its last line.
                data = new ChatItemTalkGroupData() { groupID = last.channel, title = chatmain.Group.GetGroupName(last.channel) ?? last.listeners };
            }
            else
            {
                // The face photo comes from the other player's latest line; a talk holding only
                // own lines gets an empty photo.
                ChatMessageRecords other = talk.LastOrDefault(r => r.name != me);
                data = new ChatItemTalkPrivateData() { facephoto = other == null ? string.Empty : other.facephoto, title = talk.Key };
            }
            data.talkID = talk.Key;
            data.content = last.words;
            data.time = last.nowTime;
            // Example: read time 100 and other people's lines at 90, 120 and 130 give a count of
            // 2; own lines never count.
            data.count = talk.Count(r => r.name != me && r.nowTime > readTime);
            data.focus = focus.Contains(talk.Key);
            talks.Add(data);
        }
        // The badge is updated before the active check, so it stays current while the list is
        // hidden.
        redCount.count = talks.Sum(t => t.count);
        if (gameObject.activeSelf == false) { return; }
        // Pinned talks come first, then newest last line first.
        listView.Load(talks.OrderByDescending(t => t.focus).ThenByDescending(t => t.time).Cast<ILoopListItemData>().ToList());
    }
}
