using System.Collections.Generic;


/// <summary>
/// Bonus result, listing the choosable symbol and each round of the bonus game.
/// </summary>
public class MINERBonusResult
{
    /// <summary>
    /// 可选符号
    /// </summary>
    public int symbolid;
    /// <summary>
    /// 可选符号的坐标
    /// </summary>
    public List<int> screenidx;

    /// <summary>
    /// 轮盘类型
    /// </summary>
    public string bounstype;
    /// <summary>
    /// 具体过程
    /// </summary>
    public List<MINERBonusData> bonusGame;
    /// <summary>
    /// 总分
    /// </summary>
    public int totalscore;
    /// <summary>
    /// 总次数
    /// </summary>
    public int totalRounds;
}
