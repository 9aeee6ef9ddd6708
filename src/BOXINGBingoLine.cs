using System.Collections.Generic;

public class BOXINGBingoLine
{
	/// <summary>
	/// A lineID of -1 marks a Bingo rather than a numbered line.
	/// </summary>
	public int lineID; //連線編號 -1為Bingo
	public string bingoKey; //BingoKey
	public int symbolID; //連線圖示
	public int count; //連線計數
	public int score; //連線計分
	public List<int> screenidx; //中獎位置 : =(符合連線圖示之盤面位置)
}
