/*
 * Parents each UI object under a per-Layer container that is created on first use, placed among
 * its siblings by layer value, and pushed toward the camera by layer × Thick scaled by the canvas
 * z scale from Init. Init should run before the first container is made, otherwise the scale stays
 * 1. Listeners on m_OnShowUI hear about every Add, and RotateLayerObj turns all containers at
 * once.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class DepthManager : InstanceMaker<DepthManager>
{
    /// <summary>
    /// Containers persist once created; nothing here removes them.
    /// </summary>
    private Dictionary<Layer, GameObject> m_dic = new Dictionary<Layer, GameObject>();

    [HideInInspector]
    public float m_OffSetY;

    float m_scaleZ = 1f;
    public Action<GameObject, Layer> m_OnShowUI;

    public const int Thick = 2;

    private int GetLayerMax()
    {
        int ret = 0;
        // Starts at 0 and keeps the largest numeric Layer value.
        foreach (Layer lay in Enum.GetValues(typeof(Layer)))
        {
            if (ret < (int)lay)
            {
                ret = (int)lay;
            }
        }
        return ret;
    }

    public void Init(Canvas canvas)
    {
        m_scaleZ = canvas.gameObject.transform.localScale.z;
        // The far clip plane sits 5 units behind the 300-unit canvas plane.
        canvas.planeDistance = 300f;
        canvas.worldCamera.farClipPlane = 305f;
    }

    public void Add(UIBase ui)
    {
        Add(ui.UIGameObject, ui.Layer);
    }

    /// <summary>
    /// Add the specified go and layer.
    /// </summary>
    public void Add(GameObject gameObject, Layer layer)
    {
        if (!m_dic.ContainsKey(layer))
        {
            GameObject go = new GameObject(string.Format("Layer_{0}", layer.ToString()));
            RectTransform rt = go.AddComponent<RectTransform>();
            RectTransform parentRt = gameObject.transform.parent.GetComponent<RectTransform>();
            rt.sizeDelta = new Vector2(1280, 720);
            UIdepth depth = go.AddComponent<UIdepth>();
            depth.isUI = true;
            // Sort order is ten per layer step, e.g. layer 3 gets 30.
            depth.order = (int)layer * 10;
            go.transform.SetParent(gameObject.transform.parent);
            go.transform.localScale = Vector3.one;
            // 特定解析度時需特別設定
            if ((Screen.width % 812 == 0 && Screen.height % 375 == 0) || UIManager.instance.m_MaskType == MaskType.iPhoneX)
            {
                // Example: layer 3, Thick 2 and a canvas z scale of 0.01 give a local z of -600.
                go.transform.localPosition = new Vector3(0, 0, -(int)layer * Thick / m_scaleZ);
            }
            else
            {
                go.transform.localPosition = new Vector3(0, 0, -(int)layer * Thick / m_scaleZ);
            }

            m_dic.Add(layer, go);
            // The new container starts last. Its index drops once for every registered layer at or
            // above its value, itself included. For example, with layers 1 and 5 present, layer 3
            // added at index 8 moves to 6.
            int index = go.transform.GetSiblingIndex();
            foreach (Layer key in m_dic.Keys)
            {
                if ((int)layer <= (int)key)
                {
                    index--;
                }
            }
            go.transform.SetSiblingIndex(index);


        }
        // Reparenting and zeroing position and rotation happen on every Add, even when the
        // container already exists.
        gameObject.transform.SetParent(m_dic[layer].transform);
        gameObject.transform.localPosition = Vector3.zero;
        gameObject.transform.localRotation = Quaternion.Euler(Vector3.zero);
        if (m_OnShowUI != null)
        {
            m_OnShowUI(gameObject, layer);
        }
    }

    /// <summary>
    /// 設置UI 旋轉角度 讓ui內容能顯示在螢幕正中央
    /// </summary>
    public void RotateLayerObj(Quaternion rotate)
    {
        foreach (var item in m_dic)
        {
            GameObject go = item.Value;
            if (go != null)
                go.transform.localRotation = rotate;
        }
    }
}
