/*
 * RectTransform extensions: SetPositionY changes only the anchored Y, and SetAlign puts both
 * anchors and the pivot on one normalized point, then zeroes the offset.
 */
using UnityEngine;

public static class RectTransformExpansion
{
    public static void SetPositionY(this RectTransform rectTransform, float y)
    {
        rectTransform.anchoredPosition = new Vector2(rectTransform.anchoredPosition.x, y);
    }

    public static void SetAlign(this RectTransform rectTransform, float x, float y)
    {
        var align = new Vector2(x, y);
        rectTransform.anchorMin = align;
        rectTransform.anchorMax = align;
        rectTransform.pivot = align;
        rectTransform.anchoredPosition = Vector2.zero;
    }

}
