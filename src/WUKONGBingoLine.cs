using System.Collections.Generic;

public class WUKONGBingoLine : ISlot.ILine
{
    public int lineID;
    public int count;
    public int score;
    public List<int> screenidx;

    public int getCount()
    {
        return count;
    }

    public int getScore()
    {
        return score;
    }

    public List<int> GetScreenIdx()
    {
        return screenidx;
    }
}
