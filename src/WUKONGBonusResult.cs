/*
 * Pairs a list of WUKONGFreeGameInfo picks with their total score; the list starts null.
 */
using System.Collections.Generic;

public class WUKONGBonusResult
{
    public List<WUKONGFreeGameInfo> freeGameInfos;
    public int totalscore;
}
