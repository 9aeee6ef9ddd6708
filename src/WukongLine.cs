/*
 * Draws payline meshes over a 5x3 symbol grid, either through grid cells picked by index or from
 * preset pixel coordinates held in WukongLineData entries. Grid indices 0–14 run down each reel
 * and then across: orderX gives the reel and orderY the row, so index 7 is reel 2, row 1.
 * AllLineShow and AddLine_ID create the preset lines only while the Lines list is empty, and
 * otherwise just restyle them. AllLineHide and ClearLine call the inherited ClearLines and hide
 * the tag group or the circle marker.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;


public class WukongLine : LinesController
{
    public WukongSlotMachine WukongSlotMachine;
    public CurveSlotMachineComponent slotMachine;

    public List<WukongLineData> LineDatas;
    public Image[] Nums;
    public GameObject Tags;
    public Image Cir;

    public Shader LineShader;
    Material mat;
    /// <summary>
    /// Index-to-cell tables where orderX[i] equals i / 3 and orderY[i] equals i % 3; for example,
    /// index 11 maps to reel 3, row 2.
    /// </summary>
    int[] orderX = new int[] { 0, 0, 0, 1, 1, 1, 2, 2, 2, 3, 3, 3, 4, 4, 4 };
    int[] orderY = new int[] { 0, 1, 2, 0, 1, 2, 0, 1, 2, 0, 1, 2, 0, 1, 2 };

    List<UIMeshLine> Lines = new List<UIMeshLine>();
    /// <summary>
    /// Enables or disables the grid layout group on every reel; AddLine turns them off only while
    /// it reparents symbol images, then turns them back on.
    /// </summary>
    private void SetSlotsGroupEnable(bool enable)
    {
        foreach (var g in slotMachine.slotMachine.slots.Select(g => g.gridLayoutGroup))
        {
            g.enabled = enable;
        }
    }

    /// <summary>
    /// Builds a line through the listed cells in the given order. Each symbol image is briefly
    /// parented under this object so that its anchoredPosition is read in this object's space, then
    /// put back under its symbol. A cell on reel 0 adds a point half a symbol width to its left,
    /// and a cell on reel 4 adds one half a width to its right, so the line runs past the outer
    /// reels.
    /// </summary>
    public UIMeshLine AddLine(List<int> symbolsIndex, int length)
    {
        SetSlotsGroupEnable(false);
        Line lineData = new Line();
        List<LinePoint> pList = new List<LinePoint>();

        foreach (var i in symbolsIndex)
        {
            RectTransform symbol = WukongSlotMachine.Symbol[orderX[i]][orderY[i]];
            Image image = symbol.GetComponentInChildren<Image>();
            int siblingIndex = image.transform.GetSiblingIndex();
            
            image.transform.SetParent(transform);

            if (orderX[i] == 0)
            {
                pList.Add(new LinePoint(new Vector2(image.rectTransform.anchoredPosition.x - symbol.sizeDelta.x / 2, image.rectTransform.anchoredPosition.y)));
            }

            pList.Add(new LinePoint(image.rectTransform.anchoredPosition));

            if (orderX[i] == 4)
            {
                pList.Add(new LinePoint(new Vector2(image.rectTransform.anchoredPosition.x + symbol.sizeDelta.x / 2, image.rectTransform.anchoredPosition.y)));
            }
            // SetParent without a sibling index makes the image the symbol's last child.
            image.transform.SetParent(symbol);
        }
        SetSlotsGroupEnable(true);
        lineData.points = pList.ToArray();

        // The base AddLine creates the mesh; these settings match the preset lines built in
        // addLins, and SetAsLastSibling draws it above earlier siblings.
        var l = AddLine(lineData);
        l.m_width = 5;
        l.fillLineJoint = true;
        l.fillDivideAngle = 1f;
        l.fillRatio = 0.5f;
        l.transform.SetAsLastSibling();
        return l;
    }

    /// <summary>
    /// Shows every preset line in its own color at width 5 with no material, which undoes any
    /// highlight applied by AddLine_ID.
    /// </summary>
    public void AllLineShow()
    {
        if (Lines == null)
        {
            Lines = new List<UIMeshLine>();
            Lines.Clear();
        }
        if (Lines.Count == 0)
        {
            addLins();
        }
        else
        {
            // Lines[i] matches LineDatas[i] because addLins appends one line per entry in the same
            // order.
            for (int i = 0; i < Lines.Count; i++)
            {
                WukongLineData l = LineDatas[i];
                Lines[i].color = l.Color;
                Lines[i].m_width = 5;
                Lines[i].material = null;
                Lines[i].enabled = true;
            }
        }

        Tags.SetActive(true);
    }

    public void AllLineHide()
    {
        ClearLines();
        Tags.SetActive(false);
    }

    /// <summary>
    /// Highlights one preset line by a 1-based id, so id 1 uses Lines[0], LineDatas[0] and Nums[0].
    /// The line is set to white, given the gradient material and widened to 8, and the Cir marker
    /// is moved onto that line's number image.
    /// </summary>
    public void AddLine_ID(int id)
    {
        if (Lines == null)
        {
            Lines = new List<UIMeshLine>();
            Lines.Clear();
        }
        if (Lines.Count == 0)
        {
            addLins();
        }

        Lines[id - 1].enabled = true;
        WukongLineData l = LineDatas[id - 1];
        Lines[id - 1].color = new Color32(0xFF, 0xFF, 0xFF, 0xFF);

        // The gradient material is created once and shared by every line highlighted afterwards,
        // so editing it changes all of them.
        if (mat == null)
        {
            mat = new Material(LineShader);
            mat.SetColor("_ColorTop", new Color(231.0f / 255.0f, 117.0f / 255.0f, 33.0f / 255.0f));
            mat.SetColor("_ColorMid", new Color(253.0f / 255.0f, 211.0f / 255.0f, 73.0f / 255.0f));
            mat.SetColor("_ColorBot", new Color(183.0f / 255.0f, 48.0f / 255.0f, 19.0f / 255.0f));
            mat.SetFloat("_Middle", 0.5f);

            // 3000 is Unity's Transparent render queue.
            mat.renderQueue = 3000;
        }
        Lines[id - 1].material = mat;
        Lines[id - 1].m_width = 8;
        Cir.gameObject.transform.SetParent(Nums[id - 1].gameObject.transform);
        // Places the marker 6 units above the number image's pivot, in that image's local space.
        Cir.gameObject.transform.localPosition = new Vector3(0, 6, 0);
        Cir.gameObject.SetActive(true);
    }

    public void ClearLine()
    {
        ClearLines();
        Cir.gameObject.SetActive(false);
    }

    /// <summary>
    /// Creates one line per LineDatas entry from its LinePos rows of (x, y), where y counts
    /// downward. Subtracting from 640 and 360 re-centres the points on (640, 360) with y pointing
    /// up; for example, (0, 0) becomes (-640, 360) and (640, 360) becomes (0, 0).
    /// </summary>
    void addLins()
    {
        for (int i = 0; i < LineDatas.Count; i++)
        {

            WukongLineData l = LineDatas[i];
            Line lineData = new Line();
            List<LinePoint> pList = new List<LinePoint>();
            for (int j = 0; j < l.LinePos.GetLength(0); j++)
            {
                pList.Add(new LinePoint(new Vector2(l.LinePos[j, 0] - 640, 360 - l.LinePos[j, 1])));
            }
            lineData.points = pList.ToArray();
            var lo = AddLine(lineData);
            lo.m_width = 5;
            lo.fillLineJoint = true;
            lo.fillDivideAngle = 1f;
            lo.fillRatio = 0.5f;
            lo.transform.SetAsLastSibling();
            lo.color = l.Color;
            // A zero local position keeps the converted points measured from this object's origin.
            lo.transform.localPosition = Vector3.zero;
            Lines.Add(lo);
        }
    }
}
