/*
 * Switches the title between main game and free spin: it shows one of two objects and uses sprite
 * 0 or sprite 1 for the title image.
 */
using UnityEngine;
using UnityEngine.UI;

public class Elf_TitleController : MonoBehaviour {
    public Sprite[] TitleSprite;
    public GameObject unbonusObj;
    public GameObject freeSpinObj;
    public Image TitleImage;

    public void setNowStay(bool isMainGame)
    {
       
        if (isMainGame)
        {
            unbonusObj.SetActive(true);
            freeSpinObj.SetActive(false);
            // The length checks mean a short sprite array just leaves the current title sprite in
            // place.
            if (TitleSprite.Length != 0)
                TitleImage.sprite = TitleSprite[0];
        }
        else
        {

            unbonusObj.SetActive(false);
            freeSpinObj.SetActive(true);
            if (TitleSprite.Length != 0 && TitleSprite.Length > 1)
                TitleImage.sprite = TitleSprite[1];
        }
    }

}
