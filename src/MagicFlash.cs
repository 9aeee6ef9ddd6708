using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Makes a bonus box image blink while enabled.
/// </summary>
public class MagicFlash : MonoBehaviour
{
    public Image image;
    public float speed = 2f;

    private void Update()
    {
        Color c = image.color;
        c.a = Mathf.Abs(Mathf.Sin(Time.time * speed));
        image.color = c;
    }
}
