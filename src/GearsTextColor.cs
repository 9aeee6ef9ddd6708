/*
 * Passes each Color that Gears hands to OnChange to the linked Text's color.
 */
using UnityEngine;
using UnityEngine.UI;

public class GearsTextColor : Gears<Color>
{
    public Text text;

    public override void OnChange(Color t)
    {
        text.color = t;
    }
}
