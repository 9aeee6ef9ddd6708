using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows the extra free spins each energy stage (Elf, Elk, Snowman) gives.
/// </summary>
public class Xmas_AddSpinController : MonoBehaviour
{
    public GameObject addSpinObj;
    public Text[] addSpinTexts;

    public void SetAddSpin(List<int> counts)
    {
        addSpinObj.SetActive(true);
        for (int i = 0; i < addSpinTexts.Length && i < counts.Count; i++)
        {
            addSpinTexts[i].text = "+" + counts[i];
        }
    }

    public void CloseObj()
    {
        addSpinObj.SetActive(false);
    }
}
