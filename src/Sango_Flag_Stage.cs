/*
 * Shows a round marker as passed (sprite 0) or not passed (sprite 1), reset to not passed on each
 * enable.
 */
using UnityEngine;
using UnityEngine.UI;

public class Sango_Flag_Stage : MonoBehaviour
{
    public Sprite[] Icons;
    public Image m_Image;

    void OnEnable()
    {
        m_Image.sprite = Icons[1];
    }

    public void SetStage(bool pass)
    {
        m_Image.sprite = Icons[pass ? 0 : 1];
    }
}
