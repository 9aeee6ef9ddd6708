using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Pop-up with the rules of the extra bonus shown on the seat list banner.
/// </summary>
public class BonusDetail : MonoBehaviour
{
    public Text info;

    public void Open(string infoString)
    {
        info.text = infoString;
        gameObject.SetActive(true);
    }

    public void Close()
    {
        gameObject.SetActive(false);
    }
}
