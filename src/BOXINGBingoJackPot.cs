using System.Collections.Generic;

public class BOXINGBingoJackPot
{
	/// <summary>
	/// Only the values 1 to 3 are listed for this field.
	/// </summary>
	public int type; //Jackpot類型: 1.mini 2.minor 3.major
	public int jpscore; //Jackpot獎金
	public List<int> screenidx; //列印結果
}
