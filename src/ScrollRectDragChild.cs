using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// Passes drags on a child (a button in a list) on to the ScrollRect, so the list still scrolls.
/// </summary>
public class ScrollRectDragChild : MonoBehaviour, IBeginDragHandler, IDragHandler, IEndDragHandler
{
    [SerializeField]
    private ScrollRect m_ScrollRect;

    public void DragChildSet(ScrollRect scrollRect)
    {
        m_ScrollRect = scrollRect;
    }

    public void OnBeginDrag(PointerEventData eventData)
    {
        if (m_ScrollRect != null) m_ScrollRect.OnBeginDrag(eventData);
    }

    public void OnDrag(PointerEventData eventData)
    {
        if (m_ScrollRect != null) m_ScrollRect.OnDrag(eventData);
    }

    public void OnEndDrag(PointerEventData eventData)
    {
        if (m_ScrollRect != null) m_ScrollRect.OnEndDrag(eventData);
    }
}
