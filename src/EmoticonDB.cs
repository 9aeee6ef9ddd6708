using UnityEngine;

/// <summary>
/// The emoticon images of the chat, loaded from Resources.
/// </summary>
public class EmoticonDB : ScriptableObject
{
    private static EmoticonDB s_instance;

    public EmoticonImage[] emotions = new EmoticonImage[0];

    public static EmoticonDB Instance
    {
        get
        {
            if (s_instance == null)
            {
                s_instance = Resources.Load<EmoticonDB>(typeof(EmoticonDB).Name);
            }
            return s_instance;
        }
    }
}
