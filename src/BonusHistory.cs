using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One machine's bonus record, opened from the seat detail, which it shows again on closing.
/// </summary>
public class BonusHistory : MonoBehaviour
{
    public Text seatText;
    private GameObject back;

    public void Open(GameObject back, string seatId)
    {
        this.back = back;
        seatText.text = seatId;
        gameObject.SetActive(true);
    }

    public void Close()
    {
        gameObject.SetActive(false);
        back.SetActive(true);
    }
}
