/*
 * One free round: retrigglecount, screen, way wins, score and wildmul entries.
 */
using System.Collections.Generic;

public class ZCJBBounsData {
	public int retrigglecount = 0;
	public List<int> screen;
	public List<ZCJBBingoWay> way;
	public int score = 0;
	public List<ZCJBBounsWildMulData> wildmul;
}
