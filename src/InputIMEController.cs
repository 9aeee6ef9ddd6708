/*
 * Signs the component up for select and deselect events from the Unity event system on its
 * GameObject.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class InputIMEController : MonoBehaviour, ISelectHandler, IDeselectHandler
{
    System.IntPtr g_hIMC = System.IntPtr.Zero;

    public void OnSelect(BaseEventData eventData)
    {
    }

    public void OnDeselect(BaseEventData eventData)
    {
    }
}
