/*
 * Switches the title between its main-game object and its free-spin object, and sets the matching
 * title sprite.
 */
using Framework.Utilities;
using UnityEngine;
using UnityEngine.UI;
public class Wukong_TitleController : MonoBehaviour
{
    public Sprite[] TitleSprite;

    public GameObject unbonusObj;
    public GameObject freeSpinObj;
    public Image TitleImage;

    public void setNowStay(bool isMainGame)
    {
        if(isMainGame)
        {
            unbonusObj.SetActive(true);
            freeSpinObj.SetActive(false);
            // Sprite index 0 is the main-game title and index 1 is the free-spin title. With too
            // few sprites the image keeps its current sprite.
            if(TitleSprite.Length > 0)
            { 
                TitleImage.sprite = TitleSprite[0];
            }
        }
        else
        {
            unbonusObj.SetActive(false);
            freeSpinObj.SetActive(true);
            if (TitleSprite.Length > 0 && TitleSprite.Length >1)
            {
                TitleImage.sprite = TitleSprite[1];
            }
        }
    }
}
