/*
 * Extension methods that change one axis of a transform's local position; Vector3 is a struct, so
 * the edited copy must be written back.
 */
using UnityEngine;

public static class TransformUtil
{
    public static void SetLocalPositionX(this Transform transform, float x)
    {
        Vector3 p = transform.localPosition;
        p.x = x;
        transform.localPosition = p;
    }

    public static void SetLocalPositionY(this Transform transform, float y)
    {
        Vector3 p = transform.localPosition;
        p.y = y;
        transform.localPosition = p;
    }
}
