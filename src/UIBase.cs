using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A screen: the GameObject of its prefab plus its logic. UIManager builds it, runs init once,
/// and shows it in its Layer through DepthManager.
/// </summary>
public abstract class UIBase : IEventListener
{
    public delegate void ObjectDelegate(object obj);

    public GameObject UIGameObject;

    Dictionary<string, Object> m_Components = new Dictionary<string, Object>();

    protected UIBase(Layer layer)
    {
        Layer = layer;
        moduleID = GetType().Name;
    }

    public Layer Layer { get; private set; }

    public string moduleID { get; set; }

    public abstract bool HandleEvent(GameEventArgs evt);

    /// <summary>
    /// A screen built on an object of a scene (GameSceneManager) becomes the one UIManager hands out.
    /// </summary>
    public void initUIGObj(GameObject go)
    {
        UIGameObject = go;
        UIManager.instance.Register(this);
        init();
    }

    public virtual void init()
    {
    }

    public virtual void Update(float dt)
    {
    }

    public virtual void showUI()
    {
        UIGameObject.SetActive(true);
        InstanceMaker<DepthManager>.Instance.Add(this);
    }

    public virtual void showUI(params object[] args)
    {
        showUI();
    }

    public virtual void hideUI()
    {
        UIGameObject.SetActive(false);
    }

    public bool IsHide()
    {
        return !UIGameObject.activeSelf;
    }

    /// <summary>
    /// Called with the seat result once a game screen opened through DoSeatManager is shown.
    /// </summary>
    public virtual void OnBeforeShow(object result)
    {
    }

    public virtual void OnShowUITransferFinished()
    {
    }

    public virtual void OnHideUITransferStart()
    {
    }

    /// <summary>
    /// The component T (or the GameObject itself) at a path under the screen, looked up once.
    /// </summary>
    public T GetUIComponent<T>(string childPath) where T : Object
    {
        string key = typeof(T).Name + ":" + childPath;
        Object found;
        if (!m_Components.TryGetValue(key, out found) || found == null)
        {
            GameObject go = UIGameObject.transform.Find(childPath).gameObject;
            found = typeof(T) == typeof(GameObject) ? (Object)go : go.GetComponent<T>();
            m_Components[key] = found;
        }
        return (T)found;
    }

    protected void ClearUIComponent()
    {
        m_Components.Clear();
    }

    protected GameObject getUnitByName(string name)
    {
        return GameObjectUtil.FindChildGameObjectByName(UIGameObject, name);
    }

    protected void SetButton(string childPath, out Button btn, EventTriggerListener.VoidDelegate onClick, EffectSound sound = EffectSound.None)
    {
        SetButton(UIGameObject.transform.Find(childPath).gameObject, out btn, onClick, sound);
    }

    protected void SetButton(GameObject go, out Button btn, EventTriggerListener.VoidDelegate onClick, EffectSound sound = EffectSound.None, bool withSound = true)
    {
        btn = go.GetComponent<Button>();
        if (withSound)
        {
            ButtonEffectSoundListener.SetButtonSound(go, sound);
        }
        EventTriggerListener.Get(go).onClick += onClick;
    }

    protected void AddButtonEvent(GameObject go, EventTriggerListener.VoidDelegate onClick, EffectSound sound = EffectSound.None)
    {
        ButtonEffectSoundListener.SetButtonSound(go, sound);
        EventTriggerListener.Get(go).onClick += onClick;
    }

    protected void DelButtonEvent(GameObject go)
    {
        EventTriggerListener.Get(go).onClick = null;
    }

    /// <summary>
    /// A null listener means this screen subscribes itself.
    /// </summary>
    protected bool addEventListener(MessageTypeID type, IEventListener listener = null)
    {
        return GameEventManger.instance.addEventListener(type, listener ?? this);
    }

    protected bool removeEventListener(MessageTypeID type, IEventListener listener = null)
    {
        return GameEventManger.instance.removeEventListener(type, listener ?? this);
    }
}
