/*
 * Shows a level as five star images, giving the first Lv stars the second sprite and the rest the
 * first sprite.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 「道具卡」星星評比
/// </summary>
public class ItemCardStar : MonoBehaviour
{
    public Sprite[] starsprit;
    public Image[] stars;

    public GameObject LVstar;

    public void SetLv(int Lv)
    {
        // The loop always walks five slots, so stars needs at least five entries.
        for (int i = 0; i < 5; i++)
        {
            if (i < Lv)
            {
                stars[i].sprite = starsprit[1];
            }
            else
            {
                stars[i].sprite = starsprit[0];
            }
        }
    }
    public void IsOpenLVstar(bool isOpen)
    {
        LVstar.SetActive(isOpen);
    }
}
