using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The seat list's gain rate (coins to credits) and seat count.
/// </summary>
public class SeatListGainRate : MonoBehaviour
{
    public Text rateText;
    public Text totalText;

    public void Init(List<SGainRateData> datas, int totalSeat, int gainRateID)
    {
        totalText.text = totalSeat.ToString();
        rateText.text = string.Empty;
        if (datas == null) return;
        foreach (SGainRateData d in datas)
        {
            if (d.getId() == gainRateID) rateText.text = d.getGainRate();
        }
    }
}
