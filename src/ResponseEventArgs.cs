using System;

/// <summary>
/// Event payload pairing a message id with its untyped response object.
/// </summary>
public class ResponseEventArgs : EventArgs
{
    public int msgID;
    public object data;

    public ResponseEventArgs(int id, object t)
    {
        msgID = id;
        data = t;
    }
}
