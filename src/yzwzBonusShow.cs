/*
 * Runs the bonus intro: BeginShow shows the window, fades a mask in, parks two text objects at
 * fixed start positions, shows the one bonus number picked by num and resumes the Poker_AnimEvent
 * animation. Its stop event slides the texts in and resumes play; its complete event fades the
 * mask, hides the window and runs the callback.
 */
using DG.Tweening;
using System;
using UnityEngine;
using UnityEngine.UI;

public class yzwzBonusShow : MonoBehaviour
{
    public Poker_AnimEvent anim_Arthur;
    public GameObject anim_windows;
    public Image Mask;
    public GameObject BounsGameText;
    public GameObject FreeGameText;
    public GameObject[] Bonus_Num;
    private Tween BounsGameText_Tween;
    private Tween FreeGameText_Tween;

    public enum BonunsNum : int
    {
        Add_5 = 0,
        Add_10 = 1,
        Add_15 = 2,
    }
    private int bonus_n;

    void OnEnable()
    {
        anim_windows.SetActive(false);
    }

    //最上面開場彈出式秀得高_分鏡
    public void BeginShow(BonunsNum num,bool showAll , Action callback)
    {
        anim_Arthur.ClearEvent();
        anim_windows.SetActive(true);
        Mask.color = new Color(0f, 0f, 0f, 0f);
        Mask.DOFade(0.5f, 0.5f);
        BounsGameText.transform.localPosition = new Vector3(814f,   5f, -231f);
        FreeGameText.transform.localPosition  = new Vector3(950f, -140f, -231f);
        Bonus_Num[0].SetActive(false);
        Bonus_Num[1].SetActive(false);
        Bonus_Num[2].SetActive(false);

        // Add_5 shifts the nested freeGame object 47 units left; other counts leave it at x 0.
        transform.Find("AllGroup/freeGame/freeGame").localPosition = new Vector3(num == BonunsNum.Add_5 ? -47 : 0, 0, 0);
        // The enum values 0 to 2 index Bonus_Num directly, so the array needs at least three
        // elements.
        Bonus_Num[(int)num].SetActive(true);
        anim_Arthur.gameObject.SetActive(true);
        anim_Arthur.m_StopEvent = () =>
        {
            ShowBonusText();
            anim_Arthur.ResumePlay(-1);
            return;
        };
        anim_Arthur.m_CompeleteEvent = () =>
        {

            Mask.DOFade(1f, 0.5f);
            anim_windows.SetActive(false);
            if (callback != null)
                callback();
            return;
        };
        // showAll resumes from 0; otherwise playback resumes from a later fixed point.
        if (showAll)
        {
            anim_Arthur.ResumePlay(0);
        }
        else
        {
            anim_Arthur.ResumePlay(414);
        }
    }

    private void ShowBonusText()
    {
        // Both texts ease to their final x over 0.2 s, the second starting 0.1 s later.
        BounsGameText_Tween = this.BounsGameText.transform.DOLocalMoveX(-280f , 0.2f).SetEase(Ease.OutExpo);
        FreeGameText_Tween = this.FreeGameText.transform.DOLocalMoveX(-145f , 0.2f).SetEase(Ease.OutExpo).SetDelay(0.1f);
        BounsGameText_Tween.Play();
        FreeGameText_Tween.Play();

    }

}
