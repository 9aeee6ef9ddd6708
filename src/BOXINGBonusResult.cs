/*
 * Bonus trigger: symbol, screen positions, bonus rounds and total score.
 */
using System.Collections.Generic;

public class BOXINGBonusResult
{
	public int symbolid; //觸發圖騰編號
	public List<int> screenidx; // 中獎盤面位置
	public List<BOXINGBonusData> bonusGames;
	public int totalscore;
}
