using UnityEngine;

/// <summary>
/// A kept object that runs coroutines for plain classes.
/// </summary>
public class PlatformSwitch : MonoBehaviour
{
    private static PlatformSwitch m_instance;

    public static PlatformSwitch instance
    {
        get
        {
            if (m_instance == null)
            {
                GameObject go = new GameObject("PlatformSwitch");
                DontDestroyOnLoad(go);
                m_instance = go.AddComponent<PlatformSwitch>();
            }
            return m_instance;
        }
    }
}
