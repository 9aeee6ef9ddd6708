/*
 * Holds shared enums and a callback type for a rolling UI list, a per-item index and param holder,
 * and a component that tweens an object's local position. SetMove snaps the object to the source
 * and starts DoTweenExtention.DoMove toward the target. When the tween ends, finishend clears the
 * effect and calls the caller's callback with this object.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class GUIRoll_Common
{
    // 表面上下或左右移動
    public enum RollKind
    {
        Horizontal,
        Vertical
    }
    // 移動特效
    public enum Effect
    {
        none,
        Shake,
        Moving
    }
    // 移動狀態
    public enum RollState
    {
        Stop,       // 已靜止
        Rolling,    // 正在移動中
        Stopping,   // 正在慢下來
        RollScale,  // 正在縮放
    }

    // 事件
    public delegate void RollDelegate(GameObject go);
}
public class GUIRoll_Data : MonoBehaviour
{
    public int index;
    public int param;
}
public class GUIRoll_Effect : MonoBehaviour
{
    public GUIRoll_Common.Effect m_effect = GUIRoll_Common.Effect.none;
    // 傳遞參數
    private Vector3 parm_vector1 = new Vector3();

    private GUIRoll_Common.RollDelegate onfinsish = null;

    public void SetMove(Vector3 source, Vector3 target, float speed, GUIRoll_Common.RollDelegate finsish)
    {
        m_effect = GUIRoll_Common.Effect.Moving;
        gameObject.transform.localPosition = source;
        parm_vector1 = target;
        onfinsish = finsish;
        // The tween length is speed divided by 1000, so a speed of 500 gives 0.5.
        DoTweenExtention.DoMove(gameObject.transform, target, speed / 1000, finishend);
    }

    private void finishend(GameObject go)
    {
        // Places the object exactly on the stored target, whatever position the tween ended on.
        gameObject.transform.localPosition = parm_vector1;
        m_effect = GUIRoll_Common.Effect.none;
        if (onfinsish != null)
            onfinsish(gameObject);
    }
}
