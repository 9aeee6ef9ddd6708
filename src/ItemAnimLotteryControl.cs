/*
 * Shows a lottery win. SetInfo looks up the award's name, writes it with the won money into the
 * text, keeps the completion callback and activates the object. ShowCompleteCallBack hides the
 * object and runs that callback, and PlaySpinRewardSound plays the reward sound effect.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ItemAnimLotteryControl : MonoBehaviour
{
    [SerializeField]
    private Text titleText;
    [SerializeField]
    private Text infoText;
    private Action CompleteCallBack;

    public void SetInfo(LotteryItemContent LotteryData, Action completeCallBack = null)
    {
        if (LotteryData == null)
        {
            Debuger.Log("ItemAnimLotteryControl LotteryData is null.");
            return;
        }
        string text = string.Empty;
        List<LotteryAwardContent> lotteryAwardContentlList = LotteryController.lotteryAwardContentlList;
        // There is no break, so the last matching award id wins; with no match the name stays
        // empty.
        for (int i = 0; i < lotteryAwardContentlList.Count; i++)
        {
            if (lotteryAwardContentlList[i].getAwardId() == LotteryData.getAwardId())
            {
                text = lotteryAwardContentlList[i].getName();
            }
        }
        infoText.text = string.Format(StringTable_AMFConfig.instance.GetString(60200637), text, LotteryData.getMoney().ToString("N0"));
        if (this.CompleteCallBack != null)
        {
            this.CompleteCallBack = null;
        }
        // A later SetInfo replaces an earlier callback that has not yet run.
        this.CompleteCallBack = completeCallBack;
        base.gameObject.SetActive(true);
    }

    public void PlaySpinRewardSound()
    {
        AudioManager.instance.EffectSound_Play(EffectSound.Play_event_NewRewardItem, false, 0f, 0.8f);
    }

    public void ShowCompleteCallBack()
    {
        base.gameObject.SetActive(false);
        if (CompleteCallBack != null)
        {
            CompleteCallBack();
        }
    }
}
