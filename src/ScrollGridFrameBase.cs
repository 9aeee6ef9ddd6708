/*
 * Base for grid items whose SetInfo receives their data from ScrollPanelManager.
 */
using UnityEngine;

public abstract class ScrollGridFrameBase : MonoBehaviour
{
    public virtual void SetInfo(object obj)
    {

    }
}
