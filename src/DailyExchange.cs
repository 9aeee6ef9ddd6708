/// <summary>
/// 每日兑换信息
/// </summary>
public class DailyExchange
{
	/// <summary>
	/// 兑换方式，0:存钱;1:取钱;2:保险箱购买;3:游戏内兑换;4:换取vip点数;5:救济金;6:签到奖励;7:物品使用
	/// </summary>
	public int changeWay;

	/// <summary>
	/// 兑换改变情况
	/// </summary>
	public string goldChangeValue;

	/// <summary>
	/// 兑换后当前金币数
	/// </summary>
	public string goldAfterChange;

	/// <summary>
	/// 兑换时间
	/// </summary>
	public long time;
}
