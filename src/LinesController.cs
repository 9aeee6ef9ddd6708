/*
 * Draws a set of polyline meshes as children of this object, one UIMeshLine for each configured
 * Line. Rebuilding disables every child line and then fills each Line into a disabled child with
 * the same point count, creating a child only when no such child exists. Children are kept and
 * reused rather than destroyed.
 */
using System;
using UnityEngine;

public class LinesController : MonoBehaviour
{
    [Serializable]
    public class Line
    {

        public LinePoint[] points;
    }
    public LinesController.Line[] lines;
    public Material material;
    /// <summary>
    /// Unity calls this when inspector values change, so edits to lines are redrawn at once;
    /// SetLines calls it to rebuild at runtime.
    /// </summary>
    private void OnValidate()
    {
        this.ClearLines();
        LinesController.Line[] array = this.lines;
        for (int i = 0; i < array.Length; i++)
        {
            LinesController.Line line = array[i];
            this.AddLine(line);
        }
    }
    public void SetLines(LinesController.Line[] lines)
    {
        this.lines = lines;
        this.OnValidate();
    }
    public UIMeshLine AddLine(LinesController.Line line)
    {
        // A reused line is only taken when its point count matches, so the loop below covers only
        // the points both sides have.
        UIMeshLine line2 = this.GetLine(line.points.Length);
        for (int i = 0; i < line2.GetPointCount(); i++)
        {
            if (i >= line.points.Length)
            {
                break;
            }
            // Each incoming point is given width 10 and 10 curve divisions, which also changes the
            // caller's LinePoint array.
            line.points[i].width = 10f;
            line.points[i].nextCurveDivideCount = 10;
            line2.SetPointInfo(i, line.points[i]);
        }
        line2.enabled = true;
        return line2;
    }
    /// <summary>
    /// Lines are only disabled, so GetLine can reuse them when the next set is added.
    /// </summary>
    public void ClearLines()
    {
        UIMeshLine[] componentsInChildren = base.GetComponentsInChildren<UIMeshLine>();
        for (int i = 0; i < componentsInChildren.Length; i++)
        {
            UIMeshLine uIMeshLine = componentsInChildren[i];
            uIMeshLine.enabled = false;
        }
    }
    /// <summary>
    /// A disabled child is reused only when its point count equals the one requested. Enabled
    /// children are skipped, so two lines added in one rebuild never share a mesh.
    /// </summary>
    private UIMeshLine GetLine(int count)
    {
        UIMeshLine[] componentsInChildren = base.GetComponentsInChildren<UIMeshLine>();
        UIMeshLine uIMeshLine = null;
        UIMeshLine[] array = componentsInChildren;
        for (int i = 0; i < array.Length; i++)
        {
            UIMeshLine uIMeshLine2 = array[i];
            if (!uIMeshLine2.enabled && uIMeshLine2.GetPointCount() == count)
            {
                uIMeshLine = uIMeshLine2;
                break;
            }
        }
        uIMeshLine = (uIMeshLine ?? this.CreateLine(count));
        uIMeshLine.material = this.material;
        return uIMeshLine;
    }
    private UIMeshLine CreateLine(int count)
    {
        // A new line starts with count default points, which AddLine then overwrites one by one.
        UIMeshLine uIMeshLine = new GameObject().AddComponent<UIMeshLine>();
        uIMeshLine.transform.SetParent(base.transform);
        uIMeshLine.rectTransform.anchoredPosition3D = Vector3.zero;
        uIMeshLine.transform.localScale = Vector3.one;
        for (int i = 0; i < count; i++)
        {
            uIMeshLine.AddPoint(default(LinePoint));
        }
        uIMeshLine.material = this.material;
        return uIMeshLine;
    }

}
