/*
 * Pairs an integer total score with a list of BOXINGBingoLine entries.
 */
using System.Collections.Generic;

public class BOXINGLineResult
{
    public int totalscore;

    /// <summary>
    /// Starts as an empty list, not null.
    /// </summary>
    public List<BOXINGBingoLine> lines = new List<BOXINGBingoLine>();
}
