/*
 * Loads through the base Load(parent, worldPositionStays) and returns component T from the result,
 * or null if it has none.
 */
using UnityEngine;
public class LoaderComponent : LoaderComponent<Transform>
{
    public T Load<T>(Transform parent, bool worldPositionStays)
    {
        return Load(parent, worldPositionStays).GetComponent<T>();
    }
}
