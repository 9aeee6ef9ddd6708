/*
 * Adds a click sound to a Button: Awake registers one onClick listener that plays either a numeric
 * sound id or an EffectSound value.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class AudioButton : MonoBehaviour
{
  public Button button;
  public EffectSound sound = EffectSound.Play_UI_BET;
  public int id = -1;

  public void Awake()
  {
    this.button = (Object) this.button != (Object) null ? this.button : ((Component) this).GetComponent<Button>();
    // An id of 0 or more overrides sound; the default -1 falls back to it.
    if (this.id >= 0)
      this.button.onClick.AddListener((UnityAction) (() => AudioManager.instance.EffectSound_Play(this.id, 0.8f, false, 0.0f)));
    else
      this.button.onClick.AddListener((UnityAction) (() => AudioManager.instance.EffectSound_Play(this.sound, false, 0.0f, 0.8f)));
  }
}
