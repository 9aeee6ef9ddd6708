/*
 * Draws one win line through chosen reel symbols and runs a timed show: the line fades in, holds
 * until Hide is called, then fades out. ShowLine and AddLine collect points the same way the line
 * builder does, except that rows here start one child lower. ShowLine keeps the first count
 * symbols under this object for the whole show and returns them only after the fade-out. AddLine
 * returns every symbol at once. Both record each symbol's parent and sibling index so they can be
 * restored.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;
using System;
using System.Linq;
using DG.Tweening;
using System.Security.Cryptography;
using Object = UnityEngine.Object;

public class BoxingLinesController : LinesController
{
    public BoxingSlotMachine slotMachine;

    private int[] orderX = new int[] { 0, 0, 0, 1, 1, 1, 2, 2, 2, 2, 3, 3, 3, 3, 4, 4, 4, 4, 4 };
    /// <summary>
    /// The column layout matches the line builder's tables, but rows are shifted by one, so index
    /// 10 gives column 3, child 1.
    /// </summary>
    private int[] orderY = new int[] { 1, 2, 3, 1, 2, 3, 1, 2, 3, 4, 1, 2, 3, 4, 1, 2, 3, 4, 5 };

    /// <summary>
    /// ShowLine sets this and only Hide clears it. ShowLine waits on it between the fade-in and the
    /// fade-out, so calling Hide before the fade-in ends skips the hold.
    /// </summary>
    public bool isShow { get; private set; }

    private void SetSlotsGroupEnable(bool enable)
    {
        foreach (var item in slotMachine.slotMachine.slots.Select(g => g.gridLayoutGroup))
        {
            item.enabled = enable;
        }
    }
    public IEnumerator ShowLine(List<int> symbolsIndex, int count)
    {
        isShow = true;
        SetSlotsGroupEnable(false);
        Line line = new Line();
        List<LinePoint> points = new List<LinePoint>();

        var baseParent = new Dictionary<Image, Transform>();
        var baseSibling = new Dictionary<Image, int>();
        foreach (var x in symbolsIndex)
        {
            var item = slotMachine.Symbols[orderX[x]][orderY[x]];
            baseParent[item] = item.transform.parent;
            baseSibling[item] = item.transform.GetSiblingIndex();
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

            // Symbols at position count or later in the list go back to their reel immediately;
            // earlier ones stay here until the show ends. IndexOf returns the first position of
            // that index in the list.
            if (symbolsIndex.IndexOf(x) >= count)
            {
                item.transform.SetParent(baseParent[item]);
                item.transform.SetSiblingIndex(baseSibling[item]);
                baseParent.Remove(item);
                baseSibling.Remove(item);
            }
        }

        // Alpha starts at zero so the new line stays invisible until the fade-in tween raises it
        // to 1 over 0.2 seconds.
        material.SetColor("_Color", new Color(1f, 1f, 1f, 0f));
        line.points = points.ToArray();
        SetLines(new Line[] { line });

        float alpha = 0;
        yield return DOTween.To(() => alpha, (a) => { alpha = a; material.SetColor("_Color", new Color(0.75f, 1f, 1f, a)); }, 1f, 0.2f).Coroutine();
        yield return new WaitWhile(() => isShow);

        yield return DOTween.To(() => alpha, (a) => { alpha = a; material.SetColor("_Color", new Color(0.75f, 1f, 1f, a)); }, 0, 0.2f).Coroutine();

        // All parents are restored before any sibling index, so the stored indices are applied
        // only once every moved symbol is back in its reel.
        foreach (var item in baseParent)
        {
            item.Key.transform.SetParent(item.Value);
        }
        foreach (var item in baseSibling)
        {
            item.Key.transform.SetSiblingIndex(item.Value);
        }

        // The grids stay disabled for the whole show and are switched back on only here, after the
        // fade-out.
        SetSlotsGroupEnable(true);
        ClearLines();
    }
    public void AddLine(List<int> symbolsIndex)
    {
        SetSlotsGroupEnable(false);
        Line line = new Line();
        List<LinePoint> points = new List<LinePoint>();

        var baseParent = new Dictionary<Image, Transform>();
        var baseSibling = new Dictionary<Image, int>();

        foreach (var x in symbolsIndex)
        {
            var item = slotMachine.Symbols[orderX[x]][orderY[x]];
            baseParent[item] = item.transform.parent;
            baseSibling[item] = item.transform.GetSiblingIndex();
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
        }
        line.points = points.ToArray();
        AddLine(line);
        foreach (var item in baseParent)
        {
            item.Key.transform.SetParent(item.Value);
        }
        foreach (var item in baseSibling)
        {
            item.Key.transform.SetSiblingIndex(item.Value);
        }

        SetSlotsGroupEnable(true);
    }

    public void TestShow()
    {
        StartCoroutine(ShowLine(new List<int>(new int[] { 0, 4, 6, 10, 16 }), 3));
    }

    public void Hide()
    {
        isShow = false;
    }
}
