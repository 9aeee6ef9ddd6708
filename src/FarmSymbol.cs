using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One cell of a FARM reel: its sprite, and a win animation triggered by Play.
/// </summary>
public class FarmSymbol : MonoBehaviour
{
    public Image image;
    public Animator animator;

    public void SetSprite(Sprite sprite)
    {
        image.sprite = sprite;
    }

    public void Play()
    {
        animator.SetTrigger("Play");
    }
}
