/*
 * Pinch-to-zoom for a UI element: with two touches, the change in finger distance since the last
 * frame scales the transform between 1 and 2. Its local position is then clamped to bounds that
 * grow with the scale. The ScrollRect is off while two fingers are down and back on otherwise.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class Bacr_Scaling : MonoBehaviour {

    private Touch oldTouch1;
    private Touch oldTouch2;
    public ScrollRect scroll;
    RectTransform rect;

    // Start is called before the first frame update
    void Start()
    {
        rect = transform.GetComponent<RectTransform>();
    }

    // Update is called once per frame
    void Update()
    {

        // Restoring the scroll first means that lifting a finger hands control back to scrolling
        // on the next frame.
        if (!scroll.enabled) scroll.enabled = true;

        if (Input.touchCount < 2) return;
        if (scroll.enabled) scroll.enabled = false;

        Touch newTouch1 = Input.GetTouch(0);
        Touch newTouch2 = Input.GetTouch(1);

        // A new or cancelled touch only records a baseline, so the first frame of a pinch never
        // jumps.
        if (newTouch1.phase == TouchPhase.Began || newTouch2.phase == TouchPhase.Began ||
            newTouch1.phase == TouchPhase.Canceled || newTouch2.phase == TouchPhase.Canceled)
        {
            oldTouch1 = newTouch1;
            oldTouch2 = newTouch2;
            return;
        }

        float oldDistance = Vector2.Distance(oldTouch1.position, oldTouch2.position);
        float newDistance = Vector2.Distance(newTouch1.position, newTouch2.position);

        float offset = newDistance - oldDistance;

        // For example, fingers spreading 200 px give 0.5, so a scale of 1 becomes 1.5.
        float scaleFactor = offset / 400f;
        float localScale = transform.localScale.x;
        localScale += scaleFactor;

        if (localScale + scaleFactor < 1f) localScale = 1f;
        if (localScale + scaleFactor > 2f) localScale = 2f;

        transform.localScale = new Vector3(localScale, localScale);

        float posX = transform.localPosition.x;
        float posY = transform.localPosition.y;

        if (posY < -1f) posY = -1f;
        // The y upper limit and both x limits widen as the scale grows, so a zoomed element can
        // pan further.
        if (posY > (rect.sizeDelta.y * localScale - 324f))
            posY = (rect.sizeDelta.y * localScale - 324f);

        if (posX > (rect.sizeDelta.x / 2f * localScale - 635f))
            posX = rect.sizeDelta.x / 2f * localScale - 635f;

        if (posX < -rect.sizeDelta.x / 2f * localScale + 635f)
            posX = -rect.sizeDelta.x / 2f * localScale + 635f;

        transform.localPosition = new Vector3(posX, posY);

        if (newTouch1.phase == TouchPhase.Canceled && newTouch2.phase == TouchPhase.Canceled)
            scroll.enabled = true;

        oldTouch1 = newTouch1;
        oldTouch2 = newTouch2;
    }
}
