using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Loads each screen from the prefab named after its UIBase type (through ResourceCenter), keeps
/// one instance per type, runs its init once and ticks its Update every frame. A new screen is
/// named after its type, placed in its Layer by DepthManager and starts hidden until shown; one
/// that AsyShowUI shows is active when its showUI runs.
/// </summary>
public class UIManager
{
    public delegate void VoidDelegate();

    static UIManager m_instance;

    public MaskType m_MaskType;
    public UIBlurBG m_BlurBG;
    /// <summary>
    /// The UI root under the canvas (GameMain.m_RootTrans); every screen is built under it.
    /// </summary>
    public GameObject SceneObjRoot;

    Dictionary<Type, UIBase> m_UIs = new Dictionary<Type, UIBase>();

    public static UIManager instance
    {
        get
        {
            if (m_instance == null)
            {
                m_instance = new UIManager();
            }
            return m_instance;
        }
    }

    public void init()
    {
        m_UIs.Clear();
        SceneObjRoot = GameMain.instance.m_RootTrans.gameObject;
        InstanceMaker<DepthManager>.Instance.Init(GameMain.instance.m_Canvas.GetComponent<Canvas>());
    }

    public void Update(float dt)
    {
        // Hidden screens are ticked too (WaitingUI shows itself from Update).
        foreach (KeyValuePair<Type, UIBase> pair in new List<KeyValuePair<Type, UIBase>>(m_UIs))
        {
            UIBase ui;
            if (m_UIs.TryGetValue(pair.Key, out ui) && ui == pair.Value)
            {
                ui.Update(dt);
            }
        }
    }

    /// <summary>
    /// The screen of type T; loaded and initialised (not shown) first when create is true.
    /// </summary>
    public T GetUI<T>(bool create = true) where T : UIBase, new()
    {
        UIBase ui;
        if (m_UIs.TryGetValue(typeof(T), out ui))
        {
            return (T)ui;
        }
        return create ? Load<T>(ResourceCenter.instance.getResource(typeof(T).Name)) : null;
    }

    public void Register(UIBase ui)
    {
        m_UIs[ui.GetType()] = ui;
    }

    public T InitUIUnit<T>() where T : UIBase, new()
    {
        return GetUI<T>();
    }

    /// <summary>
    /// Without args the screen's showUI() runs, with args its showUI(args).
    /// </summary>
    public T ShowUI<T>(params object[] args) where T : UIBase, new()
    {
        T ui = GetUI<T>();
        if (args == null || args.Length == 0)
        {
            ui.showUI();
        }
        else
        {
            ui.showUI(args);
        }
        return ui;
    }

    /// <summary>
    /// Loads the prefab asynchronously when the screen is not built yet, then shows it with args
    /// and passes it to callback.
    /// </summary>
    public void AsyShowUI<T>(Action<UIBase> callback = null, bool cache = false, params object[] args) where T : UIBase, new()
    {
        if (m_UIs.ContainsKey(typeof(T)))
        {
            ShowAndCall<T>(callback, args);
            return;
        }
        ResourceCenter.instance.getAsyResourceByPlatform(typeof(T).Name, ".prefab", "Prefabs/UI/", prefab =>
        {
            if (!m_UIs.ContainsKey(typeof(T)) && Load<T>((UnityEngine.Object)prefab) == null)
            {
                return;
            }
            ShowAndCall<T>(callback, args);
        });
    }

    void ShowAndCall<T>(Action<UIBase> callback, object[] args) where T : UIBase, new()
    {
        // A screen loaded from its bundle is active when its showUI runs, as the engine instantiates it (a game's showUI
        // sets its reels from the seat's data before base.showUI); ShowUI leaves a screen as it is (a red envelope shows
        // itself only while hidden).
        GetUI<T>().UIGameObject.SetActive(true);
        T ui = ShowUI<T>(args);
        if (callback != null)
        {
            callback(ui);
        }
    }

    public void HideUI<T>() where T : UIBase, new()
    {
        UIBase ui;
        if (m_UIs.TryGetValue(typeof(T), out ui))
        {
            ui.hideUI();
        }
    }

    public bool IsUIExist<T>() where T : UIBase, new()
    {
        return m_UIs.ContainsKey(typeof(T));
    }

    public bool IsUIExistAndActive<T>() where T : UIBase, new()
    {
        UIBase ui;
        return m_UIs.TryGetValue(typeof(T), out ui) && ui.UIGameObject.activeSelf;
    }

    public GameObject GetUIGameObjece(Type uiType)
    {
        UIBase ui;
        return m_UIs.TryGetValue(uiType, out ui) ? ui.UIGameObject : null;
    }

    /// <summary>
    /// Destroys the screen; the next request builds and initialises it again.
    /// </summary>
    public void UnloadUIGObj(Type uiType)
    {
        UIBase ui;
        if (uiType != null && m_UIs.TryGetValue(uiType, out ui))
        {
            m_UIs.Remove(uiType);
            UnityEngine.Object.Destroy(ui.UIGameObject);
        }
    }

    public void unloadAllUIGObj()
    {
        foreach (Type type in new List<Type>(m_UIs.Keys))
        {
            UnloadUIGObj(type);
        }
    }

    /// <summary>
    /// WaitingUI stays up while show is set; if it is still set after timeOut seconds (20 when 0
    /// is given), the message of msgStringId is shown.
    /// </summary>
    public void SetWaitingUIshow(bool show, int msgStringId = 0, bool isLoginStage = false, float timeOut = 0f)
    {
        GetUI<WaitingUI>();
        WaitingUI.IsLoginStage = isLoginStage;
        WaitingUI.AlwaysShowLog = msgStringId != 0 ? StringTable_AMFConfig.instance.GetString(msgStringId) : string.Empty;
        WaitingUI.AlwaysTimeOut = timeOut > 0f ? timeOut : 20f;
        WaitingUI.always_show = show;
    }

    #region UIType (old names of the same screens)
    public UIBase getUI(UIType type)
    {
        UIBase ui;
        m_UIs.TryGetValue(Type.GetType(type.GetStringValue()), out ui);
        return ui;
    }

    public void hideUI(UIType type)
    {
        UIBase ui = getUI(type);
        if (ui != null)
        {
            ui.hideUI();
        }
    }

    public void unloadUIGObj(UIType type)
    {
        UnloadUIGObj(Type.GetType(type.GetStringValue()));
    }
    #endregion

    T Load<T>(UnityEngine.Object prefab) where T : UIBase, new()
    {
        // The screen is known before its prefab is made, since the prefab's scripts may ask for it when they wake.
        T ui = new T();
        m_UIs[typeof(T)] = ui;
        GameObject go = UnityEngine.Object.Instantiate(prefab) as GameObject;
        if (go == null)
        {
            m_UIs.Remove(typeof(T));
            Debuger.LogError("UIManager: no prefab for " + typeof(T).Name);
            return null;
        }
        go.name = typeof(T).Name;
        go.transform.SetParent(SceneObjRoot.transform, false);
        ui.UIGameObject = go;
        InstanceMaker<DepthManager>.Instance.Add(ui);
        ui.init();
        go.SetActive(false);
        return ui;
    }
}
