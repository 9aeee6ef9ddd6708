/*
 * Shows a multiplier digit as a sprite, for the FAIRY and BODHI free games only; other types
 * change nothing.
 */
using Framework.Utilities;
using UnityEngine;
using UnityEngine.UI;
using static WukongGameMain;
public class Wukong_Multi : MonoBehaviour
{
    public Image FAIRY_Num;
    public Image BODHI_Num;

    public Sprite[] BODHINums_Sprite;
    public Sprite[] FAIRYNums_Sprite;

    public void setNum(int num, FreeGameType gameType)
    {
        switch (gameType)
        {
            case FreeGameType.FAIRY:
                // FAIRY sprites start at 2 (num 2 gives index 0), while BODHI sprites start at 1.
                // A num below that start, or past the array, is out of range.
                FAIRY_Num.sprite = FAIRYNums_Sprite[num - 2];
                break;
            case FreeGameType.BODHI:
                BODHI_Num.sprite = BODHINums_Sprite[num - 1];
                break;
        }
    }
}
