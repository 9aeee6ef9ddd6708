using System;
using System.Collections.Generic;


/**
 * 活動中獎名單結果
 */
[Serializable]
public class LotteryActivityLuckyListMessage
{
    /// <summary>
    /// 當前名單  key:第X期   v:lotteryNumberList
    /// </summary>
    public Dictionary<int, List<string>> luckyNumberList;
    /// <summary>
    /// The award definitions sent with the winner list, for looking up awards by awardId.
    /// </summary>
    public List<LotteryAwardContent> lotteryAwardContentlList;
    /// <summary>
    /// 幸運中獎品項
    /// </summary>
    public LotteryItemContent luckyItem;
}
