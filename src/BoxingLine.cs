/*
 * Builds a win-line mesh through chosen slot symbols and places it among the reels. The two order
 * tables turn each flat symbol index into a column and a row. The symbol image is briefly moved
 * under this object so its position can be read in this object's space, and the points are handed
 * to the inherited AddLine(Line). Symbols in column 0 or column 4 also add a point at the left or
 * right edge, so the line spans the full width.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using JetBrains.Annotations;
using System.Linq;
using DG.Tweening;
using System.Security.Cryptography;
using Object = UnityEngine.Object;

public class BoxingLine : LinesController
{
    public BoxingSlotMachine slotMachine;

    /// <summary>
    /// These tables map a flat index to a column and a row. The columns hold 3, 3, 4, 4 and 5
    /// symbols, so index 10 gives column 3, row 0.
    /// </summary>
    private int[] orderX = new int[] { 0, 0, 0, 1, 1, 1, 2, 2, 2, 2, 3, 3, 3, 3, 4, 4, 4, 4, 4 };
    private int[] orderY = new int[] { 0, 1, 2, 0, 1, 2, 0, 1, 2, 3, 0, 1, 2, 3, 0, 1, 2, 3, 4 };

    private void SetSlotsGroupEnable(bool enable)
    {
        foreach (var item in slotMachine.slotMachine.slots.Select(g => g.gridLayoutGroup))
        {
            item.enabled = enable;
        }
    }
    public UIMeshLine AddLine(List<int> symbolsIndex, int length)
    {
        // Grid layouts are switched off while symbols leave and rejoin them, so they do not
        // rearrange a reel during the move.
        SetSlotsGroupEnable(false);
        Line line = new Line();
        List<LinePoint> points = new List<LinePoint>();
        foreach (var x in symbolsIndex)
        {
            var item = slotMachine.Symbols[orderX[x]][orderY[x]];
            var parent = item.transform.parent;
            var sibing = item.transform.GetSiblingIndex();
            item.transform.SetParent(transform);
            if (orderX[x] == 0)
            {
                points.Add(new LinePoint(new Vector2(GetComponent<RectTransform>().sizeDelta.x / -2f, item.rectTransform.anchoredPosition.y)));
            }
            points.Add(new LinePoint(item.rectTransform.anchoredPosition));
            if (orderX[x] == 4)
            {
                points.Add(new LinePoint(new Vector2(GetComponent<RectTransform>().sizeDelta.x / 2f, item.rectTransform.anchoredPosition.y)));
            }
            // The parent and sibling index are restored right after the position is read, which
            // leaves the reel's child order unchanged.
            item.transform.SetParent(parent);
            item.transform.SetSiblingIndex(sibing);
        }
        SetSlotsGroupEnable(true);
        line.points = points.ToArray();
        var l = AddLine(line);
        l.transform.SetSiblingIndex(0);
        // With length 3, the line gets the sibling index one below that of the parent of slot 2's
        // grid. With length 0 or less, it stays at index 0.
        if (length > 0)
        {
            l.transform.SetSiblingIndex(slotMachine.slotMachine.slots[length - 1].gridLayoutGroup.transform.parent.GetSiblingIndex() - 1);
        }
        return l;
    }

    public void Test()
    {
        var x = AddLine(new List<int>(new int[] { 0, 3, 6, 10, 14 }), 3);
    }
}

[Serializable]
public class BOXINGLinePosData
{
    private int id;
    //1~5共有pos1~5共20條中獎線相對應的symbol數(如果同西只算1次)
    private int pos1;
    private int pos2;
    private int pos3;
    private int pos4;
    private int pos5;

    public int getPos1()
    {
        return pos1;
    }

    public void setPos1(int pos1)
    {
        this.pos1 = pos1;
    }

    public int getPos2()
    {
        return pos2;
    }

    public void setPos2(int pos2)
    {
        this.pos2 = pos2;
    }

    public int getPos3()
    {
        return pos3;
    }

    public void setPos3(int pos3)
    {
        this.pos3 = pos3;
    }

    public int getPos4()
    {
        return pos4;
    }

    public void setPos4(int pos4)
    {
        this.pos4 = pos4;
    }

    public int getPos5()
    {
        return pos5;
    }

    public void setPos5(int pos5)
    {
        this.pos5 = pos5;
    }

    public int getId()
    {
        return id;
    }

    public void setId(int id)
    {
        this.id = id;
    }
}
