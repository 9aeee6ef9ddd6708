/*
 * Holds the two sprites MessageWindow uses to restyle its right button green.
 */
using UnityEngine;

public class MessageWindowMaterial : MonoBehaviour
{
    [SerializeField]
    public Sprite greenBtn;
    [SerializeField]
    public Sprite greenBtnPress;
}
