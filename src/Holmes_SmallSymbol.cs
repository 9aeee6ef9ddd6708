/*
 * Shows a symbol sprite where icon 13 maps to Sprites[0].
 */
using UnityEngine.UI;
using UnityEngine;

public class Holmes_SmallSymbol : MonoBehaviour
{
    public Image m_Image;
    public Sprite[] Sprites;


    public void SetSprite(int SymbolIcon)
    {
        m_Image.sprite = Sprites[SymbolIcon - 13];
    }
}
