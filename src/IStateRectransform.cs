/*
 * Contract for an object that takes an int index and exposes its Unity RectTransform.
 */
using UnityEngine;

public interface IStateRectransform
{
    void SetIndex(int index);
    RectTransform GetRectTransform();
}
