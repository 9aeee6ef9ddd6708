/*
 * Draws a win line through the cells of a 6x6 slot grid. Each flat symbol index is split into a
 * column and a row, and that cell's position is measured in this controller's local space. The
 * points go to the base AddLine, and the line it returns is then styled and placed on top.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class HolmesLine : LinesController {
    public HolmesSlotMachine slotMachine;
    /// <summary>
    /// Index i maps to column i/6 through orderX and to row i%6 through orderY; for example, 7
    /// gives column 1, row 1, and 30 gives column 5, row 0.
    /// </summary>
    int[] orderX = new int[] { 0, 0, 0, 0, 0, 0, 1, 1, 1, 1, 1, 1, 2, 2, 2, 2, 2, 2, 3, 3, 3, 3, 3, 3, 4, 4, 4, 4, 4, 4, 5, 5, 5, 5, 5, 5 };
    int[] orderY = new int[] { 0, 1, 2, 3, 4, 5, 0, 1, 2, 3, 4, 5, 0, 1, 2, 3, 4, 5, 0, 1, 2, 3, 4, 5, 0, 1, 2, 3, 4, 5, 0, 1, 2, 3, 4, 5 };

    private void SetSlotsGroupEnable(bool enable) {
        foreach (var group in slotMachine.slotMachine.slots.Select(g => g.gridLayoutGroup)) {
            group.enabled = enable;
        }
    }

    public UIMeshLine AddLine(List<int> symbolsIndex, int length) {
        // Layout groups stay off while cells are moved out and back, so they cannot rearrange the
        // cells during measurement.
        SetSlotsGroupEnable(false);
        LinesController.Line p_Line = new Line();
        List<LinePoint> pointList = new List<LinePoint>();
        foreach (int i in symbolsIndex) {
            RectTransform rect = slotMachine.SymbolAnims[orderX[i]][orderY[i]].transform.parent.GetComponent<RectTransform>();
            Transform parent = rect.transform.parent;
            int siblingIndex = rect.transform.GetSiblingIndex();
            // Reparenting to this transform makes localPosition read in the line's own space; the
            // original parent and sibling index are restored afterwards.
            rect.transform.SetParent(transform);
            // Edge columns get an extra point half a cell width outward, so the line runs to the
            // grid's outer borders.
            if (orderX[i] == 0) {
                pointList.Add(new LinePoint(new Vector2(rect.gameObject.transform.localPosition.x - rect.sizeDelta.x / 2, rect.gameObject.transform.localPosition.y)));
            }
            pointList.Add(new LinePoint(rect.gameObject.transform.localPosition));
            if (orderX[i] == 5) {
                pointList.Add(new LinePoint(new Vector2(rect.gameObject.transform.localPosition.x + rect.sizeDelta.x / 2, rect.gameObject.transform.localPosition.y)));
            }
            rect.transform.SetParent(parent);
            rect.transform.SetSiblingIndex(siblingIndex);
        }
        SetSlotsGroupEnable(true);
        p_Line.points = pointList.ToArray();
        UIMeshLine line = AddLine(p_Line);
        line.m_width = 5;
        line.fillLineJoint = true;
        line.fillDivideAngle = 1;
        line.fillRatio = 0.5f;
        line.transform.SetAsLastSibling();
        return line;
    }
}
