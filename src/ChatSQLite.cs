/*
 * Keeps three tables in the player's database: stored chat lines, one read time per talk, and
 * pinned talks. Lines are read back ordered by nowTime, which the talk list relies on to take the
 * last row as the latest. Read times and line deletions go row by row through Select then Delete.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// The player's stored chat: group and private lines, read times and pinned talks, in the per-user database;
/// rows are found and removed by example (SQLiteDynamic's Select and Delete), so no value goes into the SQL text here.
/// </summary>
public class ChatSQLite : MonoBehaviour
{
    public IEnumerator Init()
    {
        // Makes sure each table exists before any other method here reads or writes it.
        SQLiteDynamic<ChatMessageRecords>.CheckUserDB();
        SQLiteDynamic<ChatReadTimeInfo>.CheckUserDB();
        SQLiteDynamic<ChatTalkFocus>.CheckUserDB();
        yield break;
    }

    public void SaveMessage(ChatMessageRecords record)
    {
        SQLiteDynamic<ChatMessageRecords>.Insert(record);
    }

    public List<ChatMessageRecords> LoadMessage(string talkID)
    {
        // Only talkID is set on the example, so every line of that talk is returned, oldest first.
        return SQLiteDynamic<ChatMessageRecords>.Select(new ChatMessageRecords() { talkID = talkID }, "ORDER BY nowTime");
    }

    public List<ChatMessageRecords> LoadAllMessage()
    {
        // An empty example matches all stored lines.
        return SQLiteDynamic<ChatMessageRecords>.Select(new ChatMessageRecords(), "ORDER BY nowTime");
    }

    public IEnumerator ClearMessage(string talkID)
    {
        foreach (ChatMessageRecords record in LoadMessage(talkID))
        {
            SQLiteDynamic<ChatMessageRecords>.Delete(record);
        }
        // Clearing a talk also drops its read time, so a fresh talk starts with read time 0.
        ClearReadTime(talkID);
        yield break;
    }

    public long GetReadTime(string talkID)
    {
        var info = SQLiteDynamic<ChatReadTimeInfo>.Select(new ChatReadTimeInfo() { nickName = talkID }).FirstOrDefault();
        // With no stored read time the result is 0, so every line from others counts as unread.
        return info == null ? 0 : info.readTime;
    }

    public void SetReadTime(string talkID, long readTime)
    {
        // Deleting before inserting keeps at most one read-time row per talk through these
        // methods.
        ClearReadTime(talkID);
        SQLiteDynamic<ChatReadTimeInfo>.Insert(new ChatReadTimeInfo() { nickName = talkID, readTime = readTime });
    }

    private void ClearReadTime(string talkID)
    {
        foreach (ChatReadTimeInfo info in SQLiteDynamic<ChatReadTimeInfo>.Select(new ChatReadTimeInfo() { nickName = talkID }))
        {
            SQLiteDynamic<ChatReadTimeInfo>.Delete(info);
        }
    }

    public List<string> GetFocus()
    {
        // Returns the talkIDs of all pinned rows; this class only reads them.
        return SQLiteDynamic<ChatTalkFocus>.Select(new ChatTalkFocus()).Select(f => f.talkID).ToList();
    }
}
