/*
 * Lists a player's award numbers for the previous, current and next period, with a long nowDate
 * and an error code, all as public fields.
 */
using System;
using System.Collections.Generic;

/**
 * 玩家的獎號
 */
[Serializable]
public class SLotteryPlayerDetailsResponse
{
    public long nowDate;
    public List<LotteryLuckyBoxContent> preLotteryNumberList;         //前一期
    public List<LotteryLuckyBoxContent> currentLotteryNumberList;     //當期
    public List<LotteryLuckyBoxContent> nextLotteryNumberList;        //下一期
    public int errorCode;                        //錯誤訊息
}
