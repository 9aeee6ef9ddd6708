/*
 * Holds the current bet multiplier for a slot game, clamps it against a per-player maximum, and
 * reports each change through UnityEvents as bet text, bet money text and whether the bet is above
 * zero.
 */
using UnityEngine;
using System;

[System.Serializable]
public class SlotBet
{
    int bet;
    public int oneBetMoney;
    public int gameBetMax;

    [System.Serializable]
    public class StringEvent : UnityEngine.Events.UnityEvent<string> { }
    [System.Serializable]
    public class BoolEvent : UnityEngine.Events.UnityEvent<bool> { };
    public StringEvent onBetChange;
    public StringEvent onBetMoneyChange;
    public BoolEvent onBetBiggerZero;

    public int Bet
    {
        get
        {
            return bet;
        }
        set
        {
            int max = GetBetMax();
            if (value > max && max < gameBetMax)
            {
                OutOfRange();
            }
            // A value above the maximum wraps to 1, so with max 3, SetBetAdd from 3 goes back to
            // 1; the message shows only when the cap is below gameBetMax.
            bet = value > max ? 1 : value;
            onBetChange.Invoke(Bet.ToString());
            onBetMoneyChange.Invoke(BetMoney.ToString());
            onBetBiggerZero.Invoke(Bet > 0);
        }
    }

    public int BetMoney
    {
        get { return Bet * oneBetMoney; }
    }

    protected virtual void OutOfRange()
    {
        string newStr = string.Empty;
        if (ItemBoxController.Instance.IsUseGameCard)
        {
            newStr = StringTable_AMFConfig.instance.GetString(8000154);
        }
        else
        {
            newStr = StringTable_AMFConfig.instance.GetString(11418);
        }
        UIManager.instance.GetUI<MessageBoxUI>(true).ShowCustomWindow(string.Format(newStr, GetBetMax() * oneBetMoney), MessageBoxType.BOX_Custom_1btn, StringTable_AMFConfig.instance.GetString(51019), string.Empty, null, null, null, null, false, false, null, false, true, true, 7f);
    }

    /// <summary>
    /// Game card mode uses the card's cap. Otherwise a level of 0 or below gives 1, the advanced
    /// bet buff gives its refine table's sixth entry, and any other level is capped by gameBetMax,
    /// so level 7 with gameBetMax 5 gives 5.
    /// </summary>
    public virtual int GetBetMax()
    {
        if (ItemBoxController.Instance.IsUseGameCard)
        {
            return ItemBoxController.Instance.getGameCard_MaxBet;
        }
        return (User.instance.userData.Level > 0) ?
            (ItemBoxController.Instance.now_BuffType == BuffCardType.ADVANCED_BET_KEY) ?
            ItemBoxController.Instance.GetItem(BuffCardType.ADVANCED_BET_KEY.ToString()).refineLevelBetCount[5] :
            (User.instance.userData.Level > gameBetMax ? gameBetMax : User.instance.userData.Level) : 1;
    }

    public void SetBetAdd()
    {
        Bet++;
    }

    public void SetBetMax()
    {
        Bet = GetBetMax();
    }
}
