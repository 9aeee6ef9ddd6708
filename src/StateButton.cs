/*
 * A State over Button values, marked Serializable, with the same change callback.
 */
using System;
using UnityEngine.UI;

[Serializable]
public class StateButton : State<Button>
{
    public StateButton(Action<Button> onChange) : base(onChange)
    {
    }
}
