using UnityEngine;

public static class GameObjectUtil
{
    public static void SetGobjActive(GameObject go, bool active)
    {
        if (go != null && go.activeSelf != active)
        {
            go.SetActive(active);
        }
    }

    /// <summary>
    /// Depth-first search of the whole hierarchy under root for a child of that name; a direct
    /// child through Transform.Find when no descendant has it.
    /// </summary>
    public static GameObject FindChildGameObjectByName(GameObject root, string name)
    {
        GameObject found = FindChild(root.transform, name);
        if (found != null)
        {
            return found;
        }
        Transform child = root.transform.Find(name);
        return child != null ? child.gameObject : null;
    }

    static GameObject FindChild(Transform parent, string name)
    {
        for (int i = 0; i < parent.childCount; i++)
        {
            Transform child = parent.GetChild(i);
            if (child.name == name)
            {
                return child.gameObject;
            }
            GameObject found = FindChild(child, name);
            if (found != null)
            {
                return found;
            }
        }
        return null;
    }
}
