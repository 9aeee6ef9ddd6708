using System;

/// <summary>
/// Identifies one physical prize by its number, award and period, plus the amount to credit in its
/// place.
/// </summary>
[Serializable]
public class LotteryToGoldRequest
{
    /// <summary>
    /// 線下實體獎品序號
    /// </summary>
    public string lotteryNumber;
    /// <summary>
    /// 獎品id
    /// </summary>
	public long awardId;
	/// <summary>
    /// 獎品期數
    /// </summary>
	public long period;
	/// <summary>
    /// 實體獎品折抵金額
    /// </summary>
	public long money;
}
