/*
 * Gives button kinds fixed values from 0 to 8, each tagged with a string such as Button_OK, and
 * places BLACK_MASK among them at 5.
 */
using UnityEngine;

public enum ButtonType
{
    [StringValueAttribute("Button_OK")]
    BUTTON_OK = 0,
    [StringValueAttribute("Button_YES")]
    BUTTON_YES = 1,
    [StringValueAttribute("Button_NO")]
    BUTTON_NO = 2,
    [StringValueAttribute("Button_SKIP")]
    BUTTON_SKIP = 3,
    [StringValueAttribute("Button_Cancel")]
    BUTTON_CANCEL = 4,
    [StringValueAttribute("BlackMask")]
    BLACK_MASK = 5,
    [StringValueAttribute("Button_Middle")]
    BUTTON_Middle = 6,
    [StringValueAttribute("Button_Left")]
    BUTTON_Left = 7,
    [StringValueAttribute("Button_Right")]
    BUTTON_Right = 8
}
