/*
 * Data row for a scored line: id, count, score and covered screen indices.
 */
using System.Collections.Generic;

public class ELFBingoLine
{
    public int lineID;
    public int count;
    public int score;
    public List<int> screenidx;
}
