using System;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// One emoticon button; a click passes the emoticon to the listeners.
/// </summary>
public class EmoticonImage : Image, IPointerClickHandler
{
    public string ImageFileName;

    private Action<EmoticonImage> m_onClick;

    public void AddClickListener(Action<EmoticonImage> listener)
    {
        m_onClick += listener;
    }

    public void OnPointerClick(PointerEventData eventData)
    {
        if (m_onClick != null)
        {
            m_onClick(this);
        }
    }
}
