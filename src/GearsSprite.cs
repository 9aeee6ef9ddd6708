/*
 * Passes each Sprite that Gears hands to OnChange to the linked Image's sprite.
 */
using UnityEngine;
using UnityEngine.UI;

public class GearsSprite : Gears<Sprite>
{
    public Image image;

    public override void OnChange(Sprite t)
    {
        image.sprite = t;
    }
}
