/*
 * Flip-book animation over the inherited sprite array. On enable it starts at frame 0, then steps
 * index every Rate seconds and resizes the image to each sprite unless DontNativeSize is set.
 */
using UnityEngine;
using UnityEngine.UI;

public class SpritSheet : GearsSprite
{
    public bool Loop;
    public bool DontNativeSize;
    public float Rate = 0.1f;

    void OnEnable()
    {
        // Cancels any earlier repeat before a new one is scheduled.
        CancelInvoke();

        index = 0;
        if (!DontNativeSize)
            image.SetNativeSize();
        this.InvokeRepeating(() =>
        {
            index++;
            if (!DontNativeSize)
                image.SetNativeSize();
            // Without Loop it stops on the last frame. Disabling runs OnDisable, which resets
            // index to 0, so the frame is restored right after.
            if (!Loop && index >= array.Length - 1)
            {
                int currentIndex = index;
                enabled = false;
                index = currentIndex;
                if (!DontNativeSize)
                    image.SetNativeSize();
            }
        }, Rate, Rate);
    }

    void OnDisable()
    {
        CancelInvoke();
        index = 0;
        if (!DontNativeSize)
            image.SetNativeSize();
    }
}
