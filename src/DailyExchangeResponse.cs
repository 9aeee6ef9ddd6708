/*
 * Holds an error code and a list of DailyExchange records that starts empty instead of null.
 */
using System.Collections.Generic;

public class DailyExchangeResponse
{
	public int errorCode;

	/// <summary>
	/// 每日兑换信息; 0:存钱;1:取钱;2:保险箱购买;3:游戏内兑换;4:换取vip点数;5:救济金;6:签到奖励;7:物品使用
	/// </summary>
	public List<DailyExchange> dExchange = new List<DailyExchange>();
}
