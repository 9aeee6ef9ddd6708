/*
 * Value type pairing a Unity animator controller with an untyped extra parameter.
 */
using UnityEngine;

public struct GUIRoll_Control
{
    public RuntimeAnimatorController control;
    public object addparm;
}
