using System;
using UnityEngine;

/// <summary>
/// An inspector slot for a prefab that is instantiated once under parent when first needed and
/// destroyed when done.
/// </summary>
[Serializable]
public class ResourcePrefab
{
    public GameObject prefab;
    public Transform parent;

    GameObject m_Object;

    public bool haveObject
    {
        get { return m_Object != null; }
    }

    public GameObject getprefabGameObject
    {
        get { return m_Object; }
    }

    public GameObject LoadGameObject()
    {
        if (m_Object == null)
        {
            m_Object = UnityEngine.Object.Instantiate(prefab, parent, false);
        }
        return m_Object;
    }

    public T Load<T>() where T : Component
    {
        return LoadGameObject().GetComponent<T>();
    }

    public void Destory()
    {
        if (m_Object != null)
        {
            UnityEngine.Object.Destroy(m_Object);
        }
        m_Object = null;
    }
}
