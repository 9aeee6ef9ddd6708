/*
 * A group-chat record holding the message type, text, send time, and the sender's name and face
 * photo, all set through its one constructor.
 */
using UnityEngine;


public class GroupsChatData 
{
    public chatType Send_Type;
    public string Send_Word = string.Empty;

    public string Sender_Name;
    public string Sender_Facephoto;
    public long Send_Time;


    public GroupsChatData(chatType send_Type, long send_Time, string send_word, string send_name, string send_facephoto)
    {
        this.Send_Type = send_Type;
        this.Send_Time = send_Time;
        this.Send_Word = send_word;
        this.Sender_Name = send_name;
        this.Sender_Facephoto = send_facephoto;
    }
}
