/*
 * Plain score record for one result: jackpot state and details, screen symbols, bingo types, line
 * and bonus results, wild screen positions and a total score.
 */
using System.Collections.Generic;

public class YZWZBingoScoreInfo
{
    public int jpstate;
    public YZWZBingoJackPot jackpot;
    public System.Collections.Generic.List<int> screensymbol;
    public System.Collections.Generic.List<int> bingotype;
    public YZWZLineResult line;
    public YZWZBounsResult bouns;
    public System.Collections.Generic.List<int> wildscreen;
    public int totalscore;

    public YZWZBingoScoreInfo()
    {

    }

}
