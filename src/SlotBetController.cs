/*
 * Keeps a bet multiplier and its coin cost outside the UI, reporting each change through a single
 * onChange(bet, betMoney) callback. The base class caps the bet from player level and the advanced
 * bet buff; SlotBetControllerWitchCard also honours an active game card and shows the
 * card-specific message. CheckMoney tests the current bet's cost against the player's coins before
 * a spin.
 */
using UnityEngine;
using System;

public class SlotBetController
{
    /// <summary>
    /// onChange must not be null, since every Bet assignment invokes it.
    /// </summary>
    public SlotBetController(int gameBetMax, int oneBetMoney, Action<int, int> onChange)
    {
        this.gameBetMax = gameBetMax;
        this.oneBetMoney = oneBetMoney;
        this.onChange = onChange;
    }

    Action<int, int> onChange;

    public int bet { get; private set; }
    public int oneBetMoney { get; private set; }
    public int gameBetMax { get; private set; }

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
            // A value over the maximum becomes 1; with oneBetMoney 50 and max 4, setting 5 reports
            // (1, 50).
            bet = value > max ? 1 : value;
            onChange.Invoke(bet, bet * oneBetMoney);
        }
    }

    public int BetMoney
    {
        get { return Bet * oneBetMoney; }
    }

    protected virtual void OutOfRange()
    {
        UIManager.instance.GetUI<MessageBoxUI>(true).ShowCustomWindow(string.Format(StringTable_AMFConfig.instance.GetString(11418), GetBetMax() * oneBetMoney), MessageBoxType.BOX_Custom_1btn, StringTable_AMFConfig.instance.GetString(51019), string.Empty, null, null, null, null, false, false, null, false, true, true, 7f);
    }

    private static MessageBoxUI.VoidDelegate ctc;

    public virtual int GetBetMax()
    {
        return (User.instance.userData.Level > 0) ?
            (ItemBoxController.Instance.now_BuffType == BuffCardType.ADVANCED_BET_KEY) ?
            ItemBoxController.Instance.GetItem(BuffCardType.ADVANCED_BET_KEY.ToString()).refineLevelBetCount[5] :
            (User.instance.userData.Level > gameBetMax ? gameBetMax : User.instance.userData.Level) : 1;
    }

    /// <summary>
    /// Returns false and shows a message only when coins fall short of BetMoney; if any step
    /// throws, such as when no UI is present, the error is logged and the check passes.
    /// </summary>
    public bool CheckMoney()
    {
        try
        {
            if (User.instance.userData.CurrentGainRateCoins < BetMoney)
            {
                var messageBox = UIManager.instance.GetUI<MessageBoxUI>(true);
                var message = StringTable_AMFConfig.instance.GetString(11200);
                messageBox.ShowSystemWindow(message, MessageBoxType.BOX_OK, (e) =>
                {
                });
                return false;
            }
        }
        catch (Exception)
        {
            Debuger.LogError("無UI模式");
        }

        return true;
    }
}

public class SlotBetControllerWitchCard : SlotBetController
{
    public SlotBetControllerWitchCard(int gameBetMax, int oneBetMoney, Action<int, int> onChange) : base(gameBetMax, oneBetMoney, onChange)
    {
    }
    /// <summary>
    /// Picks the card message while a card is in use, so the window reports the card's limit times
    /// oneBetMoney.
    /// </summary>
    protected override void OutOfRange()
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
    /// While a card is in use, the game card's cap replaces the level rule entirely.
    /// </summary>
    public override int GetBetMax()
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
}
