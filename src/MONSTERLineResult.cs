/*
 * The lines won on one screen and their total score.
 */
using System.Collections.Generic;
using System.Linq;

public class MONSTERLineResult : ISlot.ILineResult
{
    public int totalscore;
    public List<MONSTERBingoLine> lines;

    public int getScore()
    {
        return totalscore;
    }

    public List<ISlot.ILine> getLines()
    {
        // Cast builds a new list, so editing the returned list leaves lines unchanged; a null
        // lines throws.
        return lines.Cast<ISlot.ILine>().ToList();
    }
}
