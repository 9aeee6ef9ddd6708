/*
 * Caches UI panel instances by name. LoadUI returns the cached object when it is present and not
 * destroyed; otherwise it instantiates the prefab from ResourceCenter under parent and stores it.
 * LoadAsyncUI makes the same cache check but otherwise returns null and starts a coroutine.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

public class UICenter : MonoBehaviour
{

    private Dictionary<string, GameObject> m_Resources = new Dictionary<string, GameObject>();

    /// <summary>
    /// 加载 UI 面板  
    /// </summary>
    /// <param name="name"></param>
    public GameObject LoadUI(string name, Transform parent)
    {
        if (m_Resources.ContainsKey(name))
        {
            // Unity's null check also treats a destroyed object as null, so a destroyed panel is
            // loaded again.
            if (m_Resources[name] != null)
            {
                return m_Resources[name];
            }
        }

        UnityEngine.Object prefab = ResourceCenter.instance.getResource(name, ".prefab", "Prefabs/UI/");

        if (prefab == null)
        {
            // A missing prefab returns null and leaves the cache unchanged.
            return null;
        }

        GameObject UIPanel = Instantiate(prefab, parent) as GameObject;

        // The name may already be present with a destroyed panel, so that entry is overwritten
        // instead of added.
        if (!m_Resources.ContainsKey(name))
        {
            m_Resources.Add(name, UIPanel);
        }
        else
        {
            m_Resources[name] = UIPanel;
        }
        return UIPanel;
    }

    public GameObject LoadAsyncUI(string name, Transform parent, Action<GameObject> cb)
    {
        if (m_Resources.ContainsKey(name))
        {
            if (m_Resources[name] != null)
            {
                return m_Resources[name];
            }
        }
        StartCoroutine(LoadAsynResources(name, parent, cb));
        return null;
    }

    private IEnumerator LoadAsynResources(string name, Transform parent, Action<GameObject> cb)
    {
        yield return null;
    }
}
