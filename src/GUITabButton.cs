/*
 * Tracks a set of tab buttons in which only the selected tab's Button is interactable.
 * AddTabButton registers the click listener and sounds. A click on another tab disables the old
 * tab and passes it to the untab callback, then enables the clicked tab and passes it to the tab
 * callback. SetTabIndex marks a starting tab without firing either callback.
 */
using UnityEngine;
using UnityEngine.UI;

public class GUITabButton
{
    EventTriggerListener.VoidDelegate _tabclick;
    EventTriggerListener.VoidDelegate _untabclick;

    readonly System.Collections.Generic.IList<GameObject> _tabbutton = new System.Collections.Generic.List<GameObject>();
    /// <summary>
    /// -1 means nothing is selected yet, so the first click skips the untab step.
    /// </summary>
    int oldindex = -1;

    public GUITabButton(EventTriggerListener.VoidDelegate tabclick, EventTriggerListener.VoidDelegate untabclick)
    {
        _tabclick = tabclick;
        _untabclick = untabclick;
    }

    public void AddTabButton(GameObject go, EffectSound sound_confirm = EffectSound.UI_Confirm, EffectSound sound_choose = EffectSound.UI_Choose)
    {
        EventTriggerListener.Get(go).onClick += ClickTabButton;
        ButtonEffectSoundListener.SetButtonSound(go, sound_confirm, sound_choose);
        _tabbutton.Add(go);
    }

    public void SetTabIndex(int index)
    {
        _tabbutton[index].GetComponentInChildren<Button>().interactable = true;
        oldindex = index;
    }

    void ClickTabButton(GameObject go)
    {
        // Position in registration order; clicking the tab that is already selected does nothing.
        int index = _tabbutton.IndexOf(go);
        if (oldindex != index)
        {
            if (oldindex != -1)
            {
                _tabbutton[oldindex].GetComponentInChildren<Button>().interactable = false;
                if (_untabclick != null)
                    _untabclick(_tabbutton[oldindex]);
            }
            oldindex = index;

            go.GetComponentInChildren<Button>().interactable = true;
            if (_tabclick != null)
                _tabclick(go);
        }
    }
}
