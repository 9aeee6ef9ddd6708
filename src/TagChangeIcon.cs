/*
 * Shows a tab as focused or not: focus uses `m_sprites[0]` with white text, otherwise
 * `m_sprites[1]` with grey (0.7) text.
 */
using UnityEngine;
using UnityEngine.UI;
public class TagChangeIcon : MonoBehaviour {
    Color m_Color = new Color(0.7f,0.7f,0.7f,1);
    public Image m_Image;
    public Text m_Text;
    public Sprite[] m_sprites = new Sprite[2];
   
	public void  SetTage(bool IsFocus)
    {
        if (IsFocus)
        {
            m_Image.sprite = m_sprites[0];
            m_Text.color = Color.white;
        }
        else
        {
            m_Image.sprite = m_sprites[1];
            m_Text.color = m_Color;
        }
    }
}
