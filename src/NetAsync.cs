/*
 * Raises serverResponse once per received message, with a null sender.
 */
using System;

/// <summary>
/// 把收包執行緒解出的訊息交給 serverResponse 的訂閱者 (GameEventManger)
/// </summary>
public static class NetAsync
{
    public static event EventHandler<ResponseEventArgs> serverResponse;

    public static void receiveResponese(int msgID, object data)
    {
        // Reading the event into a local first keeps a subscriber leaving after the null check
        // from causing a null call.
        EventHandler<ResponseEventArgs> handler = serverResponse;
        if (handler != null)
        {
            handler(null, new ResponseEventArgs(msgID, data));
        }
    }
}
