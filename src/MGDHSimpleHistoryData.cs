using System.Collections.Generic;

/// <summary>
/// Comments below: the total count, the unopened count, and the history sequence from old to new.
/// </summary>
public class MGDHSimpleHistoryData
{
    /// <summary>
    /// 历史累计数量
    /// </summary>
    public int mgdh_top_round;
    /// <summary>
    /// 未开奖 次数
    /// </summary>
    public int unopen_mgdh_round;


    /// <summary>
    /// 历史开奖数列，从旧到新
    /// </summary>
    public List<int> mgdh_history;


}
