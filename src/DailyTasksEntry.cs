/*
 * Fills one day cell of the monthly check-in grid from a SimpleRewardData and wires up its click.
 * SetEntryData writes the day label, an optional VIP bonus line, and either a face-value label or
 * a quantity label. It then sets the mask, check-mark and highlight overlays and passes the click
 * callback to SetButtonEvent. SetButtonEvent can also be called on its own to rebind clicks
 * without changing the visuals.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class DailyTasksEntry : MonoBehaviour
{
    [SerializeField]
    private Button EntryBtn;
    [SerializeField]
    private Button MaskBtn;

    [SerializeField]
    private Image ItemIcon;
    [SerializeField]
    private Image TodayMask;
    
    [SerializeField]
    private Text DayIndex;
    [SerializeField]
    private Text ItemAmount;
    [SerializeField]
    private Text ItemParvalue;
    [SerializeField]
    private Text VIPLevel;

    [SerializeField]
    private GameObject DoubleVIPLevel;
    [SerializeField]
    private GameObject Mask;
    [SerializeField]
    private GameObject CompleteCheck;
    [SerializeField]
    private GameObject FarmEffect;

    private const int iMinAmount = 0;
    private const int iMinDoubleVIPLevel = 0;
    private const int iMinParvalue = 1;
    private const int iMaxParvalue = 10000;

    private const int iDayIndex = 6010108;
    private const int iVIPLevelIndex = 8000174;

    public void SetEntryData(SimpleRewardData data, Sprite iconSprite, bool enableMask, bool enableCompleteCheck, bool enableTween, Action btnAction, Action tweenAction = null)
    {
        if (data != null)
        {
            if (iconSprite != null)
            {
                ItemIcon.sprite = iconSprite;
            }

            // The day number is parsed from the object's name, which loadPrefab sets to the reward
            // key; a non-numeric name makes Convert.ToInt32 throw.
            int iDay = Convert.ToInt32(base.name);
            string sDayIndexStr = StringTable_AMFConfig.instance.GetString(iDayIndex);
            DayIndex.text = string.Format(sDayIndexStr, iDay);

            int iCheckDoubleVIPLevel = data.getDoubleVIPLevel();
            // The bonus line is only switched on here, when the reward has a nonzero VIP
            // requirement; the format string receives that level and the bonus.
            if (iCheckDoubleVIPLevel > iMinDoubleVIPLevel)
            {
                int iBonus = data.getBonus();

                DoubleVIPLevel.SetActive(true);
                string sVIPLevelIndex = StringTable_AMFConfig.instance.GetString(iVIPLevelIndex);
                VIPLevel.text = string.Format(sVIPLevelIndex, iCheckDoubleVIPLevel, iBonus);
            }

            int iGetParvalue = data.getParValue();
            
            if (iGetParvalue > iMinParvalue)
            {
                if (iGetParvalue >= iMaxParvalue)
                {
                    // Integer division drops the remainder, so 25500 becomes 25 and shows as
                    // "25K"; below 10000 the full value is shown with group separators, e.g.
                    // "9,999".
                    int iParvalue = iGetParvalue / 1000;
                    ItemParvalue.text = $"{iParvalue.ToString("N0")}K";
                }
                else
                {
                    ItemParvalue.text = iGetParvalue.ToString("N0");
                }
                ItemAmount.text = string.Empty;
            }
            else
            {
                int iGetAmount = data.getAmount();
                // A zero quantity leaves ItemAmount's existing text unchanged; otherwise the text
                // reads like "x5".
                if (iGetAmount != iMinAmount)
                {
                    ItemAmount.text = "x" + iGetAmount.ToString();
                }
                ItemParvalue.text = string.Empty;
            }
        }

        // These overlay toggles and the button binding run even when data is null, so a cell can
        // still be masked or clickable without reward content.
        Mask.SetActive(enableMask);
        CompleteCheck.SetActive(enableCompleteCheck);
        SetButtonEvent(btnAction);
        TodayMask.gameObject.SetActive(enableTween);
        if (enableTween)
        {
            FarmEffect.SetActive(true);
        }
        else
        {
            FarmEffect.SetActive(false);
        }
    }

    public void SetButtonEvent(Action btnAction, Action maskAction = null)
    {
        // Both buttons are reset to non-interactable with no listeners first, so repeated calls
        // never stack handlers and a null action leaves that button inert.
        EntryBtn.interactable = false;
        EntryBtn.onClick.RemoveAllListeners();

        MaskBtn.interactable = false;
        MaskBtn.onClick.RemoveAllListeners();

        if (btnAction != null)
        {
            EntryBtn.interactable = true;
            EntryBtn.onClick.AddListener(() =>
            {
                btnAction.Invoke();
                AudioManager.instance.EffectSound_Play(EffectSound.UI_Confirm, false, 0f, 0.8f);
            });
        }

        if (maskAction != null)
        {
            MaskBtn.interactable = true;
            MaskBtn.onClick.AddListener(() =>
            {
                maskAction.Invoke();
                AudioManager.instance.EffectSound_Play(EffectSound.UI_Confirm, false, 0f, 0.8f);
            });
        }
    }
}
