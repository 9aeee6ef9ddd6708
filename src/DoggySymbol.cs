/*
 * Shows one symbol sprite on two Image components and starts its Animator with either the Start or
 * the Loop trigger. OnChanged later swaps both images to a replacement sprite that Set stored.
 */
using UnityEngine;
using UnityEngine.UI;

public class DoggySymbol : MonoBehaviour
{
    [SerializeField]
    private Image image1;
    [SerializeField]
    private Image image2;
    [SerializeField]
    private Animator animator;

    public Sprite change;

    public void Set(Sprite sprite, bool onlyLoop = false, Sprite change = null)
    {
        image1.sprite = image2.sprite = sprite;
        // With no replacement given, change falls back to the base sprite, so a later OnChanged
        // leaves the images as they are.
        this.change = change ?? sprite;
        gameObject.SetActive(true);
        if (onlyLoop)
        {
            animator.SetTrigger("Loop");
        }
        else
        {
            animator.SetTrigger("Start");
        }
    }

    public void OnChanged()
    {
        Sprite sprite;
        image1.sprite = sprite = change;
        image2.sprite = sprite;
    }
}
