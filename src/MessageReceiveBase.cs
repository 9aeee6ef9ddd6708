/*
 * Abstract base for modules that receive events. Subclasses implement HandleEvent and may override
 * MessageDequeue, and they manage the queue and callback dictionary themselves. The registration
 * helpers forward to GameEventManger and use this instance when no listener is given.
 */
using System.Collections.Generic;
using Protocol;

public abstract class MessageReceiveBase : IEventListener
{
    internal Queue<GameEventArgs> m_qReceiveMessage = new Queue<GameEventArgs>();
    internal Dictionary<MessageTypeID, VoidDelegate> m_dReceiveCallback = new Dictionary<MessageTypeID, VoidDelegate>();

    public abstract bool HandleEvent(GameEventArgs evt);

    #region ......
    public MessageReceiveBase()
    {
        // The moduleID is the concrete subclass name, so all instances of one subclass share it
        // and only one of them can be registered per message type.
        moduleID = GetType().Name;
    }

    #endregion

    #region MyRegion
    protected string mID = string.Empty;
    #endregion

    public virtual void MessageDequeue() { }

    internal bool addEventListener(MessageTypeID type, IEventListener listener = null)
    {
        if (listener == null)
        {
            listener = this;
        }
        return GameEventManger.instance.addEventListener(type, listener);
    }

    internal bool removeEventListener(MessageTypeID type, IEventListener listener = null)
    {
        if (listener == null)
        {
            listener = this;
        }
        return GameEventManger.instance.removeEventListener(type, listener);
    }

    internal bool triggleEvent(MessageTypeID type, GameEventArgs args)
    {
        return GameEventManger.instance.triggleEvent(type, args);
    }




    public string moduleID
    {
        get { return mID; }
        set { mID = value; }
    }





}
