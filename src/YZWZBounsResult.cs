/*
 * Bonus result record with its symbol, positions, corner bonus symbols, free-game rounds and
 * totals.
 */
using System.Collections.Generic;

public class YZWZBounsResult
{
    public int symbolid;
    public System.Collections.Generic.List<int> screenidx;
    public int leftTopBonusSymbol;
    public int leftBottomBonusSymbol;
    public List<YZWZBounsData> freegame;
    public int totalscore;
    public int defreespinCount;

    public YZWZBounsResult()
    {
    }

    /// <summary>
    /// Gives "B" + position count + symbolid, e.g. 3 positions of symbol 9 give "B39"; screenidx
    /// must be non-null.
    /// </summary>
    public override string ToString()
    {
        return "B" + this.screenidx.Count + this.symbolid;
    }
}
