/*
 * Wraps a GameObject's EventTrigger so callbacks can be attached for each event type without
 * building entries by hand. Get returns a new wrapper on each call, but the wrapper holds only the
 * trigger, so two wrappers for one object act on the same trigger. Add, Remove and Invoke all go
 * through GetEntry, which finds the entry for the type or creates it.
 */
using System;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;

/// <summary>
/// Adds and removes callbacks on the EventTrigger of a GameObject (added when missing).
/// </summary>
public class EventListener
{
    public EventTrigger eventTrigger { get; private set; }

    public static EventListener Get(GameObject go)
    {
        EventTrigger trigger = go.GetComponent<EventTrigger>();
        // Reuses an existing trigger, so repeated Get calls never stack extra EventTrigger
        // components.
        return new EventListener { eventTrigger = trigger != null ? trigger : go.AddComponent<EventTrigger>() };
    }

    public static EventListener Get(Component component)
    {
        return Get(component.gameObject);
    }

    /// <summary>
    /// Returns the listener added, for Remove.
    /// </summary>
    public UnityAction<BaseEventData> Add(Action<BaseEventData> callback, EventTriggerType type = EventTriggerType.PointerClick)
    {
        // Keeps this exact delegate so Remove can match it later; a new wrapper of the same
        // callback would not match.
        UnityAction<BaseEventData> call = new UnityAction<BaseEventData>(callback);
        GetEntry(type).callback.AddListener(call);
        return call;
    }

    public void Add(Action callback, EventTriggerType type = EventTriggerType.PointerClick)
    {
        // The wrapping lambda is not returned, so a callback added through this overload cannot be
        // taken off with Remove.
        Add(e => callback(), type);
    }

    public void Remove(UnityAction<BaseEventData> call, EventTriggerType type)
    {
        GetEntry(type).callback.RemoveListener(call);
    }

    public void Invoke(EventTriggerType type)
    {
        // Fires the entry's listeners directly, passing a new PointerEventData built on the
        // current EventSystem rather than any real pointer data.
        GetEntry(type).callback.Invoke(new PointerEventData(EventSystem.current));
    }

    EventTrigger.Entry GetEntry(EventTriggerType type)
    {
        // Takes the first entry with this type; when there is none it appends one, so even Remove
        // or Invoke on an unused type leaves an empty entry behind.
        EventTrigger.Entry entry = eventTrigger.triggers.Find(e => e.eventID == type);
        if (entry == null)
        {
            entry = new EventTrigger.Entry();
            entry.eventID = type;
            eventTrigger.triggers.Add(entry);
        }
        return entry;
    }
}
