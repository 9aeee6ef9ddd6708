/*
 * One winning HUNTER way: the symbol id, its score and the screen positions involved.
 */
using System.Collections.Generic;

public class HUNTERBingoWay
{
    public int symbolid;
    public int score;
    public List<int> screenidx;
}
