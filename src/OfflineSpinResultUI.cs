/*
 * Opens a third-layer window with an offline auto-spin report. Show looks up the game's display
 * name and formats the money figures. It then passes twelve strings and the bonus-full flag.
 * showUI writes the strings by position into the Text components named in s_Texts and toggles
 * BonusFull with the final flag.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Report of the auto-spins that ran while the player was offline.
/// </summary>
public class OfflineSpinResultUI : UIBase
{
    /// <summary>
    /// The order must match the arguments of Show: argument i fills the Text named s_Texts[i], and
    /// the bool comes right after, at index 12.
    /// </summary>
    private static readonly string[] s_Texts = { "GameName", "MachineID", "StartTime", "StopTime", "SpinCount", "SingleBet", "BonusCount", "StopReason", "StartMoney", "MaxSingleSpinScore", "Gain", "StopMoney" };

    public OfflineSpinResultUI() : base(Layer.Third) { }

    public override bool HandleEvent(GameEventArgs evt)
    {
        return true;
    }

    public static void Show(string gameType, string machineID, string startTime, string stopTime, string spinCount, string singleBet, bool isBonusFull, string bonusCount, int stopReason, long startMoney, long maxSingleSpinScore, long gain, long stopMoney)
    {
        // "N0" groups digits and drops decimals, so 1234567 shows as 1,234,567 under a
        // comma-grouping culture.
        UIManager.instance.AsyShowUI<OfflineSpinResultUI>(null, false, BasicSetting_AMFConfig.instance.GetGameName(gameType), machineID, startTime, stopTime, spinCount, singleBet, bonusCount,
            stopReason.ToString(), startMoney.ToString("N0"), maxSingleSpinScore.ToString("N0"), gain.ToString("N0"), stopMoney.ToString("N0"), isBonusFull);
    }

    public override void init()
    {
        AddButtonEvent(GetUIComponent<GameObject>("CloseBtn"), o => hideUI(), EffectSound.UI_Close);
    }

    public override void showUI(params object[] args)
    {
        for (int i = 0; i < s_Texts.Length; i++)
        {
            GetUIComponent<Text>(s_Texts[i]).text = (string)args[i];
        }
        GetUIComponent<GameObject>("BonusFull").SetActive((bool)args[s_Texts.Length]);
        base.showUI();
    }
}
