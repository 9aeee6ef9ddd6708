/*
 * Shows how close the player is to each of four card tiers on two measures, gold spent and money
 * spent, using a progress bar and a value label for each measure. ShowUI sets the current-card
 * heading and asks the server for the tier thresholds. When the response arrives, Recv_CARD_NUMBE
 * replaces the default thresholds, writes their labels, and runs both value setters again so the
 * bars use the new limits. The value setters find the first threshold the value has not passed and
 * call setValue, which sizes the bar, raises the reached tier in NowCarNum, triggers the card
 * animation and sets the info line.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
public class CardLevelController : MonoBehaviour
{
    [SerializeField]
    private Text[] point_Txt_List;
    [SerializeField]
    private Text[] money_Txt_List;
    [SerializeField]
    private Text month;
    [SerializeField]
    private Text info;
    [SerializeField]
    private Text point;
    [SerializeField]
    private Text money;
    [SerializeField]
    private Text nowCardLevel;
    [SerializeField]
    private Image point_Bar;
    [SerializeField]
    private Image money_Bar;
    [SerializeField]
    private Animator CardImageAnimator;

    /// <summary>
    /// Highest tier reached so far, from 0 to 4. The two setters only raise it, so it ends as the
    /// higher of the gold tier and the money tier.
    /// </summary>
    private int NowCarNum;

    /// <summary>
    /// Maps a tier in NowCarNum to the name of an animator trigger; tier 1 fires trigger "4" and
    /// tier 4 fires trigger "1".
    /// </summary>
    private int[] Animation_Nums = new int[]
    {
        0,
        4,3,2,1
    };
    /// <summary>
    /// Bar width at each tier threshold, set in the inspector; setValue reads indices 0 to 3, so it
    /// needs at least four entries.
    /// </summary>
    [SerializeField]
    private int[] ScaleXs = new int[0];
    private decimal goldValue;
    private decimal moneyValue;

    /// <summary>
    /// Default gold thresholds for the four tiers, in increasing order; the server response
    /// overwrites them.
    /// </summary>
    private decimal[] goldValues = new decimal[]
    {
        30,300,1500,3000
    };
    private decimal[] moneyValues = new decimal[]
    {
        200000,2500000,10000000,20000000
    };
    /// <summary>
    /// Holds back setter-driven animation triggers until the server response has been handled;
    /// ShowUI clears it and Recv_CARD_NUMBE sets it.
    /// </summary>
    private bool isSetAnim;

    private int[] CardNum_StringIDs = new int[]
    {
        0,60200729,60200728,60200768,60200727
    };
    private int[] nowCardNum_StringIDs = new int[]
    {
        60200771,60200730,60200729,60200728,60200768,60200727
    };

    /// <summary>
    /// Picks the first tier whose threshold is at least the value, for example 165 against 30 and
    /// 300 gives index 1. A value above the last threshold still uses index 3, which setValue
    /// treats as every tier passed.
    /// </summary>
    public decimal setGoldValue
    {
        set
        {
            this.goldValue = value;
            for (int i = 0; i < this.goldValues.Length; i++)
            {
                if (this.goldValue <= this.goldValues[i])
                {
                    this.setValue(this.goldValue, i, this.goldValues, this.point_Bar, this.point, false);
                    break;
                }
                if (i == 3 && this.goldValue >= this.goldValues[i])
                {
                    this.setValue(this.goldValue, i, this.goldValues, this.point_Bar, this.point, false);
                    break;
                }
            }
        }
    }
    public decimal setMoneyValue
    {
        set
        {
            this.moneyValue = value;
            for (int i = 0; i < this.moneyValues.Length; i++)
            {
                if (this.moneyValue <= this.moneyValues[i])
                {
                    this.setValue(this.moneyValue, i, this.moneyValues, this.money_Bar, this.money, true);
                    break;
                }
                if (i == 3 && this.moneyValue >= this.moneyValues[i])
                {
                    this.setValue(this.moneyValue, i, this.moneyValues, this.money_Bar, this.money, true);
                    break;
                }
            }
        }
    }
    public void ShowUI()
    {
        // The user's Card value indexes the six-entry heading table, so it is expected to be
        // between 0 and 5.
        this.nowCardLevel.text = string.Format(StringTable_AMFConfig.instance.GetString(60200770), StringTable_AMFConfig.instance.GetString(nowCardNum_StringIDs[User.instance.userData.Card]));
        this.isSetAnim = false;
        // Animation triggers are held back here until the threshold response is handled.
        MessageHandler.instance.send(MessageTypeID.C_QUERY_CARD_NUMBER_INFO_REQUEST, MessageTypeID.S_QUERY_CARD_NUMBER_INFO_RESPONSE, null, new VoidDelegate(this.Recv_CARD_NUMBE), null, true, ModuleIDType.DYNAMIC, string.Empty, TimeoutState.TIMEOUT_NONE, 0f);
    }
    private void Recv_CARD_NUMBE(object obj)
    {
        CardNumberInfoResponse cardNumberInfoResponse = obj as CardNumberInfoResponse;
        if (cardNumberInfoResponse == null)
        {
            return;
        }
        if (!MessageErrorCodeManager.instance.CheckReturnSucess(cardNumberInfoResponse.errorCode.ToString(), MessageBoxPos.Msg))
        {
            return;
        }
        // List entries from index 2 onward fill threshold slots 0 upward, both in the arrays and
        // in the labels, so entry 2 sets the first tier.
        for (int i = 2; i < cardNumberInfoResponse.cardNumberList.Count; i++)
        {
            this.goldValues[i - 2] = (decimal)cardNumberInfoResponse.cardNumberList[i].getGoldConsumption();
            this.moneyValues[i - 2] = (decimal)cardNumberInfoResponse.cardNumberList[i].getCashConsumption();
            this.point_Txt_List[i - 2].text = "$" + cardNumberInfoResponse.cardNumberList[i].getGoldConsumption().ToString("N0");
            this.money_Txt_List[i - 2].text = cardNumberInfoResponse.cardNumberList[i].getCashConsumption().ToString("N0");
        }
        // One or two month names are shown, joined by "、" when the response holds two.
        if (cardNumberInfoResponse.month2List.Count > 1)
        {
            this.month.text = StringTable_AMFConfig.instance.GetString(UIUtility.getMonthStringID(cardNumberInfoResponse.month2List[0])) + "、" + StringTable_AMFConfig.instance.GetString(UIUtility.getMonthStringID(cardNumberInfoResponse.month2List[1]));
        }
        else
        {
            this.month.text = StringTable_AMFConfig.instance.GetString(UIUtility.getMonthStringID(cardNumberInfoResponse.month2List[0]));
        }
        // Running each setter again with its stored value redraws the bar and info text against
        // the new thresholds.
        this.setGoldValue = this.goldValue;
        this.setMoneyValue = this.moneyValue;
        User.instance.userData.GoldConsumption = User.instance.userData.GoldConsumption;
        User.instance.userData.CashConsumption = User.instance.userData.CashConsumption;
        this.isSetAnim = true;
        // Plays the card animation for the tier reached, now that isSetAnim allows it.
        if (this.NowCarNum > 0)
        {
            this.CardImageAnimator.SetTrigger(this.Animation_Nums[this.NowCarNum].ToString());
        }
    }
    /// <summary>
    /// Sizes the bar, shows the formatted value, and updates the reached tier and the info text for
    /// one measure at threshold index. Money is shown with two decimals and gold with none. The
    /// info text uses tomorrow's date in yyyy/MM/dd format.
    /// </summary>
    private void setValue(decimal playerValue, int index, decimal[] values, Image image, Text text, bool isMoney)
    {
        image.rectTransform.sizeDelta = new Vector2(0f, image.rectTransform.sizeDelta.y);
        text.text = (isMoney ? playerValue.ToString("N2") : playerValue.ToString("N0"));
        int num = 0;
        DateTime dateTime = DateTime.Now.AddDays(1.0);
        string arg = dateTime.Date.ToString("yyyy/MM/dd");
        // This branch runs only when the value is above the last threshold: the bar is drawn full
        // at ScaleXs[3] and the tier becomes 4.
        if (playerValue > values[index])
        {
            image.rectTransform.sizeDelta = new Vector2((float)this.ScaleXs[index], image.rectTransform.sizeDelta.y);
            num = index + 1;
            this.NowCarNum = num;
            this.CardImageAnimator.SetTrigger(this.Animation_Nums[this.NowCarNum].ToString());
            // When the user's Card is already at least one above the reached tier, a fixed message
            // is shown; otherwise the tier name and tomorrow's date are inserted into a format
            // string.
            if ((int)User.instance.userData.Card >= this.NowCarNum + 1)
            {
                this.info.text = StringTable_AMFConfig.instance.GetString(60200763);
                return;
            }
            this.info.text = string.Format(StringTable_AMFConfig.instance.GetString(60200631), StringTable_AMFConfig.instance.GetString(this.CardNum_StringIDs[this.NowCarNum]), arg);
            return;
        }
        else
        {
            decimal value = 0m;
            decimal num2 = 0m;
            // Reaching a threshold exactly counts as reaching that tier, so a value equal to
            // values[1] gives tier 2, while a value just below it gives tier 1.
            num = ((playerValue == values[index]) ? (index + 1) : index);
            if (this.NowCarNum < num)
            {
                this.NowCarNum = num;
            }
            if (this.NowCarNum > 0 && this.isSetAnim)
            {
                this.CardImageAnimator.SetTrigger(this.Animation_Nums[this.NowCarNum].ToString());
            }
            if (this.NowCarNum > 0)
            {
                if ((int)User.instance.userData.Card >= this.NowCarNum + 1)
                {
                    this.info.text = StringTable_AMFConfig.instance.GetString(60200763);
                }
                else
                {
                    this.info.text = string.Format(StringTable_AMFConfig.instance.GetString(60200631), StringTable_AMFConfig.instance.GetString(this.CardNum_StringIDs[this.NowCarNum]), arg);
                }
            }
            else
            {
                this.info.text = string.Empty;
            }
            // The bar is interpolated linearly between the widths of the previous and current
            // thresholds. For example, 165 with thresholds 30 and 300 and widths 100 and 200 gives
            // 100 + 100 × 135 / 270 = 150. Dividing both money amounts by 10000 leaves the ratio
            // unchanged.
            if (index > 0)
            {
                value = (isMoney ? ((playerValue - values[index - 1]) / 10000m) : (playerValue - values[index - 1]));
                num2 = (isMoney ? ((values[index] - values[index - 1]) / 10000m) : (values[index] - values[index - 1]));
                int num3 = this.ScaleXs[index] - this.ScaleXs[index - 1];
                float x = (float)((decimal)this.ScaleXs[index - 1] + (decimal)num3 * value / num2);
                image.rectTransform.sizeDelta = new Vector2(x, image.rectTransform.sizeDelta.y);
                return;
            }
            // Below the first threshold the bar grows from zero, so half of values[0] gives half
            // of ScaleXs[0].
            value = (isMoney ? (playerValue / 10000m) : playerValue);
            num2 = (isMoney ? (values[index] / 10000m) : values[index]);
            float x2 = (float)((decimal)this.ScaleXs[index] * value / num2);
            image.rectTransform.sizeDelta = new Vector2(x2, image.rectTransform.sizeDelta.y);
            return;
        }
    }

}
