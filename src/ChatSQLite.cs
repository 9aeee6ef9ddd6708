using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// The player's stored chat: group and private lines, read times and pinned talks, in the per-user database.
/// </summary>
public class ChatSQLite : MonoBehaviour
{
    public IEnumerator Init()
    {
        SQLiteDynamic<ChatMessageRecords>.CheckUserDB();
        SQLiteDynamic<ChatReadTimeInfo>.CheckUserDB();
        SQLiteDynamic<ChatTalkFocus>.CheckUserDB();
        yield break;
    }

    private static string Quote(string s)
    {
        return "'" + (s ?? string.Empty).Replace("'", "''") + "'";
    }

    public void SaveMessage(ChatMessageRecords record)
    {
        SQLiteDynamic<ChatMessageRecords>.Insert(record);
    }

    public List<ChatMessageRecords> LoadMessage(string talkID)
    {
        return SQLiteDynamic<ChatMessageRecords>.Select("*", "talkID=" + Quote(talkID) + " ORDER BY nowTime");
    }

    public List<ChatMessageRecords> LoadAllMessage()
    {
        return SQLiteDynamic<ChatMessageRecords>.Select("*", "1=1 ORDER BY nowTime");
    }

    public IEnumerator ClearMessage(string talkID)
    {
        SQLiteDynamic<ChatMessageRecords>.Execute("DELETE FROM ChatMessageRecords WHERE talkID=" + Quote(talkID));
        SQLiteDynamic<ChatReadTimeInfo>.Execute("DELETE FROM ChatReadTimeInfo WHERE nickName=" + Quote(talkID));
        yield break;
    }

    public long GetReadTime(string talkID)
    {
        var info = SQLiteDynamic<ChatReadTimeInfo>.Select("*", "nickName=" + Quote(talkID)).FirstOrDefault();
        return info == null ? 0 : info.readTime;
    }

    public void SetReadTime(string talkID, long readTime)
    {
        SQLiteDynamic<ChatReadTimeInfo>.Execute("DELETE FROM ChatReadTimeInfo WHERE nickName=" + Quote(talkID));
        SQLiteDynamic<ChatReadTimeInfo>.Insert(new ChatReadTimeInfo() { nickName = talkID, readTime = readTime });
    }

    public List<string> GetFocus()
    {
        return SQLiteDynamic<ChatTalkFocus>.Select("*", null).Select(f => f.talkID).ToList();
    }
}
