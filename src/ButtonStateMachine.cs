/*
 * Shows one button from State.List at a time: a click locks the clicked button, and OnChange shows
 * only the chosen button and unlocks it.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class ButtonStateMachine : MonoBehaviour
{
  public StateButton State;

  public ButtonStateMachine()
  {
    this.State = new StateButton(new Action<Button>(this.OnChange));
  }

  private void Awake()
  {
    foreach (Button current in this.State.List)
    {
      Button btn = current;
      // Disables both the Button and its event trigger, blocking repeat clicks until OnChange
      // re-enables that button.
      EventTriggerListener.Get(((Component) btn).gameObject).onClick += (EventTriggerListener.VoidDelegate) (o =>
      {
        ((Selectable) btn).interactable = ((Behaviour) EventListener.Get((MonoBehaviour) btn).eventTrigger).enabled = false;
      });
    }
  }

  private void OnChange(Button button)
  {
    foreach (Button current in this.State.List)
      ((Component) current).gameObject.SetActive((UnityEngine.Object) current == (UnityEngine.Object) button);
    ((Selectable) button).interactable = ((Behaviour) EventListener.Get((MonoBehaviour) button).eventTrigger).enabled = true;
  }
}
