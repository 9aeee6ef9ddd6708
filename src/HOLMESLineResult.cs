/*
 * Line results of a HOLMES spin, which give HolmesGameMain the total score and winning lines
 * through its ILine interface.
 */
using System.Collections.Generic;

public class HOLMESLineResult : HolmesGameMain.ILine
{
    public int totalscore;
    public List<HOLMESBingoLine> lines;

    public int getScore()
    {
        return totalscore;
    }

    public List<HOLMESBingoLine> SymbolLines()
    {
        return lines;
    }
}
