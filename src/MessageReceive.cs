/*
 * Buffers incoming events for a module and runs per-message callbacks later, on whichever thread
 * calls MessageDequeue. HandleEvent, invoked by GameEventManger, only enqueues under a lock.
 * MessageDequeue drains up to three events per call and invokes the callback stored for each
 * message type. Callbacks registered with addEventListener fire once and are then unregistered,
 * while those from UpdateEventListenerForBroadcast stay until removed.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Protocol;


public class MessageReceive : IEventListener
{
    /// <summary>
    /// Stores a callback together with whether it stays registered after its first matching
    /// message.
    /// </summary>
    private class ReceiveCallbackData
    {
        public ReceiveCallbackData(VoidDelegate ReceiveCB, bool isBroadcast)
        {
            m_cb = ReceiveCB;
            m_isBroadcast = isBroadcast;
        }

        public VoidDelegate m_cb;
        public bool m_isBroadcast;

        public VoidDelegate ReveiceCallback
        {
            get { return m_cb; }
        }

        public bool IsBroadcast
        {
            get { return m_isBroadcast; }
        }
    }


    #region ......
    private Queue<GameEventArgs> m_qReceiveMessage = new Queue<GameEventArgs>();
    private Dictionary<MessageTypeID, ReceiveCallbackData> m_dReceiveCallback = new Dictionary<MessageTypeID, ReceiveCallbackData>();
    #endregion

    #region .ctor
    public MessageReceive()
    {
        // Every instance of the same class gets the same moduleID, its type name. GameEventManger
        // keys listeners by moduleID, so only one such instance can be registered per message type
        // at a time.
        moduleID = GetType().Name;
    }
    #endregion

    #region MyRegion
    protected string mID = string.Empty;
    #endregion

    //做MessageDequeue，丟到Queue<GameEventArgs> m_qReceiveMessage陣列，存放資料，為了避免多執行緒 在Queue時添加資料
    public bool HandleEvent(GameEventArgs evt)
    {
        if (evt != null)
        {
            lock (m_qReceiveMessage)
            {
                m_qReceiveMessage.Enqueue(evt);
            }
            return true;
        }
        return false;
    }
    
    internal void MessageDequeue()
    {
        GameEventArgs tEvent = null;
        
        // With five events queued, one call handles three of them and the next call handles the
        // remaining two.
        int dequeueCountMax = 3;
        int dequeueCount = 0;

        while (m_qReceiveMessage.Count > 0 && dequeueCount < dequeueCountMax)
        {
            dequeueCount++;
            lock (m_qReceiveMessage)
            {
                tEvent = m_qReceiveMessage.Dequeue();
            }

            MessageTypeID id = (MessageTypeID)tEvent.messageId;

            if (m_dReceiveCallback.ContainsKey(id) && m_dReceiveCallback[id].ReveiceCallback != null)
            {
                m_dReceiveCallback[id].ReveiceCallback(tEvent.data);
            }

            // Non-broadcast entries are one-shot: the callback entry is dropped and the module is
            // unregistered from GameEventManger for that type.
            if (m_dReceiveCallback.ContainsKey(id) && !m_dReceiveCallback[id].IsBroadcast)
            {
                m_dReceiveCallback.Remove(id);
                removeEventListener(id);
            }
        }
    }

    internal bool addEventListener(MessageTypeID idSend, MessageTypeID idReceive, VoidDelegate ReceiveCallback)
    {
        // An existing entry is kept, so a second call with a different callback does not replace
        // the first. The return value reflects only the GameEventManger registration, which is
        // false when this module is already registered for that type.
        if (!m_dReceiveCallback.ContainsKey(idReceive))
        {
            m_dReceiveCallback.Add(idReceive, new ReceiveCallbackData(ReceiveCallback, false));
        }
        return GameEventManger.instance.addEventListener(idReceive, this);
    }

    internal bool UpdateEventListenerForBroadcast(MessageTypeID idReceive, VoidDelegate ReceiveCallback)
    {
        if (!m_dReceiveCallback.ContainsKey(idReceive))
        {
            m_dReceiveCallback.Add(idReceive, new ReceiveCallbackData(ReceiveCallback, true));
        }
        else
        {
            m_dReceiveCallback.Remove(idReceive);
            m_dReceiveCallback.Add(idReceive, new ReceiveCallbackData(ReceiveCallback, true));
        }
        return GameEventManger.instance.addEventListener(idReceive, this);
    }

    internal bool removeEventListener(MessageTypeID idReceive, bool delRec = false)
    {
        // By default the callback entry is kept, so adding the listener again later reuses the old
        // callback.
        if (delRec && m_dReceiveCallback.ContainsKey(idReceive))
        {
            m_dReceiveCallback.Remove(idReceive);
        }
        return GameEventManger.instance.removeEventListener(idReceive, this);
    }

    internal void removeAllEventListener()
    {
        // This clears every registration in the shared event table, not only this module's.
        GameEventManger.instance.removeAllEventListener();
        m_dReceiveCallback.Clear();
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
