// Stand-in for the UIMeshLine package (not to be had here): a UI line through points. Nothing is drawn, so the
// line keeps its points and settings.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public struct LinePoint
{
    public Vector2 point;
    public float width, angle;
    public bool isFold, isPrvCurve, isNextCurve;
    public Vector2 prvCurveOffset, nextCurveOffset;
    public int nextCurveDivideCount;

    public LinePoint(Vector2 point) : this()
    {
        this.point = point;
    }
}

public class UIMeshLine : MaskableGraphic
{
    readonly List<LinePoint> m_points = new List<LinePoint>();
    public float m_width;
    public bool eachWidth, fillLineJoint;
    public float fillDivideAngle, fillRatio;

    public void AddPoint(LinePoint point)
    {
        m_points.Add(point);
    }

    public int GetPointCount()
    {
        return m_points.Count;
    }

    public void SetPointInfo(int index, LinePoint point)
    {
        m_points[index] = point;
    }
}
