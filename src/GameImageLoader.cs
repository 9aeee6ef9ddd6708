using UnityEngine;

/// <summary>
/// Sits on the prefab Prefabs/UI/ImageLoader and holds background sprites named after screens.
/// </summary>
public class GameImageLoader : MonoBehaviour
{
    public Sprite[] m_Sprites;

    public Sprite GetSprite(string uiName)
    {
        foreach (Sprite sprite in m_Sprites)
        {
            if (sprite != null && sprite.name == uiName)
            {
                return sprite;
            }
        }
        return null;
    }
}
