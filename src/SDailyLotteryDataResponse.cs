/*
 * Reports the current lottery registration state: an error code, the current period, the
 * registered count and an int lottery type, each behind a get/set pair with no checks.
 */
using System;

/**
 * 目前抽獎名單紀錄
 */
[Serializable]
public class SDailyLotteryDataResponse
{
    private int errorCode; //錯誤紀錄
    private int lotteryPeriod;//當前期數
    private int lotteryCount;//登記數量
    /// <summary>
    /// Plain int; this class names no values for it, and the setter accepts any int.
    /// </summary>
    private int lotteryType;

    public SDailyLotteryDataResponse()
    {
    }

    public int getErrorCode() {
        return errorCode;
    }

    public void setErrorCode(int errorCode) {
        this.errorCode = errorCode;
    }

    public int getLotteryPeriod() {
        return lotteryPeriod;
    }

    public void setLotteryPeriod(int lotteryPeriod) {
        this.lotteryPeriod = lotteryPeriod;
    }

    public int getLotteryCount() {
        return lotteryCount;
    }

    public void setLotteryCount(int lotteryCount) {
        this.lotteryCount = lotteryCount;
    }

    public void setLotteryType(int lotteryType)
    {
        this.lotteryType = lotteryType;
    }

    public int getLotteryType()
    {
        return lotteryType;
    }
}
