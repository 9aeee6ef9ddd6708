/*
 * Plain jackpot record from a spin: type, score and screen positions.
 */
using System.Collections.Generic;

public class DOGGYBingoJackPot
{
    public int type;
    public int jpscore;
    public List<int> screenidx;    
}
