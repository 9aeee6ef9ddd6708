using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The Image's sprite chosen from sprites by State.Index (e.g. a tab's normal and selected look).
/// </summary>
public class SpriteSheet : MonoBehaviour
{
    public List<Sprite> sprites = new List<Sprite>();
    private State<Sprite> m_state;

    public State<Sprite> State
    {
        get
        {
            if (m_state == null)
            {
                m_state = new State<Sprite>(t => GetComponent<Image>().sprite = t);
                m_state.List = sprites;
            }
            return m_state;
        }
    }
}
