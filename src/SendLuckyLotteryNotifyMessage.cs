/*
 * Carries the won LotteryItemContent together with the activity's award list, both as public
 * fields.
 */
using System;
using System.Collections.Generic;

/**
 * 中獎頁面用，中獎通知訊息
 */
[Serializable]
public class SendLuckyLotteryNotifyMessage
{
    /// <summary>
    /// 中獎品項
    /// </summary>
    public LotteryItemContent item;
    public List<LotteryAwardContent> lotteryAwardContentlList;
    public SendLuckyLotteryNotifyMessage()
    {

    }
}
