/*
 * Gives a GameObject its own click and pointer-enter sounds, played through AudioManager.
 * SetButtonSound adds the listener only when none is present, and overwrites both sounds on every
 * call.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// Plays a sound when its GameObject is clicked and another when the pointer enters it.
/// </summary>
public class ButtonEffectSoundListener : MonoBehaviour, IPointerClickHandler, IPointerEnterHandler
{
    EffectSound m_ClickSound;
    EffectSound m_EnterSound;

    public static void SetButtonSound(GameObject go, EffectSound clickSound, EffectSound enterSound = EffectSound.None)
    {
        ButtonEffectSoundListener listener = go.GetComponent<ButtonEffectSoundListener>();
        if (listener == null)
        {
            listener = go.AddComponent<ButtonEffectSoundListener>();
        }
        listener.m_ClickSound = clickSound;
        listener.m_EnterSound = enterSound;
    }

    public void OnPointerClick(PointerEventData eventData)
    {
        Button button = GetComponent<Button>();
        // Without a Button the click always sounds. With one, it sounds only while interactable,
        // so disabled buttons stay silent.
        if (button == null || button.interactable)
        {
            AudioManager.instance.EffectSound_Play(m_ClickSound);
        }
    }

    public void OnPointerEnter(PointerEventData eventData)
    {
        AudioManager.instance.EffectSound_Play(m_EnterSound);
    }
}
