/*
 * Shows the outline object while the pointer is over this object, and hides it again when the
 * pointer leaves or the press is released.
 */
using UnityEngine;

public class ButtonHoverEffect : MonoBehaviour
{
    public GameObject btnOutline;
    
    private void Awake()
    {
        EventTriggerListener.Get( gameObject ).onEnter = OnBtnEnter;
        EventTriggerListener.Get( gameObject ).onExit  = OnBtnExit;
        EventTriggerListener.Get( gameObject ).onUp    = OnBtnExit;
    }
    
    private void OnBtnEnter( GameObject go )
    {
        btnOutline.SetActive( true );
    }
    
    private void OnBtnExit( GameObject go )
    {
        btnOutline.SetActive( false );
    }
}
