/*
 * Handles one box of the ball bonus: it sends its number to SangoBallGamemain when clicked and,
 * when the reply arrives, writes the result into that game's texts and total. A type 1 symbol
 * multiplies the running total and ends the round; any other adds its score. Either way the box
 * plays an effect, shows its item icon and can no longer be clicked.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using System.Text.RegularExpressions;

public class Sango_Ball_Box : MonoBehaviour
{
    public SangoBallGamemain gamemain;

    public Button m_Btn;
    public Image m_Item;
    public Image Choose;
    public Text Score;

    public GameObject[] Effects;
    public Sprite[] BaseItems;

    public int Box_ID;

    void OnEnable()
    {
        // The box number comes from the digits in the object's name, for example "Box12" gives 12;
        // int.Parse throws if the name has no digits.
        string _num = Regex.Replace(this.gameObject.name, @"[^0-9]", "");
        Box_ID = int.Parse(_num);
        Score.text = string.Empty;
        
        m_Btn.onClick.AddListener(() => {
            gamemain.ClickEvent(Box_ID);
        });
    }

    public void SetScore(SGBallGameSymbolInfo sgballinfo, long score)
    {
        int num = 0; //倍率
        int eff = 0; //特效

        // Type 1 multiplies the total: with 300 so far and rate 3, the texts read "300*3" and
        // "=900" and the total becomes 900.
        if(sgballinfo.getType() == 1) //BONUS_END
        {
            num = sgballinfo.getMultipleRate();
            gamemain.ScoreText.text = gamemain.m_nowtotalscore.ToString() + "*" + num.ToString();
            gamemain.TotalText.text = "=" + (gamemain.m_nowtotalscore * num).ToString();
            gamemain.m_nowtotalscore = gamemain.m_nowtotalscore * num;
            Score.text = "*" + num.ToString();
            eff = 1;
            // Setting isEnd lets the game's BonusPlay stop waiting even if fewer than 15 boxes
            // were picked.
            gamemain.isEnd = true;
            AudioManager.instance.EffectSound_Play(EffectSound.Play_event_nightpearl_end, false, 0f, 0.8f);
        }else
        {
            Score.text = score.ToString();
            gamemain.m_nowtotalscore += score;
            eff = 0;
            AudioManager.instance.EffectSound_Play(EffectSound.Play_event_nightpearl_wood, false, 0f, 0.8f);
            gamemain.m_bonusaccumulate_text.text = gamemain.m_nowtotalscore.ToString();
        }

        // Effect 0 is used for a scored box and effect 1 for the ending box; a new instance is
        // placed under this box each time.
        var Temp_Effect = GameObject.Instantiate(Effects[eff]);
        Temp_Effect.transform.SetParent(this.gameObject.transform);
        Temp_Effect.transform.localPosition = Vector3.zero;
        Temp_Effect.transform.localScale = Vector3.one;
        Temp_Effect.SetActive(true);

        setItemIcon(sgballinfo.imageId);
        Choose.gameObject.SetActive(false);
        m_Btn.interactable = false;
    }

    private void setItemIcon(string imageId)
    {
        // An imageId other than the three listed falls back to sprite 0.
        int num = 0;
        switch (imageId)
        {
            case "coin":
                num = 0;
                break;
            case "Urn":
                num = 1;
                break;
            case "abacus":
                num = 2;
                break;
        }
        m_Item.sprite = BaseItems[num];
    }

    public void Box_Click()
    {
        gamemain.ClickEvent(Box_ID);
    }
}
