/*
 * Routes messages to listeners by message type. A static table maps each MessageTypeID to an inner
 * table of listeners keyed by moduleID, so a module can register at most once per type.
 * triggleEvent finds the inner table and calls each listener's HandleEvent synchronously.
 * ResponseCallback is the entry point for network responses and clears their timeout before
 * dispatch. A type value of 0 is rejected by add, remove and trigger.
 */
using System.Collections;

using UnityEngine;
using System;
using System.Collections.Generic;

public class GameEventArgs : System.EventArgs
{
    public GameEventArgs(object t)
    {
        data = t;
    }

    public GameEventArgs(object t, object id)
    {
        data = t;
        // Convert.ToInt32 accepts an enum or numeric id; a value that cannot be converted throws
        // here.
        messageId = Convert.ToInt32(id);
    }
    
    public object data { get; set; }
    
    public int messageId { get; set; }
}

public class GameEventManger
{
    /// <summary>
    /// The table is static, so every GameEventManger object shares it, even though access normally
    /// goes through the singleton.
    /// </summary>
    public static Hashtable eventTable = new Hashtable();
    static GameEventManger myinstance = null;

    public GameEventManger()
    {
    }

    public static GameEventManger instance
    {
        get
        {
            if (myinstance == null)
            {
                myinstance = new GameEventManger();
            }
            return myinstance;
        }
    }
    /// <summary>
    /// add event manager.
    /// </summary>
    /// <param name="eventType">event type.</param>
    /// <param name="listener">objec type.</param>
    public bool addEventListener(MessageTypeID eventType, IEventListener listener)
    {
        Hashtable tempHash = checkEventAdd(eventType, listener);
        if (tempHash == null)
        {
            return false;
        }
        // checkEventAdd has already rejected a duplicate moduleID, so Hashtable.Add cannot throw
        // for a repeated key here.
        tempHash.Add(listener.moduleID, listener);
        eventTable[eventType] = tempHash;

        return true;
    }

    public bool removeEventListener(MessageTypeID eventType, IEventListener listener)
    {
        Hashtable tempHash = checkEventRemove(eventType, listener);
        if (tempHash == null)
        {
            return false;
        }
        tempHash.Remove(listener.moduleID);
        return true;
    }
    
    public void removeAllEventListener()
    {
        eventTable.Clear();
    }

    public bool triggleEvent(MessageTypeID eventType, GameEventArgs data)
    {
        if ((int)eventType == 0)
        {
            return false;
        }

        if (!eventTable.ContainsKey(eventType))
        {
            return false;
        }

        Hashtable tabletemp = (Hashtable)eventTable[eventType];

        // Listeners are called in Hashtable enumeration order, which is unspecified, so they must
        // not rely on one another running first.
        foreach (DictionaryEntry p in tabletemp)
        {
            IEventListener pp = (IEventListener)p.Value;
            pp.HandleEvent(data);
        }
        return true;
    }

    public static void eventDispose(IEventListener listener)
    {
        foreach (DictionaryEntry p in eventTable)
        {
            Hashtable tabletemp = (Hashtable) p.Value;
            if (listener != null && tabletemp.ContainsKey(listener.moduleID))
            {
                tabletemp.Remove(listener.moduleID);
            }
        }

        // Passing null removes nothing per type; instead every registration for every type is then
        // cleared.
        if (listener == null) eventTable.Clear();
    }

    static Hashtable checkEventAdd(MessageTypeID eventType, IEventListener listener)
    {
        if ((int)eventType == 0)
        {
            return null;
        }

        if (!eventTable.ContainsKey(eventType))
        {
            eventTable.Add(eventType, new Hashtable());
        }
        Hashtable tabletemp = (Hashtable)eventTable[eventType];

        if (tabletemp.ContainsKey(listener.moduleID))
        {
            return null;
        }
        return tabletemp;
    }

    static Hashtable checkEventRemove(MessageTypeID eventType, IEventListener listener)
    {
        if ((int)eventType == 0)
        {
            return null;
        }
        // Hashtable's indexer returns null for a missing key, so a type that was never registered
        // falls through to the null check.
        Hashtable tabletemp = (Hashtable)eventTable[eventType];
        if (tabletemp != null && tabletemp.ContainsKey(listener.moduleID))
        {
            return tabletemp;
        }
        return null;
    }

    public void ResponseCallback(object sender, ResponseEventArgs response)
    {
        // The timeout callback for this msgID is removed before the listeners run, and msgID is
        // also passed on as the event's messageId.
        MessageHandler.instance.RemoveTimeoutCB((MessageTypeID)response.msgID);
        triggleEvent((MessageTypeID)response.msgID, new GameEventArgs(response.data, response.msgID));
    }

}
