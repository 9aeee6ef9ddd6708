/*
 * Each frame, shifts the image opposite to its slot's movement and wraps its Y position.
 */
using UnityEngine;
using UnityEngine.UI;

public class BoxingSlot : MonoBehaviour
{
    public Image image;
    public RectTransform rectTransform;
    private Vector2 lastPosition = Vector2.zero;

    public void Update()
    {
        if (rectTransform.anchoredPosition == lastPosition)
        {
            return;
        }
        Vector2 dis = rectTransform.anchoredPosition - lastPosition;
        // A jump of more than 90 in either direction only updates lastPosition. Otherwise Y
        // becomes (y - dy) % 212 + 212, so y 100 with dy 30 gives 282.
        if (dis.y > 90f || dis.y < -90f)
        {
        }
        else
        {
            image.rectTransform.SetPositionY((image.rectTransform.anchoredPosition.y - dis.y) % 212f + 212f);
        }
        lastPosition = rectTransform.anchoredPosition;
    }
}
