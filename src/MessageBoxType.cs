/*
 * Lists the kinds of message box, and each member carries a StringValue attribute that holds a
 * distinct window name string.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public enum MessageBoxType
{
    [StringValue("Window_OK")] BOX_OK,
    [StringValue("Window_YesNo")] BOX_YES_NO,
    [StringValue("Window_YesSkip")] BOX_YES_SKIP,

    /// <summary>
    /// Custom variants are split by button count, one or two.
    /// </summary>
    [StringValue("Window_Custom_1btn")] BOX_Custom_1btn,
    [StringValue("Window_Custom_2btn")] BOX_Custom_2btn,

    [StringValue("Window_Disconnect_2btn")] BOX_Disconnect_2btn,
    [StringValue("Window_Disconnect_OK")] BOX_Disconnect_OK,
}
