/*
 * Toggles a channel entry's visuals: SetBottom hides bg for the bottom entry, and OnSelect then
 * either locks the button (bg shown) or shows bg_bot (bg hidden).
 */
using UnityEngine;
using UnityEngine.UI;

public class ChannelStructure : MonoBehaviour
{
  public GameObject bg;
  public GameObject bg_bot;

  public void SetBottom(bool isBottom)
  {
    if (isBottom)
      this.bg.SetActive(false);
    else
      this.bg.SetActive(true);
  }

  public void OnSelect(bool isSelect)
  {
    // bg.activeSelf doubles as the record of the last SetBottom call.
    if (isSelect)
    {
      if (this.bg.activeSelf)
        ((Selectable) ((Component) this).GetComponent<Button>()).interactable = false;
      else
        this.bg_bot.SetActive(true);
    }
    else if (this.bg.activeSelf)
      ((Selectable) ((Component) this).GetComponent<Button>()).interactable = true;
    else
      this.bg_bot.SetActive(false);
  }
}
