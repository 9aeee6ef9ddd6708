using System.Collections.Generic;

/// <summary>
/// One bonus round. amountList is meant to match initAmounts in size, as its comment says.
/// </summary>
public class MINERBonusData
{
    /// <summary>
    /// 当前回合
    /// </summary>
    public int round;
    /// <summary>
    /// 当前ENERGY
    /// </summary>
    public int energy;
    /// <summary>
    /// 当前获得的钱
    /// </summary>
    public int gainAmount;
    /// <summary>
    /// 得分
    /// </summary>
    public int gainScore;

    /// <summary>
    /// 当前符号位置
    /// </summary>
    public List<int> screen = new List<int>();

    /// <summary>
    /// 积分动态显示需要用的参数 , 这个与initamounts 大小相同，对应每个位置应该赋上什么值
    /// </summary>
    public List<int> amountList = new List<int>();
}
