/*
 * Plain jackpot record holding a type code, a jackpot score and screen indices.
 */
using System.Collections.Generic;

public class YZWZBingoJackPot
{
    public int type;
    public int jpscore;
    public System.Collections.Generic.List<int> screenidx;

    public YZWZBingoJackPot()
    {
    }
}
