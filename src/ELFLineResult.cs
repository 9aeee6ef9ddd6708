/*
 * Line data: total score and the list of scored lines.
 */
using System.Collections.Generic;

public class ELFLineResult
{
    public int totalscore;
    public List<ELFBingoLine> lines;
}
