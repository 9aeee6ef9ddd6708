/*
 * Creates at most one live clone of a prototype component on demand and returns that same clone
 * until Destroy removes it.
 */
using UnityEngine;

[System.Serializable]
public class Loader<T>
    where T : Component
{
    public T prototype;

    private T clone = null;

    public T Load()
    {
        // Unity's null check treats a destroyed clone as null, so a clone destroyed elsewhere is
        // created again here.
        return clone != null ? clone : (clone = Object.Instantiate(prototype));
    }

    public T Load(Transform parent, bool worldPositionStays)
    {
        // parent and worldPositionStays only apply when the clone is first created.
        return clone != null ? clone : (clone = Object.Instantiate(prototype, parent, worldPositionStays));
    }

    /// <summary>
    /// Needs an earlier Load; with no clone, clone.gameObject throws.
    /// </summary>
    public void Destroy()
    {
        Object.Destroy(clone.gameObject);
        clone = null;
    }
}
