using System;

/// <summary>
/// Reply to LotteryToGoldRequest. It returns the same four prize fields with an error code.
/// </summary>
[Serializable]
public class LotteryToGoldReponse
{
    /// <summary>
    /// 線下實體獎品序號
    /// </summary>
    public string lotteryNumber;
    /// <summary>
    /// 實體獎品id
    /// </summary>
	public long awardId;
	/// <summary>
    /// 實體獎品期數
    /// </summary>
	public long period;
    /// <summary>
    /// 實體獎品價值
    /// </summary>
	public long money;
    /// <summary>
    /// 錯誤代碼
    /// </summary>
	public int errorCode;
}
