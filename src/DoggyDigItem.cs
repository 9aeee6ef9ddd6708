/*
 * Holds one hole's earth sprite, revealed item image and text; OnDig sets the image and the text.
 */
using UnityEngine;
using UnityEngine.UI;

public class DoggyDigItem : MonoBehaviour
{
	public GearsSprite earth;
	public Image item;
	public Text text;

	public void OnDig(Sprite sprite, string text)
	{
		item.sprite = sprite;
		this.text.text = text;
	}
}
