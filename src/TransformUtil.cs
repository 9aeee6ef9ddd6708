using UnityEngine;

public static class TransformUtil
{
    public static void SetLocalPositionX(this Transform transform, float x)
    {
        Vector3 p = transform.localPosition;
        p.x = x;
        transform.localPosition = p;
    }
}
