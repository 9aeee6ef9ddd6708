/*
 * One private-chat record: the message type, send time, text, a read flag, and a name that
 * defaults to empty.
 */
using UnityEngine;

public class PrivateChatData
{
    public chatType Send_Type;
    public string Send_Word = string.Empty;
    public bool isRead;

    public long Send_Time;

    public string m_name = string.Empty;

    public PrivateChatData(chatType m_send_Type, long nowTime, string send_word, bool read, string name = "")
    {
        this.Send_Type = m_send_Type;
        this.Send_Time = nowTime;
        this.Send_Word = send_word;
        this.isRead = read;
        this.m_name = name;
    }
}
