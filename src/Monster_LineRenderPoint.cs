/*
 * Moves two marker transforms onto the first and last points of the line renderer when setPos is
 * called.
 */
using UnityEngine;

public class Monster_LineRenderPoint : MonoBehaviour
{
    public LineRenderer m_LineRenderer;
    public Transform[] PointTransform;
    public AnimationCurve[] Curves;

    public void setPos()
    {
        PointTransform[0].position = m_LineRenderer.GetPosition(0); //左上角第一个
        PointTransform[1].position = m_LineRenderer.GetPosition(m_LineRenderer.positionCount - 1); //最后一个
    }
}
