/*
 * Tints a UI button's image and label together to show its pointer state: mid grey at rest, white
 * while hovered and dark grey while the left mouse button holds it. Every pointer callback picks a
 * state and passes it to ReSet, which writes the same colour to both the Image and the Text.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
public class BTNChangeColor : MonoBehaviour, IPointerDownHandler, IEventSystemHandler, IPointerExitHandler, IPointerUpHandler, IPointerEnterHandler
{
    private enum BTNType
    {
        Normal,
        Light,
        Press,
        Disable
    }
    public Image m_Image;
    public Text Text;
    /// <summary>
    /// Starts in the resting tint so the button does not show a stale colour before any pointer
    /// event arrives.
    /// </summary>
    public void Start()
    {
        this.ReSet(BTNChangeColor.BTNType.Normal);
    }
    public void OnPointerExit(PointerEventData eventData)
    {
        this.ReSet(BTNChangeColor.BTNType.Normal);
    }
    public void OnPointerUp(PointerEventData eventData)
    {
        this.ReSet(BTNChangeColor.BTNType.Normal);
    }
    public void OnPointerDown(PointerEventData eventData)
    {
        // Only the left mouse button darkens the button, so a right or middle press leaves the
        // hover tint.
        if (Input.GetMouseButton(0))
        {
            this.ReSet(BTNChangeColor.BTNType.Press);
        }
    }
    public void OnPointerEnter(PointerEventData eventData)
    {
        // A pointer that comes back over the button with the left button still held goes straight
        // to the pressed tint instead of the hover tint.
        if (Input.GetMouseButton(0))
        {
            this.ReSet(BTNChangeColor.BTNType.Press);
        }
        else
        {
            this.ReSet(BTNChangeColor.BTNType.Light);
        }
    }
    /// <summary>
    /// The three-argument Color constructor sets alpha to 1, so each state changes only brightness
    /// and keeps the button opaque. Disable has no branch and falls through to default, which
    /// leaves the current colours unchanged.
    /// </summary>
    private void ReSet(BTNChangeColor.BTNType type)
    {
        if (type == BTNChangeColor.BTNType.Press)
        {
            this.m_Image.color = new Color(0.5f, 0.5f, 0.5f);
            this.Text.color = new Color(0.5f, 0.5f, 0.5f);
            return;
        }
        switch (type)
        {
            case BTNChangeColor.BTNType.Normal:
                this.m_Image.color = new Color(0.9f, 0.9f, 0.9f);
                this.Text.color = new Color(0.9f, 0.9f, 0.9f);
                return;
            case BTNChangeColor.BTNType.Light:
                this.m_Image.color = new Color(1f, 1f, 1f);
                this.Text.color = new Color(1f, 1f, 1f);
                return;
            default:
                return;
        }
    }

}
