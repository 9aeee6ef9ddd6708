/*
 * Input field that tracks focus: the flag turns true on select and false on deselect, and
 * getHotKeyClose reads or overrides it.
 */
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class CustomInputField : InputField
{
    private bool hokKeyClose;
    public bool getHotKeyClose
    {
        set
        {
            hokKeyClose = value;
        }
        get
        {
            return hokKeyClose;
        }
    }

    public override void OnSelect(BaseEventData eventData)
    {
        base.OnSelect(eventData);
        // Set after the base call, so the flag reflects focus once selection has completed.
        hokKeyClose = true;
    }

    public override void OnDeselect(BaseEventData eventData)
    {
        base.OnDeselect(eventData);
        hokKeyClose = false;
    }
}
