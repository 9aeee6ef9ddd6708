/// <summary>
/// 遊戲贏得獎項分類
/// </summary>
public enum SlotPayoutType
{
    /// <summary>
    /// 一般
    /// </summary>
    NORMAL = 0,
    /// <summary>
    /// Bonus
    /// </summary>
    SCATTER = 1,
    /// <summary>
    /// Jackpot1
    /// </summary>
    JACKPOT_1 = 2,
    /// <summary>
    /// Jackpot2
    /// </summary>
    JACKPOT_2 = 3
}
