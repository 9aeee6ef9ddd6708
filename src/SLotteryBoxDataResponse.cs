/*
 * Returns a player's award numbers for each period as a list of LotteryLuckyBoxContent, plus an
 * error code.
 */
using System;
using System.Collections.Generic;

/**
 * 玩家每個期數的獎號
 */
[Serializable]
public class SLotteryBoxDataResponse
{
    private List<LotteryLuckyBoxContent> lotteryLuckyBoxContentList;
    /// <summary>
    /// Public, yet also wrapped by getErrorCode and setErrorCode; both routes read and write this
    /// same field.
    /// </summary>
    public int errorCode;//錯誤訊息

    public SLotteryBoxDataResponse()
    {
    }

    public List<LotteryLuckyBoxContent> getLotteryLuckyBoxContentList() {
        return lotteryLuckyBoxContentList;
    }

    public void setLotteryLuckyBoxContentList(List<LotteryLuckyBoxContent> lotteryLuckyBoxContentList) {
        this.lotteryLuckyBoxContentList = lotteryLuckyBoxContentList;
    }

    public int getErrorCode() {
        return errorCode;
    }

    public void setErrorCode(int errorCode) {
        this.errorCode = errorCode;
    }
}
