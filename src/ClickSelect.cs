/*
 * Passes each pointer click on this object to the onClick delegate, and does nothing when no
 * handler is assigned.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.EventSystems;


public class ClickSelect : MonoBehaviour, IPointerClickHandler
{
    public System.Action onClick;

    #region IPointerClickHandler 实现

    public void OnPointerClick(PointerEventData eventData)
    {
        if (onClick != null)
            onClick();
    }

    #endregion
}
