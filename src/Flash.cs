/*
 * Blinks an Image while this component is enabled by flipping its enabled flag every rate seconds
 * and calling onChange after each flip; disabling it stops the blinking and leaves the image
 * visible.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class Flash : MonoBehaviour
{
    public Action onChange;
    public Image Image;
    public float rate = 0.1f;
    private void OnEnable()
    {
        if (Image == null) Image = GetComponent<Image>();
        CancelInvoke();
        Image.enabled = true;
        InvokeAction.InvokeRepeating(this, () =>
         {
             Image.enabled = !(Image.enabled);
             if (onChange != null)
                 onChange();
         }, rate, rate);
    }

    private void OnDisable()
    {
        CancelInvoke();
        Image.enabled = true;
    }

}
