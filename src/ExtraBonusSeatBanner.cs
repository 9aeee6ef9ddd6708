/*
 * Holds layout constants and inspector references for a seat banner's button, rate, prize, total,
 * unit texts and closing message, with no behavior.
 */
using UnityEngine;
using UnityEngine.UI;

public class ExtraBonusSeatBanner : MonoBehaviour
{
    public const float BANNER_START_X = 80;
    public const float TEXT_DISTANCE = 5;
    public const float RIGHT_SPACE = 20;
    public GameObject buttonObj;
    public Text gainrateText; // 賠率存放處.
    public Text btnText; // 獎金存放處.
    public Text countText; // 獎金總額存放處.
    public Text unitText; // 獎金單位.
    public GameObject closeMessageObj; // 閉幕訊息存放處.
    public Text messageText; // 閉幕訊息文字.
    public string infoString;
}
