/*
 * Reports a player's activity consumption total as a long together with an error code, both as
 * public fields.
 */
using System;
[Serializable]
public class SLotteryActivityConsumptionResponse
{
    public long consumption;     //玩家本次活動消費稿紀錄
    public int errorCode;
}
