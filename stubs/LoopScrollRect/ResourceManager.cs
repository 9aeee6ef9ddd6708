// Stand-in for the LoopScrollRect package's ResourceManager (not to be had here): the pool of scroll cells, kept
// inactive under its own object and made from the prefab of the same Resources path.
using System.Collections.Generic;
using UnityEngine;

public class ResourceManager : MonoBehaviour
{
    static ResourceManager s_instance;
    readonly Dictionary<string, Stack<GameObject>> m_free = new Dictionary<string, Stack<GameObject>>();
    readonly Dictionary<GameObject, string> m_paths = new Dictionary<GameObject, string>();

    public static ResourceManager Instance
    {
        get
        {
            if (s_instance == null)
            {
                s_instance = new GameObject("ResourceManager").AddComponent<ResourceManager>();
                DontDestroyOnLoad(s_instance.gameObject);
            }
            return s_instance;
        }
    }

    internal GameObject GetObjectFromPool(string path)
    {
        Stack<GameObject> free;
        GameObject go = m_free.TryGetValue(path, out free) && free.Count > 0 ? free.Pop() : Instantiate(Resources.Load<GameObject>(path));
        m_paths[go] = path;
        go.SetActive(true);
        return go;
    }

    internal void ReturnObjectToPool(GameObject go)
    {
        go.SetActive(false);
        go.transform.SetParent(transform, false);
        Stack<GameObject> free;
        if (!m_free.TryGetValue(m_paths[go], out free))
        {
            m_free[m_paths[go]] = free = new Stack<GameObject>();
        }
        free.Push(go);
    }

    public void CleanPool()
    {
        foreach (Stack<GameObject> free in m_free.Values)
        {
            foreach (GameObject go in free)
            {
                m_paths.Remove(go);
                Destroy(go);
            }
        }
        m_free.Clear();
    }
}
