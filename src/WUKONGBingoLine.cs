using System.Collections.Generic;

/// <summary>
/// A winning line: its id (1-based), how many cells from the left it takes, its pay and those cells.
/// </summary>
public class WUKONGBingoLine
{
    public int lineID;
    public int count;
    public int score;
    public List<int> screenidx;
}
