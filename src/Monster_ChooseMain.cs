/*
 * Runs a pick-two reward panel. setChooseList loads the rune results and resets the buttons. Picks
 * come from Click, or after a 15-second countdown from AutoClick every 2.5 seconds until two are
 * taken. Runes are used in list order no matter which button is pressed, and once the button
 * animation ends, each pick adds its value to the game main's free spin or multiplier text.
 */
using DG.Tweening;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;

public class Monster_ChooseMain : MonoBehaviour
{
    public MonsterChooseBtn[] Buttons;
    private List<MONSTERRune> ChooseList = new List<MONSTERRune>(); //选择数据列表
    public MonsterGameMain gamemain;
    public Text CountDown_Text;
    public Text DownLine_Text;
    public Animator freeSpinCount_Anim;
    public Animator MultiNum_Anim;
    public int count;
    public bool isAutoClick;
    private Coroutine m_CountDown;
    public void setChooseList(List<MONSTERRune> runes)
    {
        ChooseList = runes;
        // count is both the number of picks made and the index of the next rune to reveal.
        count = 0;
        for (int i = 0; i < Buttons.Length; i++)
        {
            Buttons[i].Reset();
        }
    }
    public void Click(MonsterChooseBtn btn) //点击拿取奖励时触发
    {
        // Manual clicks are refused after two picks or while isAutoClick is set.
        if (count >= 2 || isAutoClick) return;
        MONSTERRune data = ChooseList[count];
        if (data == null)
            return;

        btn.setText(data, true, (o) =>
          {
              if (data.getType() == 1)
              {
                  gamemain.freeSpinCount.text = (int.Parse(gamemain.freeSpinCount.text) + data.getValue()).ToString();
                  if (freeSpinCount_Anim == null)
                      freeSpinCount_Anim = gamemain.freeSpinCount.GetComponent<Animator>();

                  freeSpinCount_Anim.SetTrigger("Big");
              }
              else
              {
                  // The multiplier text is cut to its digits before adding, so "X3" plus a rune
                  // value of 2 becomes "X5".
                  var str = Regex.Replace(gamemain.multiNum.text, @"[^0-9]", "");

                  gamemain.multiNum.text = "X" + ((int.Parse(str) + data.getValue()).ToString());

                  if (MultiNum_Anim == null)
                      MultiNum_Anim = gamemain.multiNum.GetComponent<Animator>();

                  MultiNum_Anim.SetTrigger("Big");
              }
          });

        count++;
        //这用来判断，已经拿到了几个奖励
        DownLine_Text.text = string.Format(StringTable_AMFConfig.instance.GetString(60200531), 2 - count);
    }

    /// <summary>
    /// Reveals the remaining runes on every unpicked button without a callback, continuing from
    /// count, so ChooseList needs an entry for each of them.
    /// </summary>
    public void setAllData()
    {
        for (int i = 0; i < Buttons.Length; i++)
        {
            if (Buttons[i].isChoose) continue;
            Buttons[i].setText(ChooseList[count]);
            count++;
        }
    }

    public void AutoClick()
    {
        if (count >= 2) return;
        // Each call picks only the first unchosen button.
        for (int i = 0; i < Buttons.Length; i++)
        {
            if (Buttons[i].isChoose) continue;
            MONSTERRune data = ChooseList[count];
            if (data == null)
                continue;

            Buttons[i].setText(data, true, (o) =>
            {
                if (data.getType() == 1)
                {
                    gamemain.freeSpinCount.text = (int.Parse(gamemain.freeSpinCount.text) + data.getValue()).ToString();
                    if (freeSpinCount_Anim == null)
                        freeSpinCount_Anim = gamemain.freeSpinCount.GetComponent<Animator>();

                    freeSpinCount_Anim.SetTrigger("Big");
                }
                else
                {
                    var str = Regex.Replace(gamemain.multiNum.text, @"[^0-9]", "");

                    gamemain.multiNum.text = "X" + ((int.Parse(str) + data.getValue()).ToString());

                    if (MultiNum_Anim == null)
                        MultiNum_Anim = gamemain.multiNum.GetComponent<Animator>();

                    MultiNum_Anim.SetTrigger("Big");
                }
            });

            count++;
            break;
        }
    }

    private void OnEnable()
    {
        // Each enable starts a fresh countdown and blanks the button texts.
        m_CountDown = StartCoroutine(CountDown());
        ClearText();
    }

    IEnumerator CountDown()
    {
        var time = 15;
        CountDown_Text.text = time.ToString();
        // Ticks once per second with a sound, so the panel waits 15 seconds before auto picking.
        while (time > 0)
        {
            yield return new WaitForSeconds(1);
            AudioManager.instance.EffectSound_Play(210005, 0.8f);
            time--;
            CountDown_Text.text = time.ToString();
        }
        CountDown_Text.text = string.Empty;
        while (count < 2)
        {
            AutoClick();
            yield return new WaitForSeconds(2.5f);
        }
    }

    /// <summary>
    /// Stopping the countdown also cancels any pending auto picks, because they run in the same
    /// coroutine.
    /// </summary>
    public void StopCountDown()
    {
        CountDown_Text.text = string.Empty;
        if(m_CountDown != null)
        {
            StopCoroutine(m_CountDown);
            m_CountDown = null;
        }
    }

    public void ClearText()
    {
        for (int i = 0; i < Buttons.Length; i++)
        {
            Buttons[i].text.text = string.Empty;
        }
    }
}
