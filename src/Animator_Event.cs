/*
 * Lets callers attach callbacks that Trigger, Stop and OnComplete fire, with OnComplete also
 * hiding the object and optionally destroying it.
 */
using UnityEngine;

/// <summary>
/// 啟用 OnComplete 動畫時 GameObject 會被關閉
/// </summary>
public class Animator_Event : MonoBehaviour
{
    /// <summary>
    /// 是否在動畫播放完畢後刪除此物件
    /// </summary>
    public bool onDestory;
    public delegate void Event();
    public Event TriggerEvent;
    public Event StopEvent;

    /// <summary>
    /// 動畫播放完成後執行此 Event
    /// </summary>
    public Event CompeleteEvent;

    public void Trigger()
    {
        if (TriggerEvent != null)
            this.TriggerEvent();
    }

    public void Stop()
    {
        if (StopEvent != null)
            this.StopEvent();
    }

    public void OnComplete()
    {
        this.gameObject.SetActive(false);
        if (CompeleteEvent != null)
        {
            this.CompeleteEvent();
            // Destroy runs only inside the null check, so with no completion event the object is
            // just deactivated even when onDestory is true.
            if (onDestory)
            {
                Destroy(this.gameObject);
            }
        }
    }

    public void ClearEvent()
    {
        // TriggerEvent is kept.
        CompeleteEvent = null;
        StopEvent = null;
    }
}
