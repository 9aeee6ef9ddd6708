// Stand-in for UnityEngine.Component and Behaviour (the Unity engine can't be had here): the link to the
// GameObject, component look-ups and the enabled flag that drives OnEnable/OnDisable.
using System;

namespace UnityEngine
{
    public class Component : Object
    {
        internal GameObject m_go;
        internal bool m_awake, m_on, m_started;

        public GameObject gameObject => m_go;
        public Transform transform => m_go?.transform;
        public string tag { get => m_go.tag; set => m_go.tag = value; }
        public bool CompareTag(string t) => m_go.tag == t;
        public override string name { get => m_go?.name; set { if (m_go != null) m_go.name = value; } }

        public T GetComponent<T>() => m_go.GetComponent<T>();
        public Component GetComponent(Type type) => m_go.GetComponent(type);
        public T[] GetComponents<T>() => m_go.GetComponents<T>();
        public T GetComponentInChildren<T>() => m_go.GetComponentInChildren<T>(false);
        public T GetComponentInChildren<T>(bool includeInactive) => m_go.GetComponentInChildren<T>(includeInactive);
        public Component GetComponentInChildren(Type type, bool includeInactive = false) => m_go.GetComponentInChildren(type, includeInactive);
        public T[] GetComponentsInChildren<T>() => m_go.GetComponentsInChildren<T>(false);
        public T[] GetComponentsInChildren<T>(bool includeInactive) => m_go.GetComponentsInChildren<T>(includeInactive);
        public T GetComponentInParent<T>() => m_go.GetComponentInParent<T>();
        public Component GetComponentInParent(Type type) => m_go.GetComponentInParent(type);
        public void SendMessage(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver) => m_go.SendMessage(methodName, value, options);
    }

    public class Behaviour : Component
    {
        internal bool m_enabled = true;

        public bool enabled
        {
            get => m_enabled;
            set
            {
                // Setting enabled on a destroyed behaviour is silently ignored here, whereas Unity
                // throws MissingReferenceException.
                if (m_enabled == value || m_destroyed) return;
                m_enabled = value;
                if (m_awake && m_go.activeInHierarchy) { if (value) EngineLoop.Enable(this); else EngineLoop.Disable(this); }
            }
        }
        public bool isActiveAndEnabled => m_on;
    }
}
