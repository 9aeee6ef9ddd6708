using System.Collections.Generic;
/// <summary>
/// One winning way: cache key, symbol, score and cell positions.
/// </summary>
public class MINERBingoWay
{
	/// <summary>
	/// 缓存化的key
	/// </summary>
	public string bingoKey;
	/// <summary>
	/// 中奖线的图标
	/// </summary>
	public int symbolid;
	/// <summary>
	/// 得分
	/// </summary>
	public int score;
	/// <summary>
	/// 中奖位置
	/// </summary>
	public List<int> screenidx;
}
