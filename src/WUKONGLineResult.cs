using System.Collections.Generic;
using System.Linq;

public class WUKONGLineResult : ISlot.ILineResult
{
    public int totalscore;
    public List<WUKONGBingoLine> lines;

    public int getScore()
    {
        return totalscore;
    }

    public List<ISlot.ILine> getLines()
    {
        return lines.Cast<ISlot.ILine>().ToList();
    }
}
