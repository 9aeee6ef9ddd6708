/*
 * Gives UI buttons parameterless methods to call. Each On… method forwards a click by calling
 * Invoke on its matching EventField, and the last two methods play the bet or spin sound through
 * the shared AudioManager.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class MagicEvent : MonoBehaviour {
    public EventField onButtonSpinClick;
    public EventField onButtonAllStop;
    public EventField onButtonScore;
    public EventField onButtonNext;
    public EventField onButtonBetClick;
    public EventField onButtonBetMaxClick;
    public EventField onButtonAutoPlayClick;
    public EventField onButtonAutoPlayStopClick;
    public EventField onButtonRecordClick;
    public EventField onButtonInstructionClick;

    public Button buttonVoive;
    public Button buttonAllStop;
    public Button buttonAutoPlay;
    public Button buttonAutoPlayStop;
    
    public GearsGameObject gearsGameObjectStart;
    public Button buttonSpin;
    public Button betBtn;
    public Button betMaxBtn;
    public Button BoardBtn;

    /// <summary>
    /// This and the On… methods below differ only in which EventField they invoke.
    /// </summary>
    public void OnButtonSpinClick() {
        onButtonSpinClick.Invoke();
    }

    public void OnButtonAllStop() {
        onButtonAllStop.Invoke();
    }

    public void OnButtonScore() {
        onButtonScore.Invoke();
    }

    public void OnButtonNext() {
        onButtonNext.Invoke();
    }

    public void OnButtonBetClick() {
        onButtonBetClick.Invoke();
    }

    public void OnButtonBetMaxClick() {
        onButtonBetMaxClick.Invoke();
    }

    public void OnButtonAutoPlayClick() {
        onButtonAutoPlayClick.Invoke();
    }

    public void OnButtonAutoPlayStopClick() {
        onButtonAutoPlayStopClick.Invoke();
    }

    public void OnButtonRecordClick() {
        onButtonRecordClick.Invoke();
    }

    public void OnButtonInstructionClick() {
        onButtonInstructionClick.Invoke();
    }
    
    /// <summary>
    /// Plays the same bet sound that MagicBonusD plays on each pick.
    /// </summary>
    public void ButtonEffectSound() {
        AudioManager.instance.EffectSound_Play(EffectSound.Play_UI_BET);
    }

    /// <summary>
    /// Spin-button version of the sound hook, playing the spin effect instead.
    /// </summary>
    public void ButtonEffectSoundSpin() {
        AudioManager.instance.EffectSound_Play(EffectSound.Play_UI_Spin);
    }
}
