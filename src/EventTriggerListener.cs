/*
 * Turns the pointer overrides of EventTrigger into per-event delegates that receive this
 * GameObject. Each override first runs the base handler, so any entries set up in the inherited
 * triggers list still fire, and then calls its delegate if one is set. Only the click path checks
 * a Button on the same object.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// Pointer callbacks on a GameObject. A click on a Button that is not interactable is ignored.
/// </summary>
public class EventTriggerListener : EventTrigger
{
    public delegate void VoidDelegate(GameObject go);

    /// <summary>
    /// Each delegate receives the GameObject this component sits on, not the event data.
    /// </summary>
    public VoidDelegate onClick;
    public VoidDelegate onDown;
    public VoidDelegate onUp;
    public VoidDelegate onEnter;
    public VoidDelegate onExit;
    /// <summary>
    /// Set by callers that route onClick through their own interactable check.
    /// </summary>
    public VoidDelegate onButtonClick;

    public static EventTriggerListener Get(GameObject go)
    {
        // Reuses the component already on go, so Get can be called again and again and listeners
        // added on it keep their delegates.
        EventTriggerListener listener = go.GetComponent<EventTriggerListener>();
        if (listener == null)
        {
            listener = go.AddComponent<EventTriggerListener>();
        }
        return listener;
    }

    public override void OnPointerClick(PointerEventData eventData)
    {
        base.OnPointerClick(eventData);
        // The Button lookup runs on every click, and only onClick is gated by it; down, up, enter
        // and exit fire even while the button is not interactable.
        Button button = GetComponent<Button>();
        if (onClick != null && (button == null || button.interactable))
        {
            onClick(gameObject);
        }
    }

    public override void OnPointerDown(PointerEventData eventData)
    {
        base.OnPointerDown(eventData);
        if (onDown != null) onDown(gameObject);
    }

    public override void OnPointerUp(PointerEventData eventData)
    {
        base.OnPointerUp(eventData);
        if (onUp != null) onUp(gameObject);
    }

    public override void OnPointerEnter(PointerEventData eventData)
    {
        base.OnPointerEnter(eventData);
        if (onEnter != null) onEnter(gameObject);
    }

    public override void OnPointerExit(PointerEventData eventData)
    {
        base.OnPointerExit(eventData);
        if (onExit != null) onExit(gameObject);
    }
}
