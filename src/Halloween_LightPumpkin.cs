/*
 * Shows bet lights that all display the same value: off with "0" on enable or at zero bet,
 * otherwise lit with ten times the bet. For example, a betCount of 3 sets sprite 1 and the text
 * "30" on every light. Light_Text must have at least as many entries as Lights.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class Halloween_LightPumpkin : MonoBehaviour
{
    public Sprite[] LightPumpkinSprites;
    public Image[] Lights;
    public Text[] Light_Text;
    
    private void OnEnable()
    {
        for (int i = 0; i < Lights.Length; i++)
        {
            Lights[i].sprite = LightPumpkinSprites[0];
            Light_Text[i].text = "0";
        }
    }

    public void BetChange(int betCount)
    {
        if (betCount == 0)
        {
            for (int i = 0; i < Lights.Length; i++)
            {
                Lights[i].sprite = LightPumpkinSprites[0];
                Light_Text[i].text = "0";
            }
        }
        else
        {
            for (int i = 0; i < Lights.Length; i++)
            {
                Lights[i].sprite = LightPumpkinSprites[1];
                Light_Text[i].text = ((betCount * 10)).ToString();
            }
        }
    }
}
