using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Holds the sprites an Image switches between (e.g. by card level or lobby/game state).
/// </summary>
public class ImageSpriteTempSet : MonoBehaviour
{
    [SerializeField]
    private Sprite[] m_Sprites = new Sprite[0];

    public void SetSprite(int index)
    {
        if (index >= 0 && index < m_Sprites.Length)
        {
            GetComponent<Image>().sprite = m_Sprites[index];
        }
    }
}
